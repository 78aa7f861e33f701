using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Contains a collection of toolbars. While the collection is activated, added toolbars are
    /// docked to their trays and removed toolbars are taken out of them.
    /// </summary>
    public class ToolBarCollection : ToolbarItemContainerCollection<TalrovelToolBar>
    {
        /// <summary>
        /// Add and Remove dock and undock toolbars only while this is true. Activate and Deactivate
        /// switch it.
        /// </summary>
        bool _isActivated;

        public ToolBarCollection()
        {
        }

        /// <summary>
        /// Copy of another collection: holds the same toolbars, not activated.
        /// </summary>
        public ToolBarCollection(ToolBarCollection obj)
            : base(obj)
        {
        }

        /// <summary>
        /// A toolbar set writes its toolbars as &lt;toolbars&gt;.
        /// </summary>
        protected override string ElementName
        {
            get { return "toolbars"; }
        }

        /// <summary>
        /// The user layout of these toolbars (band, band index, visibility per toolbar id) as XML text,
        /// as the ToolBarManager saves it per tray.
        /// </summary>
        public string ToXml()
        {
            // A toolbar with a null ID is written with id="", which RestoreFromXml matches only to
            // a toolbar whose ID is the empty string. XAttribute writes numbers and booleans in
            // invariant form, e.g. band="2" visible="false", which is the form the
            // invariant-culture parse on restore expects.
            var layout = new XElement("toolbars",
                                      from toolbar in _items
                                      select new XElement("toolbar",
                                                          new XAttribute("id", toolbar.ID ?? string.Empty),
                                                          new XAttribute("band", toolbar.Band),
                                                          new XAttribute("bandindex", toolbar.BandIndex),
                                                          new XAttribute("visible", toolbar.IsVisible)));
            return layout.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Restores the user layout written by ToXml onto the toolbars of this collection with the same id.
        /// </summary>
        public void RestoreFromXml(string xml)
        {
            // Elements whose id matches no toolbar here are skipped, and with duplicate ids the
            // last element wins. Each element must carry id, band, bandindex and visible. A
            // missing one throws, and the toolbars handled before it keep their restored values.
            foreach (var element in XElement.Parse(xml).Elements("toolbar"))
            {
                var toolbar = _items.FirstOrDefault(t => t.ID == element.Attribute("id").Value);
                if (toolbar == null)
                    continue;
                toolbar.Band = Convert.ToInt32(element.Attribute("band").Value, CultureInfo.InvariantCulture);
                toolbar.BandIndex = Convert.ToInt32(element.Attribute("bandindex").Value, CultureInfo.InvariantCulture);
                toolbar.IsVisible = Convert.ToBoolean(element.Attribute("visible").Value, CultureInfo.InvariantCulture);
            }
        }

        public override void Add(TalrovelToolBar item)
        {
            // The item joins the list before it is docked, so it stays in the collection even if
            // docking throws.
            base.Add(item);
            if (_isActivated)
                AddToolbarToTray(item);
        }

        public override void Remove(TalrovelToolBar item)
        {
            base.Remove(item);
            if (_isActivated)
                RemoveToolbarFromTray(item);
        }

        /// <summary>
        /// Calling this twice does nothing. The flag is set only after every existing toolbar has
        /// been docked, so if docking one throws, the collection stays inactive.
        /// </summary>
        internal void Activate()
        {
            if (_isActivated)
                return;

            // Add existing items
            AddToolbarsToTray(_items);

            _isActivated = true;
        }

        void AddToolbarsToTray(IList items)
        {
            foreach (TalrovelToolBar toolbar in items)
                AddToolbarToTray(toolbar);
        }

        /// <summary>
        /// Toolbars without a tray stay undocked. A toolbar parented to a different tray than its
        /// Tray is inconsistent and throws. One already parented to its own tray is not added
        /// twice.
        /// </summary>
        void AddToolbarToTray(TalrovelToolBar toolbar)
        {
            if (toolbar.Tray == null)
                return;

            var parent = toolbar.Parent as TalrovelToolBarTray;
            if (parent != null && parent != toolbar.Tray)
                throw new InvalidOperationException("Toolbar parent is set to one tray but tray is set to another.");

            if (parent != null)
            {
                // Toolbar is already in this tray. This happens when a toolbar's property
                // is changed from an existing toolbar control, eg: Name="asdasd"
                return;
            }

            toolbar.Tray.Add(toolbar, true);
        }

        internal void Deactivate()
        {
            // Calling this twice does nothing. The flag is cleared only after every toolbar has
            // been undocked.
            if (!_isActivated)
                return;

            // Remove existing items
            RemoveToolbarsFromTray(_items);

            _isActivated = false;
        }

        void toolbar_AfterTrayIdChanged(object sender, EventArgs e)
        {
            TalrovelToolBar toolbar = (TalrovelToolBar)sender;
            AddToolbarToTray(toolbar);
        }

        void toolbar_BeforeTrayIdChanged(object sender, EventArgs e)
        {
            var toolbar = (TalrovelToolBar)sender;
            RemoveToolbarFromTray(toolbar);
        }

        void RemoveToolbarFromTray(TalrovelToolBar toolbar)
        {
            // A toolbar without a tray has nothing to undock.
            if (toolbar.Tray == null)
                return;

            toolbar.Tray.Remove(toolbar);
        }

        void RemoveToolbarsFromTray(IList items)
        {
            foreach (TalrovelToolBar toolbar in items)
                RemoveToolbarFromTray(toolbar);
        }
    }
}
