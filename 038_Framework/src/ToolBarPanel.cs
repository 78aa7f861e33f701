/*
 * Fills the template's main menu and its four trays from the toolbar manager's active set whenever
 * the template is applied, and does nothing while no set is active. Each tray receives only the
 * toolbars whose Tray ID equals the ID of the matching static tray, so a toolbar with no Tray is
 * shown in none. A context menu for opening the command browser and the toolbar editor is built
 * along with the main menu.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars
{
    [TemplatePart(Name = "PART_RightTray", Type = typeof(TalrovelToolBarTray))]
    [TemplatePart(Name = "PART_TopTray", Type = typeof(TalrovelToolBarTray))]
    [TemplatePart(Name = "PART_LeftTray", Type = typeof(TalrovelToolBarTray))]
    [TemplatePart(Name = "PART_BottomTray", Type = typeof(TalrovelToolBarTray))]
    [TemplatePart(Name = "PART_MainMenu", Type = typeof(Menu))]

    public class ToolBarPanel : ContentControl
    {
        public override void OnApplyTemplate()
        {
            if (ToolBarManager.Instance.ActiveToolbarSet == null)
                return; // loaded by ToolBarManager.Initialize once a toolbar set is active
            // The main menu and the context menu are set up only when the template contains
            // PART_MainMenu; a part with that name but of another type throws
            // InvalidCastException.
            Menu mainMenu = (Menu)this.Template.FindName("PART_MainMenu", this);
            if (mainMenu != null)
            {
                CreateContextMenu();
                foreach (var i in ToolBarManager.Instance.ActiveToolbarSet.MainMenu)
                    mainMenu.Items.Add(i);
            }

            // A missing tray part is skipped; the trays are filled in right, top, left, bottom
            // order.
            var tray = (TalrovelToolBarTray)this.Template.FindName("PART_RightTray", this);
            if (tray != null)
                tray.LoadToolBars(ToolBarManager.Instance.ActiveToolbarSet.ToolBars.Where(tb => tb.Tray != null && tb.Tray.ID == TalrovelToolBarTray.Right.ID));

            tray = (TalrovelToolBarTray)this.Template.FindName("PART_TopTray", this);
            if (tray != null)
                tray.LoadToolBars(ToolBarManager.Instance.ActiveToolbarSet.ToolBars.Where(tb => tb.Tray != null && tb.Tray.ID == TalrovelToolBarTray.Top.ID));

            tray = (TalrovelToolBarTray)this.Template.FindName("PART_LeftTray", this);
            if (tray != null)
                tray.LoadToolBars(ToolBarManager.Instance.ActiveToolbarSet.ToolBars.Where(tb => tb.Tray != null && tb.Tray.ID == TalrovelToolBarTray.Left.ID));

            tray = (TalrovelToolBarTray)this.Template.FindName("PART_BottomTray", this);
            if (tray != null)
                tray.LoadToolBars(ToolBarManager.Instance.ActiveToolbarSet.ToolBars.Where(tb => tb.Tray != null && tb.Tray.ID == TalrovelToolBarTray.Bottom.ID));
        }

        void CreateContextMenu()
        {
            MenuItem item1 = new MenuItem();
            item1.Header = "Show CommandBrowser";
            item1.Click += new RoutedEventHandler(showCommandBrowser_menuItem_Click);

            MenuItem item2 = new MenuItem();
            item2.Header = "Show Toolbar Editor";
            item2.Click +=new RoutedEventHandler(showToolBarEditor_menuItem_Click);

            this.ContextMenu = new ContextMenu();
            this.ContextMenu.Items.Add(item1);
            this.ContextMenu.Items.Add(item2);
        }

        /// <summary>
        /// The editor entry is disabled while the active set has no toolbars. Index 1 is the second
        /// item added in CreateContextMenu, so both methods depend on the same item order. Handled
        /// stays false so the menu still opens.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            if (ToolBarManager.Instance.ActiveToolbarSet == null || ContextMenu == null)
                return;
            int toolBarsCount = ToolBarManager.Instance.ActiveToolbarSet.ToolBars.Count;
            if (toolBarsCount == 0)
                ((MenuItem)ContextMenu.Items[1]).IsEnabled = false;
            else
                ((MenuItem)ContextMenu.Items[1]).IsEnabled = true;
            e.Handled = false;
        }

        /// <summary>
        /// Sets the default style key to this type, so WPF looks up the style that supplies the
        /// PART_ template under ToolBarPanel.
        /// </summary>
        static ToolBarPanel()
        {
            // Set the key to reference the style for this control 
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolBarPanel),
                new FrameworkPropertyMetadata(typeof(ToolBarPanel)));
            
        }

        void showCommandBrowser_menuItem_Click(object sender, RoutedEventArgs e)
        {
            ToolBarManager.Instance.ShowCommandBrowser();
        }

        void showToolBarEditor_menuItem_Click(object sender, RoutedEventArgs e)
        {
            ToolBarManager.Instance.ShowToolBarEditor();
        }
    }
}
