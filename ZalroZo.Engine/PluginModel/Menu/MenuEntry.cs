using System.Windows.Input;

namespace ZalroZo.Engine.PluginModel.Menu
{
    /// <summary>
    /// Ein Eintrag des Hauptmenüs: sein Text und der Befehl, den er ausführt.
    /// </summary>
    public class MenuEntry
    {
        public MenuEntry(string name, ICommand command)
        {
            Name = name;
            Command = command;
        }

        public string Name { get; private set; }

        public ICommand Command { get; private set; }
    }
}
