// Stand-in for Infragistics' UltraExplorerBar (not served): a plain scrolling panel that shows each visible
// group as a header button (click: expand/collapse) followed by its visible items as links (click: ItemClick).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Every expand or collapse reported through OnGroupExpandedChanged disposes all child controls
    /// and rebuilds them top-down from the top margin, then raises GroupExpanded or GroupCollapsed,
    /// so handlers already see the new layout. Between BeginInit and EndInit no rebuild happens,
    /// and EndInit rebuilds once. Headers are 22 pixels high and links at least 20 (the small image
    /// height, at least 18, plus 2). An item's image is an Image or an in-range index into
    /// ImageListSmall; any other value shows no image.
    /// </summary>
    public class UltraExplorerBar : Panel, ISupportInitialize
    {
        private readonly UltraExplorerBarGroupsCollection groups;
        private readonly GroupSettings groupSettings = new GroupSettings();
        private readonly Margins margins = new Margins();
        private readonly ToolTip toolTip = new ToolTip();
        private bool initializing;

        public UltraExplorerBar()
        {
            groups = new UltraExplorerBarGroupsCollection(this);
            Appearance = new Appearance();
            AutoScroll = true;
        }

        #region Properties

        public Appearance Appearance { get; set; }
        public UltraExplorerBarGroupsCollection Groups { get { return groups; } }
        public GroupSettings GroupSettings { get { return groupSettings; } }
        public Margins Margins { get { return margins; } }
        public int GroupSpacing { get; set; }
        public ImageList ImageListLarge { get; set; }
        public ImageList ImageListSmall { get; set; }
        public Size ImageSizeSmall { get; set; }
        public ScrollbarStyle Scrollbars { get; set; }
        public bool ShowDefaultContextMenu { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }

        #endregion

        #region Events

        public event GroupExpandedEventHandler GroupExpanded;
        public event GroupCollapsedEventHandler GroupCollapsed;
        public event ItemClickEventHandler ItemClick;

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            RefreshGroups();
        }

        #endregion

        internal void OnGroupExpandedChanged(UltraExplorerBarGroup group)
        {
            RefreshGroups();
            if (group.Expanded)
            {
                if (GroupExpanded != null) GroupExpanded(this, new GroupEventArgs(group));
            }
            else
            {
                if (GroupCollapsed != null) GroupCollapsed(this, new GroupEventArgs(group));
            }
        }

        /// <summary>Builds the header buttons and item links anew from the groups.</summary>
        internal void RefreshGroups()
        {
            if (initializing)
            {
                return;
            }

            SuspendLayout();
            while (Controls.Count > 0)
            {
                Control old = Controls[0];
                Controls.RemoveAt(0);
                old.Dispose();
            }

            int top = margins.Top;
            int width = Math.Max(ClientSize.Width - margins.Left - margins.Right, 0);
            foreach (UltraExplorerBarGroup group in groups)
            {
                if (!group.Visible)
                {
                    continue;
                }

                UltraExplorerBarGroup g = group;
                Button header = new Button();
                header.Text = group.Text;
                header.TextAlign = ContentAlignment.MiddleLeft;
                header.SetBounds(margins.Left, top, width, 22);
                header.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                header.Click += delegate { g.Expanded = !g.Expanded; };
                Controls.Add(header);
                top += header.Height;

                if (group.Expanded)
                {
                    foreach (UltraExplorerBarItem item in group.Items)
                    {
                        if (!item.Visible)
                        {
                            continue;
                        }

                        UltraExplorerBarItem i = item;
                        LinkLabel link = new LinkLabel();
                        link.Text = item.Text;
                        link.Image = GetImage(item.Settings.AppearancesSmall.Appearance.Image);
                        link.ImageAlign = ContentAlignment.MiddleLeft;
                        link.TextAlign = ContentAlignment.MiddleLeft;
                        link.Padding = new Padding(link.Image != null ? link.Image.Width + 4 : 0, 0, 0, 0);
                        link.SetBounds(margins.Left + 4, top, width - 4, Math.Max(ImageSizeSmall.Height, 18) + 2);
                        link.LinkClicked += delegate { if (ItemClick != null) ItemClick(this, new ItemEventArgs(i)); };
                        if (!string.IsNullOrEmpty(item.ToolTipText))
                        {
                            toolTip.SetToolTip(link, item.ToolTipText);
                        }
                        Controls.Add(link);
                        top += link.Height;
                    }
                }
                top += GroupSpacing;
            }
            ResumeLayout();
        }

        private Image GetImage(object image)
        {
            if (image is Image)
            {
                return (Image)image;
            }
            if (image is int && ImageListSmall != null && (int)image >= 0 && (int)image < ImageListSmall.Images.Count)
            {
                return ImageListSmall.Images[(int)image];
            }
            return null;
        }
    }
}
