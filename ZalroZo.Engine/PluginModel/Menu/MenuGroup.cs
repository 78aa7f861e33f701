using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace ZalroZo.Engine.PluginModel.Menu
{
    /// <summary>
    /// Eine Registerkarte des Hauptmenüs oder eine Gruppe darin: ihre Untergruppen und Menüeinträge, in der
    /// Reihenfolge, in der die Plugins sie anlegen. Das Hauptfenster zeigt sie als Untermenüs.
    /// </summary>
    public class MenuGroup
    {
        private readonly List<MenuGroup> _groups = new List<MenuGroup>();
        private readonly List<MenuEntry> _items = new List<MenuEntry>();

        public MenuGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IEnumerable<MenuGroup> Groups
        {
            get { return _groups; }
        }

        public IEnumerable<MenuEntry> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Die Untergruppe mit dem Namen; sie wird angelegt, wenn es sie noch nicht gibt.
        /// </summary>
        public MenuGroup GetOrCreateMenuGroup(string name)
        {
            MenuGroup group = _groups.FirstOrDefault(g => g.Name == name);
            if (group == null)
            {
                group = new MenuGroup(name);
                _groups.Add(group);
            }
            return group;
        }

        /// <summary>
        /// Der Menüeintrag mit dem Namen; er wird mit dem Befehl angelegt, wenn es ihn noch nicht gibt.
        /// </summary>
        public MenuEntry GetOrCreateMenuItem(string name, ICommand command)
        {
            MenuEntry item = _items.FirstOrDefault(i => i.Name == name);
            if (item == null)
            {
                item = new MenuEntry(name, command);
                _items.Add(item);
            }
            return item;
        }
    }
}
