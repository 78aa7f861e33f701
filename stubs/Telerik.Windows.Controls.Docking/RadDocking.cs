// Stand-in for Telerik's RadDocking (Telerik UI for WPF is not served by any registry): the split containers
// around a document host; saves and loads the state of its panes (hidden, pinned, floating) as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// The docking area: split containers (its items) docked around the document host.
    /// </summary>
    public class RadDocking : ItemsControl
    {
        public static readonly DependencyProperty DocumentHostProperty =
            DependencyProperty.Register("DocumentHost", typeof(object), typeof(RadDocking));

        private RadPane _activePane;

        public RadDocking()
        {
            // The split containers above, the document host filling the rest.
            var dockPanel = new FrameworkElementFactory(typeof(DockPanel));
            var splitContainers = new FrameworkElementFactory(typeof(ItemsPresenter));
            splitContainers.SetValue(DockPanel.DockProperty, Dock.Top);
            var documentHost = new FrameworkElementFactory(typeof(ContentPresenter));
            documentHost.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(DocumentHostProperty));
            dockPanel.AppendChild(splitContainers);
            dockPanel.AppendChild(documentHost);
            Template = new ControlTemplate(typeof(RadDocking)) { VisualTree = dockPanel };
        }

        public event EventHandler ActivePaneChanged;

        /// <summary>
        /// The content in the middle of the docking (usually a split container for the documents).
        /// </summary>
        public object DocumentHost
        {
            get { return GetValue(DocumentHostProperty); }
            set { SetValue(DocumentHostProperty, value); }
        }

        /// <summary>
        /// The active pane.
        /// </summary>
        public RadPane ActivePane
        {
            get { return _activePane; }
            set
            {
                if (_activePane == value)
                {
                    return;
                }
                _activePane = value;
                if (value != null)
                {
                    value.IsSelected = true;
                }
                ActivePaneChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// All panes of the docking, in the split containers and in the document host.
        /// </summary>
        public IEnumerable<RadPane> Panes
        {
            get { return Items.OfType<object>().Concat(new[] { DocumentHost }).SelectMany(PanesOf).ToList(); }
        }

        /// <summary>
        /// Writes the state of each named pane as XML.
        /// </summary>
        public void SaveLayout(Stream destination)
        {
            var layout = new XElement("RadDocking",
                Panes.Where(pane => !string.IsNullOrEmpty(pane.Name)).Select(pane => new XElement("RadPane",
                    new XAttribute("Name", pane.Name),
                    new XAttribute("IsHidden", pane.IsHidden),
                    new XAttribute("IsPinned", pane.IsPinned),
                    new XAttribute("IsFloating", pane.IsFloating))));
            layout.Save(destination);
        }

        /// <summary>
        /// Restores the state of the named panes written by <see cref="SaveLayout"/>.
        /// </summary>
        public void LoadLayout(Stream source)
        {
            Dictionary<string, RadPane> panes = Panes.Where(pane => !string.IsNullOrEmpty(pane.Name)).ToDictionary(pane => pane.Name);
            foreach (XElement element in XElement.Load(source).Elements("RadPane"))
            {
                RadPane pane;
                if (panes.TryGetValue((string)element.Attribute("Name"), out pane))
                {
                    pane.IsHidden = (bool)element.Attribute("IsHidden");
                    pane.IsPinned = (bool)element.Attribute("IsPinned");
                    pane.IsFloating = (bool)element.Attribute("IsFloating");
                }
            }
        }

        private static IEnumerable<RadPane> PanesOf(object item)
        {
            var pane = item as RadPane;
            if (pane != null)
            {
                return new[] { pane };
            }
            var itemsControl = item as ItemsControl;
            return itemsControl == null ? Enumerable.Empty<RadPane>() : itemsControl.Items.OfType<object>().SelectMany(PanesOf);
        }
    }
}
