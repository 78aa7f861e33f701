using System;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Wie die Textzeilen einer Beschriftung zum Objekt stehen.
    /// </summary>
    [Flags]
    public enum BeschriftungsTextzeilenOrientation
    {
        /// <summary>
        /// Quer zum Objekt: der Text wird gegen die Richtung der Fahne geschrieben.
        /// </summary>
        Quer = 1
    }
}
