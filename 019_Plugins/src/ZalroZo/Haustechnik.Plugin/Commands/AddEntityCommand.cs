using System;
using System.Linq;
using Talrovel.Util;
using VectorDraw.Geometry;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Engine.ServiceLocator;

namespace ZalroZo.Haustechnik.Commands
{
    /// <summary>
    /// Creates an instance of the CadEntity type that a plugin registered under EntityClassId.
    /// </summary>
    [CommandRegistrationAttribute("AddEntity")]
    public class AddEntityCommand : HaustechnikCommand
    {
        public string EntityClassId { get; set; }

        /// <summary>
        /// Fragt die Objektklasse in der Befehlszeile ab, wenn der Befehl keine mitbringt.
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            if (string.IsNullOrEmpty(EntityClassId))
                EntityClassId = CadDocument.Editor.GetTextString("Objektklasse");
            // A null or empty id cancels, whether it came with the command or from the prompt.
            Cancel = string.IsNullOrEmpty(EntityClassId);
        }

        /// <summary>
        /// Fügt der Zeichnung ein neues Objekt der Klasse hinzu (der Objekttyp der Plugins, der unter ihr angemeldet ist).
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // If several plugin types share the id, only the first one found is used.
            Type entityType = ApplicationCore.Current.PluginService.Types.FirstOrDefault(type => typeof(CadEntity).IsAssignableFrom(type)
                && CadEntityRegistrationAttribute.Of(type) != null && CadEntityRegistrationAttribute.Of(type).EntityClassId == EntityClassId);
            // No matching type means nothing is added and no message is written.
            if (entityType == null)
                return;
            // Activator.CreateInstance needs a public parameterless constructor on the entity
            // type.
            ServiceLocatorEngine.Instance.GetService<CadEntityManager>(CadDocument).AddEntity((CadEntity)Activator.CreateInstance(entityType));
        }
    }
}
