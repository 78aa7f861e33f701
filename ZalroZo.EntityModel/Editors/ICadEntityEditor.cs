using System.Collections.Generic;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.EntityModel.Editors
{
    /// <summary>
    /// Bearbeitet Objekte einer Zeichnung (z.B. in einem Dialog); eine Objektklasse nennt ihren Editor in ihrer
    /// Anmeldung (<see cref="CadEntityRegistrationAttribute.EditorType"/>).
    /// </summary>
    public interface ICadEntityEditor
    {
        /// <summary>
        /// Bearbeitet die Objekte.
        /// </summary>
        /// <returns><c>true</c>, wenn sie geändert wurden.</returns>
        bool Edit(CadDocument cadDocument, IEnumerable<CadEntity> entities);
    }
}
