/*
 * Relays entity changes to views: UpdatePropertyChanged wraps the entity in EntityChangedEventArgs
 * and raises EntityChanged on the caller's thread. Without subscribers it does nothing.
 */
using System;
using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.ServiceLocator
{
    /// <summary>
    /// Meldet den Ansichten (Eigenschaftsfenster, Listen), dass sich ein Objekt geändert hat.
    /// </summary>
    public class EntityNotificationService
    {
        public event EventHandler<EntityChangedEventArgs> EntityChanged;

        public void UpdatePropertyChanged(CadEntity entity)
        {
            // The delegate is read once, so a concurrent unsubscribe cannot null it mid-call.
            EntityChanged?.Invoke(this, new EntityChangedEventArgs(entity));
        }
    }

    public class EntityChangedEventArgs : EventArgs
    {
        public EntityChangedEventArgs(CadEntity entity)
        {
            Entity = entity;
        }

        public CadEntity Entity { get; private set; }
    }
}
