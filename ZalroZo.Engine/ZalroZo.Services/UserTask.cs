namespace ZalroZo.Services
{
    /// <summary>
    /// Eine Aufgabe, die der Benutzer ausgelöst hat (z.B. "Neuen CAD-Plan importieren"), mit ihrer Wichtigkeit.
    /// </summary>
    public class UserTask
    {
        /// <summary>
        /// Wie wichtig eine Aufgabe dem Benutzer ist.
        /// </summary>
        public enum TaskImportanceLevel
        {
            Minor,
            Normal
        }

        public UserTask(string name, TaskImportanceLevel importance)
        {
            Name = name;
            Importance = importance;
        }

        public string Name { get; private set; }

        public TaskImportanceLevel Importance { get; private set; }

        /// <summary>
        /// Gibt an, ob der Benutzer die Aufgabe abbrechen darf.
        /// </summary>
        public bool CancelAllowed { get; set; }
    }
}
