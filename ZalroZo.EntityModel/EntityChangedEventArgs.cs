using System;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Daten eines Ereignisses an einem Objekt der Zeichnung, dessen Daten sich geändert haben.
    /// </summary>
    public class EntityChangedEventArgs : EventArgs
    {
        public EntityChangedEventArgs(CadEntity entity)
        {
            Entity = entity;
        }

        public CadEntity Entity { get; private set; }
    }
}
