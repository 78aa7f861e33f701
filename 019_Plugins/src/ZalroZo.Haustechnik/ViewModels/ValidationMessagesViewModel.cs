using System.Collections.ObjectModel;
using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Die Meldungen der Zeichnungsprüfung eines Gewerks, wie die Werkzeugleiste sie zeigt.
    /// </summary>
    public class ValidationMessagesViewModel
    {
        private readonly ObservableCollection<ValidationMessage> _errors = new ObservableCollection<ValidationMessage>();

        /// <summary>
        /// Die gemeldeten Fehler.
        /// </summary>
        public ObservableCollection<ValidationMessage> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Meldet einen Fehler an einem Objekt.
        /// </summary>
        public void LogError(string text, string entityId, CadEntity entity)
        {
            _errors.Add(new ValidationMessage(text, entityId, entity));
        }
    }

    /// <summary>
    /// Eine Meldung der Zeichnungsprüfung zu einem Objekt.
    /// </summary>
    public class ValidationMessage
    {
        public ValidationMessage(string text, string entityId, CadEntity entity)
        {
            Text = text;
            EntityId = entityId;
            Entity = entity;
        }

        public string Text { get; private set; }

        public string EntityId { get; private set; }

        public CadEntity Entity { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
