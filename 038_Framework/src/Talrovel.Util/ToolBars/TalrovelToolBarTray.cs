using Talrovel.Util.ToolBars.ToolBarItems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Util.Automation;
using Talrovel.Util.ToolBars.ToolBarControls;
using System.ComponentModel;
using Talrovel.Util.ToolBars.Permission;
using System.Xml.Linq;
using Talrovel.Util.Utilities;
using Talrovel.Services.Models;


namespace Talrovel.Util.ToolBars
{
    public class TalrovelToolBarTray: ToolBarTray
    {
        private string _id;
        private string _DisplayName;

        static TalrovelToolBarTray()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TalrovelToolBarTray), new FrameworkPropertyMetadata(typeof(TalrovelToolBarTray)));
        }



        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }


        internal void AddToolBar(TalrovelToolBar talrovelToolbar)
        {
            if (this.Dispatcher.CheckAccess())
            {
                if (talrovelToolbar.Visibility == Visibility.Visible)
                {
                    string talrovelConstrString = talrovelToolbar.ConstraintString;
                    Band band = Band.Default;
                    if (string.IsNullOrEmpty(talrovelConstrString) == false)
                    {
                        if (Enum.TryParse<Band>(talrovelConstrString, out Band band2))
                        {
                            band = band2;
                        }
                    }

                    int index = (int)band - 1;
                    while (index >= 0)
                    {
                        ToolBar tb = this.ToolBars.FirstOrDefault(x => x.Band == index);
                        if (tb == null)
                        {
                            tb = new ToolBar();
                            tb.Band = index;
                            this.ToolBars.Add(tb);
                        }

                        while (talrovelToolbar.myToolBar.Items.Count > 0)
                        {
                            object o = talrovelToolbar.myToolBar.Items[0];
                            talrovelToolbar.myToolBar.Items.RemoveAt(0);
                            tb.Items.Add(o);
                            if (o is UIElement uiElement)
                            {
                                uiElement.AllowDrop = true;
                                uiElement.AddHandler(UIElement.DropEvent, new DragEventHandler(toolBar_Drop));
                                uiElement.AddHandler(UIElement.DragEnterEvent, new DragEventHandler(toolBar_DragEnter));
                            }
                        }

                        talrovelToolbar.myToolBar.InvalidateVisual();
                        index = -1;
                    }
                }
            }
            else
            {
                Dispatcher.Invoke(new Action<TalrovelToolBar>(AddToolBar), talrovelToolbar);
            }
        }

        private void toolBar_Drop(object sender, DragEventArgs e)
        {
            if (sender is UIElement ownel)
            {
                ToolBar tb = AssociatedObject.GetParent<ToolBar>(ownel);
                if (tb.DataContext is ToolbarItemCollection dwtb)
                {
                    XElement toolbar = dwtb.SaveContextMenuStates();
                    Talrovel.Util.ToolBars.Utilities.ToolbarConfigurationFile.SaveControlLayout(toolbar);
                }
            }
        }

        private void toolBar_DragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }


        internal void RemoveToolBar(TalrovelToolBar talrovelToolbar)
        {
            if (this.Dispatcher.CheckAccess())
            {
                string talrovelConstrString = talrovelToolbar.ConstraintString;
                Band band = Band.Default;
                if (string.IsNullOrEmpty(talrovelConstrString) == false)
                {
                    if (Enum.TryParse<Band>(talrovelConstrString, out Band band2))
                    {
                        band = band2;
                    }
                }

                ToolBar tb = this.ToolBars.FirstOrDefault(x => x.Band == (int)band - 1);
                if (tb != null)
                {
                    List<object> removedControls = new List<object>();
                    foreach (object control in tb.Items)
                    {
                        removedControls.Add(control);
                    }
                    foreach (object item in removedControls)
                    {
                        tb.Items.Remove(item);
                        talrovelToolbar.myToolBar.Items.Add(item);
                        if (item is UIElement uiElement)
                        {
                            uiElement.RemoveHandler(UIElement.DropEvent, new DragEventHandler(toolBar_Drop));
                            uiElement.RemoveHandler(UIElement.DragEnterEvent, new DragEventHandler(toolBar_DragEnter));
                        }
                    }
                    bool removeNewTray = true;
                    foreach (ToolBar tbCheck in this.ToolBars)
                    {
                        if (tbCheck.Items.Count != 0)
                        {
                            removeNewTray = false;
                            break;
                        }
                    }
                    if (removeNewTray)
                    {
                        while (this.ToolBars.Count > 0)
                        {
                            this.ToolBars.RemoveAt(0);
                        }
                    }
                }
            }
            else
            {
                Dispatcher.Invoke(new Action<TalrovelToolBar>(RemoveToolBar), talrovelToolbar);
            }
        }
    }
}
