using System;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Meldet eine <see cref="StudioCommand"/>-Klasse unter einem Namen beim Studio an.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CommandRegistrationAttribute : Attribute
    {
        private string _text;
        private string _controlName;

        /// <summary>
        /// Initialisiert die Anmeldung eines Befehls.
        /// </summary>
        /// <param name="name">Der Name, unter dem der Befehl ausgeführt wird.</param>
        /// <param name="contexts">Die Typen der Objekte, für die der Befehl gilt.</param>
        public CommandRegistrationAttribute(string name, params Type[] contexts)
        {
            Name = name;
            Contexts = contexts ?? new Type[0];
            Enabled = true;
        }

        public string Name { get; private set; }

        public Type[] Contexts { get; private set; }

        /// <summary>
        /// Versteckte Befehle erscheinen nicht als Schaltfläche.
        /// </summary>
        public bool Hidden { get; set; }

        public bool Visible
        {
            get { return !Hidden; }
        }

        public bool Enabled { get; set; }

        public string Text
        {
            get { return _text ?? Name; }
            set { _text = value; }
        }

        public string ButtonGroup { get; set; }

        public string ControlName
        {
            get { return _controlName ?? Name; }
            set { _controlName = value; }
        }

        /// <summary>
        /// Die angemeldete Befehlsklasse (gesetzt von <c>GetCustomAttributeExt</c>).
        /// </summary>
        public Type CommandType { get; set; }

        /// <summary>
        /// Der <see cref="Adapter.CommandAdapter"/>, der entscheidet, ob der Befehl im aktuellen Zustand ausgeführt
        /// werden kann, oder <c>null</c>.
        /// </summary>
        public Type CommandAdapterType { get; set; }

        /// <summary>
        /// Der Name des Befehls in der Befehlszeile einer CAD-Anwendung (ohne Angabe <see cref="Name"/>).
        /// </summary>
        public string Command
        {
            get { return _command ?? Name; }
            set { _command = value; }
        }

        /// <summary>
        /// Der Hilfetext des Befehls.
        /// </summary>
        public string Tip { get; set; }

        /// <summary>
        /// Der Pfad des Symbols des Befehls.
        /// </summary>
        public string IconPath { get; set; }

        private string _command;

        /// <summary>
        /// Die Schlüssel, unter denen der Befehl angeboten wird (z.B. im Kontextmenü eines Dokuments).
        /// </summary>
        public string[] KeyString { get; set; }
    }
}
