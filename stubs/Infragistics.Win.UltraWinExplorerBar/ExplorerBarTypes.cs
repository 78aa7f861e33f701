// Stand-in for Infragistics.Win.UltraWinExplorerBar (not served): groups, items, settings, events and enums
// of the explorer bar as the symbol picker (024) uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum GroupStyle
    {
        Default,
        LargeImages,
        SmallImages,
        ListView
    }

    public enum ScrollbarStyle
    {
        Default,
        Always,
        Never
    }

    public enum UltraExplorerBarViewStyle
    {
        Default,
        ExplorerBar,
        ExplorerBarWinXP,
        Outlook
    }

    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(UltraExplorerBarGroup group)
        {
            Group = group;
        }

        public UltraExplorerBarGroup Group { get; private set; }
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        public UltraExplorerBarItem Item { get; private set; }
    }

    public delegate void GroupExpandedEventHandler(object sender, GroupEventArgs e);
    public delegate void GroupCollapsedEventHandler(object sender, GroupEventArgs e);
    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    /// <summary>Normal, active and header appearance of groups or items.</summary>
    public class AppearancesHolder
    {
        public AppearancesHolder()
        {
            Appearance = new Appearance();
            ActiveAppearance = new Appearance();
            HeaderAppearance = new Appearance();
        }

        public Appearance Appearance { get; set; }
        public Appearance ActiveAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
    }

    public class GroupSettings
    {
        private readonly AppearancesHolder appearancesSmall = new AppearancesHolder();

        public AppearancesHolder AppearancesSmall { get { return appearancesSmall; } }
        public UIElementButtonStyle HeaderButtonStyle { get; set; }
        public GroupStyle Style { get; set; }
    }

    public class ItemSettings
    {
        private readonly AppearancesHolder appearancesSmall = new AppearancesHolder();
        private readonly AppearancesHolder appearancesLarge = new AppearancesHolder();

        public AppearancesHolder AppearancesSmall { get { return appearancesSmall; } }
        public AppearancesHolder AppearancesLarge { get { return appearancesLarge; } }
    }

    public class Margins
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public class UltraExplorerBarItem
    {
        private readonly ItemSettings settings = new ItemSettings();
        private string text = string.Empty;
        private bool visible = true;

        public UltraExplorerBarItem()
        {
        }

        public UltraExplorerBarItem(string key, string text)
        {
            Key = key;
            this.text = text;
        }

        public string Key { get; set; }
        public object Tag { get; set; }
        public string ToolTipText { get; set; }
        public ItemSettings Settings { get { return settings; } }
        internal UltraExplorerBarGroup Group { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        private void Changed()
        {
            if (Group != null)
            {
                Group.Changed();
            }
        }
    }

    public class UltraExplorerBarGroup
    {
        private readonly UltraExplorerBarItemsCollection items;
        private string text = string.Empty;
        private bool expanded = true;
        private bool visible = true;

        public UltraExplorerBarGroup()
        {
            items = new UltraExplorerBarItemsCollection(this);
        }

        public string Key { get; set; }
        public UltraExplorerBarItemsCollection Items { get { return items; } }
        internal UltraExplorerBar ExplorerBar { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded != value)
                {
                    expanded = value;
                    if (ExplorerBar != null)
                    {
                        ExplorerBar.OnGroupExpandedChanged(this);
                    }
                }
            }
        }

        internal void Changed()
        {
            if (ExplorerBar != null)
            {
                ExplorerBar.RefreshGroups();
            }
        }
    }

    /// <summary>A list of groups or items that tells its owner when it changes.</summary>
    public abstract class OwnedCollection<T> : IEnumerable
    {
        private readonly List<T> list = new List<T>();

        public int Count { get { return list.Count; } }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Attach(item);
                list.Add(item);
            }
            Changed();
        }

        public void Clear()
        {
            list.Clear();
            Changed();
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        protected abstract void Attach(T item);

        protected abstract void Changed();
    }

    public class UltraExplorerBarItemsCollection : OwnedCollection<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
        {
            this.group = group;
        }

        public UltraExplorerBarItem Add(string key, string text)
        {
            UltraExplorerBarItem item = new UltraExplorerBarItem(key, text);
            AddRange(new UltraExplorerBarItem[] { item });
            return item;
        }

        protected override void Attach(UltraExplorerBarItem item)
        {
            item.Group = group;
        }

        protected override void Changed()
        {
            group.Changed();
        }
    }

    public class UltraExplorerBarGroupsCollection : OwnedCollection<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar bar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
        {
            this.bar = bar;
        }

        public UltraExplorerBarGroup Add(string key, string text)
        {
            UltraExplorerBarGroup group = new UltraExplorerBarGroup();
            group.Key = key;
            group.Text = text;
            AddRange(new UltraExplorerBarGroup[] { group });
            return group;
        }

        protected override void Attach(UltraExplorerBarGroup group)
        {
            group.ExplorerBar = bar;
        }

        protected override void Changed()
        {
            bar.RefreshGroups();
        }
    }
}
