namespace ZalroZo.Haustechnik.Contracts {
    using System;
    using Talrovel.Services.Persistence;
    using ZalroZo.Haustechnik.GewerkModel;

    /// <summary>
    /// Der Dienst der Haustechnik: die Gewerke (je Modul) und die Objekte, die sie laden.
    /// </summary>
    public interface IHaustechnikService {
        /// <summary>
        /// Wird ausgelöst, wenn ein Gewerk ein Objekt geladen oder angelegt hat.
        /// </summary>
        event EventHandler<EntityAddedEventArgs> EntityAdded;

        /// <summary>
        /// Die Daten des Benutzers (z.B. die Teilstreckendaten der Rohrnetzberechnung).
        /// </summary>
        IUserRepository UserRepository { get; }

        /// <summary>
        /// Das Gewerk des Moduls.
        /// </summary>
        GewerkViewModel GetGewerkViewModel(int moduleId);
    }

    /// <summary>
    /// Ein Objekt, das ein Gewerk (Modul) geladen hat: das Modul und der Schlüssel des Objekts.
    /// </summary>
    public class EntityAddedEventArgs : EventArgs {
        public EntityAddedEventArgs(int moduleId, string entityKey) {
            ModuleId = moduleId;
            EntityKey = entityKey;
        }

        public int ModuleId { get; private set; }

        public string EntityKey { get; private set; }
    }

    /// <summary>
    /// Das Modell einer Zeichnung: meldet Änderungen an seiner Datenbank.
    /// </summary>
    public interface ICadModelController {
        /// <summary>
        /// Unterdrückt (oder erlaubt wieder) die Meldungen über Änderungen der Datenbank, solange viele Objekte entstehen.
        /// </summary>
        void SuppressDatabaseNotification(bool suppress);
    }
}
