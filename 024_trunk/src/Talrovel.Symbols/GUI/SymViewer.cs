/*
 * A WinForms tool window that lets the user pick a symbol from symview's library, in one of two
 * views: a classic panel of buttons with drop-down menus (MainPanel) or a grouped explorer bar
 * (ebSymbols). CreateTree uses the visibility of MainPanel to choose which view to rebuild, and it
 * shows the surfaces button only for the layers "VL" and "RL". In the explorer bar, clicking an
 * item sets currentSymbol, counts a hit and notifies symview. Hit counts and collapsed groups are
 * stored through AppInfo as semicolon-separated strings and read back when the grouped view is
 * built. The most-clicked visible symbols, up to twelve, fill a favorites group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
namespace Talrovel.Symbols.GUI
{
    internal class SymViewer : Form
    {
        /// <summary>
        /// Container that owns the tooltip, the image lists and the context menu; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ImageList MainImageList;
        private System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.ContextMenuStrip cmsStyle;
        private System.Windows.Forms.ToolStripMenuItem moderneDarstellungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem klassischeDarstellungToolStripMenuItem;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ebSymbols;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnSurfaceses;
        private System.Windows.Forms.ImageList imlToolbar;
        /// <summary>
        /// Last symbol picked in the explorer bar; CurrentSymbol exposes it read-only, and
        /// CreateTree1 writes it back after rebuilding.
        /// </summary>
        internal Symbol currentSymbol;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem favoritenLöschenToolStripMenuItem;
        /// <summary>
        /// Created once in the constructor; btnSurfaceses shows it, and CreateTree hides it for
        /// layers other than VL and RL.
        /// </summary>
        private frmSurfaces frmsurfaces;
        /// <summary>
        /// Once set, CreateTree2 no longer rebuilds the groups and only updates which items are
        /// visible.
        /// </summary>
        private bool Tree2Created;
        /// <summary>
        /// Null until CreateTree2 first runs, so DeleteFavoriteSymbols checks it before touching
        /// hit counts.
        /// </summary>
        private UltraExplorerBarGroup FavGroup;

        /// <summary>
        /// Gets the current symbol.
        /// </summary>
        /// <value>The current symbol.</value>
        public Symbol CurrentSymbol {
            get { return currentSymbol; }
        }
        /// <summary>
        /// Supplies the library and CurrentLayer, and receives the selection and close
        /// notifications.
        /// </summary>
        internal DenSymView symview;
        /// <summary>
        /// Initializes a new instance of the <see cref="SymViewer"/> class.
        /// </summary>
        public SymViewer(DenSymView symview)
        {
            // If the first call throws, it is called once more; an exception from the second call
            // propagates out of the constructor.
            try {
                InitializeComponent();
            } catch {
                InitializeComponent();
            }
            this.symview = symview;
            // The window starts in the grouped view, but no tree is built here; CreateTree must be
            // called, because SetNormalStyle does nothing while MainPanel is hidden.
            this.MainPanel.Visible = false;
            this.moderneDarstellungToolStripMenuItem.Checked = true;
            this.klassischeDarstellungToolStripMenuItem.Checked = false;
            this.frmsurfaces = new frmSurfaces(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: pnlTop holds the surfaces button and pnlMain holds both views. The
        /// explorer bar starts with one placeholder group, which CreateTree2 clears, and the
        /// handlers used below are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymViewer));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSurfaceses = new System.Windows.Forms.Button();
            this.imlToolbar = new System.Windows.Forms.ImageList(this.components);
            this.cmsStyle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moderneDarstellungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.klassischeDarstellungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.favoritenLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ebSymbols = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.MainPanel = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.MainImageList = new System.Windows.Forms.ImageList(this.components);
            this.cmsStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ebSymbols)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();

            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 4000;
            // 
            // btnSurfaceses
            // 
            this.btnSurfaceses.AccessibleDescription = null;
            this.btnSurfaceses.AccessibleName = null;
            resources.ApplyResources(this.btnSurfaceses, "btnSurfaceses");
            this.btnSurfaceses.BackgroundImage = null;
            this.btnSurfaceses.FlatAppearance.BorderSize = 0;
            this.btnSurfaceses.Font = null;
            this.btnSurfaceses.ImageList = this.imlToolbar;
            this.btnSurfaceses.Name = "btnSurfaceses";
            this.toolTip.SetToolTip(this.btnSurfaceses, resources.GetString("btnSurfaceses.ToolTip"));
            this.btnSurfaceses.UseVisualStyleBackColor = true;
            this.btnSurfaceses.Click += new System.EventHandler(this.btnSurfaceses_Click);
            // 
            // imlToolbar
            // 
            this.imlToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolbar.ImageStream")));
            this.imlToolbar.TransparentColor = System.Drawing.Color.White;
            this.imlToolbar.Images.SetKeyName(0, "Symbole.png");
            this.imlToolbar.Images.SetKeyName(1, "HZ.bmp");
            // 
            // cmsStyle
            // 
            this.cmsStyle.AccessibleDescription = null;
            this.cmsStyle.AccessibleName = null;
            resources.ApplyResources(this.cmsStyle, "cmsStyle");
            this.cmsStyle.BackgroundImage = null;
            this.cmsStyle.Font = null;
            this.cmsStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moderneDarstellungToolStripMenuItem,
            this.klassischeDarstellungToolStripMenuItem,
            this.toolStripMenuItem1,
            this.favoritenLöschenToolStripMenuItem});
            this.cmsStyle.Name = "cmsStyle";
            this.toolTip.SetToolTip(this.cmsStyle, resources.GetString("cmsStyle.ToolTip"));
            // 
            // moderneDarstellungToolStripMenuItem
            // 
            this.moderneDarstellungToolStripMenuItem.AccessibleDescription = null;
            this.moderneDarstellungToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.moderneDarstellungToolStripMenuItem, "moderneDarstellungToolStripMenuItem");
            this.moderneDarstellungToolStripMenuItem.BackgroundImage = null;
            this.moderneDarstellungToolStripMenuItem.Name = "moderneDarstellungToolStripMenuItem";
            this.moderneDarstellungToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.moderneDarstellungToolStripMenuItem.Click += new System.EventHandler(this.moderneDarstellungToolStripMenuItem_Click);
            // 
            // klassischeDarstellungToolStripMenuItem
            // 
            this.klassischeDarstellungToolStripMenuItem.AccessibleDescription = null;
            this.klassischeDarstellungToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.klassischeDarstellungToolStripMenuItem, "klassischeDarstellungToolStripMenuItem");
            this.klassischeDarstellungToolStripMenuItem.BackgroundImage = null;
            this.klassischeDarstellungToolStripMenuItem.Name = "klassischeDarstellungToolStripMenuItem";
            this.klassischeDarstellungToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.klassischeDarstellungToolStripMenuItem.Click += new System.EventHandler(this.klassischeDarstellungToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AccessibleDescription = null;
            this.toolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // favoritenLöschenToolStripMenuItem
            // 
            this.favoritenLöschenToolStripMenuItem.AccessibleDescription = null;
            this.favoritenLöschenToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.favoritenLöschenToolStripMenuItem, "favoritenLöschenToolStripMenuItem");
            this.favoritenLöschenToolStripMenuItem.BackgroundImage = null;
            this.favoritenLöschenToolStripMenuItem.Name = "favoritenLöschenToolStripMenuItem";
            this.favoritenLöschenToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.favoritenLöschenToolStripMenuItem.Click += new System.EventHandler(this.favoritenLöschenToolStripMenuItem_Click);
            // 
            // ebSymbols
            // 
            this.ebSymbols.AccessibleDescription = null;
            this.ebSymbols.AccessibleName = null;
            resources.ApplyResources(this.ebSymbols, "ebSymbols");
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            appearance1.BackColor2 = System.Drawing.SystemColors.Window;
            appearance1.BackHatchStyle = Infragistics.Win.BackHatchStyle.Horizontal;
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            appearance1.FontData.ItalicAsString = resources.GetString("resource.ItalicAsString");
            appearance1.FontData.Name = resources.GetString("resource.Name");
            appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance1.FontData.StrikeoutAsString = resources.GetString("resource.StrikeoutAsString");
            appearance1.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString");
            appearance1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ebSymbols.Appearance = appearance1;
            this.ebSymbols.ContextMenuStrip = this.cmsStyle;
            ultraExplorerBarGroup1.Expanded = false;
            resources.ApplyResources(ultraExplorerBarItem1, "ultraExplorerBarItem1");
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1});
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            this.ebSymbols.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            appearance2.Image = 0;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.ebSymbols.GroupSettings.AppearancesSmall.ActiveAppearance = appearance2;
            appearance3.FontData.BoldAsString = resources.GetString("resource.BoldAsString1");
            appearance3.FontData.ItalicAsString = resources.GetString("resource.ItalicAsString1");
            appearance3.FontData.Name = resources.GetString("resource.Name1");
            appearance3.FontData.StrikeoutAsString = resources.GetString("resource.StrikeoutAsString1");
            appearance3.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString1");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            this.ebSymbols.GroupSettings.AppearancesSmall.Appearance = appearance3;
            appearance4.BackColor = System.Drawing.SystemColors.Control;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            this.ebSymbols.GroupSettings.AppearancesSmall.HeaderAppearance = appearance4;
            this.ebSymbols.GroupSettings.HeaderButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.ebSymbols.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ListView;
            this.ebSymbols.GroupSpacing = 0;
            this.ebSymbols.ImageListLarge = this.imageList;
            this.ebSymbols.ImageListSmall = this.imageList;
            this.ebSymbols.ImageSizeSmall = new System.Drawing.Size(20, 20);
            this.ebSymbols.Margins.Bottom = 0;
            this.ebSymbols.Margins.Left = 0;
            this.ebSymbols.Margins.Right = 0;
            this.ebSymbols.Margins.Top = 0;
            this.ebSymbols.Name = "ebSymbols";
            this.ebSymbols.Scrollbars = Infragistics.Win.UltraWinExplorerBar.ScrollbarStyle.Never;
            this.ebSymbols.ShowDefaultContextMenu = false;
            this.toolTip.SetToolTip(this.ebSymbols, resources.GetString("ebSymbols.ToolTip"));
            this.ebSymbols.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.ExplorerBarWinXP;
            this.ebSymbols.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ebSymbols_MouseMove);
            this.ebSymbols.MouseEnter += new System.EventHandler(this.ebSymbols_MouseEnter);
            this.ebSymbols.GroupExpanded += new Infragistics.Win.UltraWinExplorerBar.GroupExpandedEventHandler(this.ebSymbols_GroupExpanded);
            this.ebSymbols.GroupCollapsed += new Infragistics.Win.UltraWinExplorerBar.GroupCollapsedEventHandler(this.ebSymbols_GroupCollapsed);
            this.ebSymbols.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ebSymbols_ItemClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            // 
            // MainPanel
            // 
            this.MainPanel.AccessibleDescription = null;
            this.MainPanel.AccessibleName = null;
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.BackColor = System.Drawing.SystemColors.Control;
            this.MainPanel.BackgroundImage = null;
            this.MainPanel.ContextMenuStrip = this.cmsStyle;
            this.MainPanel.Font = null;
            this.MainPanel.Name = "MainPanel";
            this.toolTip.SetToolTip(this.MainPanel, resources.GetString("MainPanel.ToolTip"));
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Controls.Add(this.btnSurfaceses);
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            this.toolTip.SetToolTip(this.pnlTop, resources.GetString("pnlTop.ToolTip"));
            // 
            // pnlMain
            // 
            this.pnlMain.AccessibleDescription = null;
            this.pnlMain.AccessibleName = null;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackgroundImage = null;
            this.pnlMain.Controls.Add(this.ebSymbols);
            this.pnlMain.Controls.Add(this.MainPanel);
            this.pnlMain.Font = null;
            this.pnlMain.Name = "pnlMain";
            this.toolTip.SetToolTip(this.pnlMain, resources.GetString("pnlMain.ToolTip"));
            // 
            // MainImageList
            // 
            this.MainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MainImageList.ImageStream")));
            this.MainImageList.TransparentColor = System.Drawing.Color.White;
            this.MainImageList.Images.SetKeyName(0, "");
            // 
            // SymViewer
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTop);
            this.Font = null;
            this.Icon = null;
            this.Name = "SymViewer";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SymViewer_Closing);
            this.Resize += new System.EventHandler(this.SymViewer_Resize);
            this.cmsStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ebSymbols)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Loads a symbol file into the file list.
        /// </summary>
        /// <param name="filename">Name of the file.</param>
        public void SetHSFile(string filename)
        {
            // Forwarded unchanged to the surfaces window.
            frmsurfaces.SetHSFile(filename);
        }
        
        /// <summary>
        /// Sets the normal style.
        /// </summary>
        public void SetNormalStyle()
        {
            // Acts only when switching views. Because MainPanel is hidden first, CreateTree then
            // builds the explorer bar.
            if (this.MainPanel.Visible) {
                this.MainPanel.Visible = false;
                this.ebSymbols.Visible = true;
                this.moderneDarstellungToolStripMenuItem.Checked = true;
                this.klassischeDarstellungToolStripMenuItem.Checked = false;
                CreateTree();
            }
        }
        /// <summary>
        /// Sets the classic style.
        /// </summary>
        public void SetClassicStyle()
        {
            // Acts only when switching views. Because MainPanel is shown first, CreateTree then
            // rebuilds the button panel.
            if (!this.MainPanel.Visible) {
                this.MainPanel.Visible = true;
                this.ebSymbols.Visible = false;
                this.moderneDarstellungToolStripMenuItem.Checked = false;
                this.klassischeDarstellungToolStripMenuItem.Checked = true;
                CreateTree();
            }
        }

        /// <summary>
        /// Creates the entire tree of the symbol list.
        /// </summary>
        public void CreateTree()
        {
            // The visibility of MainPanel is the only record of which view is active.
            if (MainPanel.Visible) {
                CreateTree1();
            } else {
                CreateTree2();
            }

            // For any other layer, the button is hidden and an open surfaces window is closed too.
            if (symview.CurrentLayer == "VL" || symview.CurrentLayer == "RL")
            {
                this.btnSurfaceses.Visible = true;
            }
            else
            {
                this.btnSurfaceses.Visible = false;
                this.frmsurfaces.Visible = false;
            }
        }

        /// <summary>
        /// Creates the classic view: a button per symbol group of the current layer, its symbols in the button's menu.
        /// </summary>
        public void CreateTree1()
        {
            // Saved first and restored at the end, so a rebuild leaves the selected symbol as it
            // was.
            Symbol current = this.currentSymbol;
            // A copy is iterated because disposing a control removes it from MainPanel.Controls.
            // Each button owns its own ContextMenu, so that menu is disposed with it.
            foreach (Control old in this.MainPanel.Controls.Cast<Control>().ToArray())
            {
                if (old.ContextMenu != null)
                {
                    old.ContextMenu.Dispose();
                }
                old.Dispose();
            }
            this.MainPanel.Controls.Clear();
            // The images are rebuilt from scratch; each menu item's index points to the image it
            // added just before.
            this.MainImageList.Images.Clear();
            int x = 0, y = 0;
            foreach (IGrouping<SymbolGroup, Symbol> group in GetSymbolGroups())
            {
                // Only symbols on the current layer are kept; a group with none gets no button.
                Symbol[] symbols = group.Where(s => s.FindLayer(symview.CurrentLayer)).ToArray();
                if (symbols.Length == 0)
                {
                    continue;
                }
                DPNIButton button = new DPNIButton(this);
                button.ImageList = this.MainImageList;
                button.ContextMenu = new ContextMenu();
                foreach (Symbol symbol in symbols)
                {
                    DPNIMenuItem item = new DPNIMenuItem(button, symbol, this.Font);
                    item.ImageList = this.MainImageList;
                    // A symbol without a bitmap adds no image, so the index of each later image
                    // still matches its own item.
                    if (symbol.Bitmap != null)
                    {
                        this.MainImageList.Images.Add(symbol.Bitmap);
                        item.ImageIndex = this.MainImageList.Images.Count - 1;
                    }
                    button.ContextMenu.MenuItems.Add(item);
                }
                // The group's first symbol gives the button its initial symbol and image.
                button.Symbol = symbols[0];
                button.ImageIndex = ((DPNIMenuItem)button.ContextMenu.MenuItems[0]).ImageIndex;
                // Wraps to a new row when a button would overflow the panel. Example: with a width
                // of 100 and buttons 40 wide, buttons go at x=0 and x=40, and the third starts a
                // new row at y=Height. The x>0 test keeps a button wider than the panel at the
                // start of its own row.
                if (x > 0 && x + button.Width > this.MainPanel.Width)
                {
                    x = 0;
                    y += button.Height;
                }
                button.Location = new System.Drawing.Point(x, y);
                this.MainPanel.Controls.Add(button);
                x += button.Width;
            }
            this.currentSymbol = current;
        }

        /// <summary>
        /// Creates the grouped view (once): the favorites and a group per symbol group; shows the symbols of the current layer.
        /// </summary>
        public void CreateTree2() {
            if (!Tree2Created) {
                this.ebSymbols.Groups.Clear();
                // Added first, so the favorites group sits above the symbol groups; its key and
                // text are both "Favoriten".
                this.FavGroup = this.ebSymbols.Groups.Add("Favoriten", "Favoriten");
                foreach (IGrouping<SymbolGroup, Symbol> group in GetSymbolGroups()) {
                    // Keyed by the group's ID but titled with its Name; collapsed state is saved
                    // and restored by this title.
                    UltraExplorerBarGroup ebg = this.ebSymbols.Groups.Add(group.Key.ID.ToString(), group.Key.Name);
                    foreach (Symbol symbol in group) {
                        UltraExplorerBarItem item = ebg.Items.Add(symbol.ID, symbol.Name);
                        // Every item's Tag is a SymbolContainer, which carries its hit count;
                        // ItemClick, RefreshFavorites and the hit load and save all cast to it.
                        item.Tag = new SymbolContainer(symbol);
                        item.ToolTipText = symbol.Name;
                        item.Settings.AppearancesSmall.Appearance.Image = symbol.Bitmap;
                        item.Settings.AppearancesLarge.Appearance.Image = symbol.Bitmap;
                    }
                }
                // Saved collapse state is applied only on the first build.
                this.LoadCollapsedGroups();
                this.Tree2Created = true;
            }

            // Runs on every call: an item is shown if its symbol is on the current layer, and a
            // group is shown if any of its items is. LoadSymbolHits then sets the favorites
            // group's visibility again.
            foreach (UltraExplorerBarGroup ebg in this.ebSymbols.Groups) {
                bool visible = false;
                foreach (UltraExplorerBarItem item in ebg.Items) {
                    item.Visible = ((SymbolContainer)item.Tag).Symbol.FindLayer(symview.CurrentLayer);
                    visible |= item.Visible;
                }
                ebg.Visible = visible;
            }
            // Hits are reloaded from stored state each time, which also rebuilds the favorites for
            // the new layer.
            this.LoadSymbolHits();
        }

        /// <summary>
        /// Gets the visible symbols of the library by group, the groups and their symbols in their order.
        /// </summary>
        private IEnumerable<IGrouping<SymbolGroup, Symbol>> GetSymbolGroups()
        {
            // Hidden symbols are dropped, and symbols are sorted by Order before grouping, so each
            // group keeps that order. The groups are then sorted by their own Order.
            return symview.library.Symbols.Where(s => s.Visible).OrderBy(s => s.Order).GroupBy(s => s.Group).OrderBy(g => g.Key.Order);
        }

        private void LoadCollapsedGroups() {
            // Groups are matched by title, so groups that share a name collapse together. An empty
            // stored string splits into one empty entry and collapses nothing unless a title is
            // empty.
            string coll = AppInfo.LoadState("CollapsedGroups");
            string splitchar = ";";
            string[] grps = coll.Split(splitchar.ToCharArray());

            foreach (UltraExplorerBarGroup ebg in this.ebSymbols.Groups) {
                foreach (string grp in grps) {
                    if (ebg.Text == grp) {
                        ebg.Expanded = false;
                    }
                }
            }
        }

        private void SymViewer_Resize(object sender, EventArgs e) {
            // In the classic view, the whole tree is rebuilt so the buttons wrap to the new width.
            this.MainPanel.SetBounds(0, 0, this.ClientSize.Width, this.ClientSize.Height);

            if (this.MainPanel.Visible) {
                this.CreateTree();
            }
        }

        private void SymViewer_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing is cancelled and the form only hidden, so the same instance can be shown
            // again.
            e.Cancel = true;
            this.Visible = false;
            symview.OnCloseViewer();
        }
        /// <summary>
        /// Notifies symview without changing currentSymbol or any hit count.
        /// </summary>
        internal void ItemClick() {
            symview.OnDenSymbolSelect();
        }

        private void moderneDarstellungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetNormalStyle();
            // Stored under "style" as "normal".
            AppInfo.SaveState("style", "normal");
        }

        private void klassischeDarstellungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetClassicStyle();
            // Stored under "style" as "classic".
            AppInfo.SaveState("style", "classic");
        }

        private void ebSymbols_GroupCollapsed(object sender, GroupEventArgs e)
        {
            // Every expand or collapse rewrites the full list of collapsed groups.
            this.SaveCollapsedGroups();
        }

        private void ebSymbols_GroupExpanded(object sender, GroupEventArgs e)
        {
            this.SaveCollapsedGroups();
        }

        private void ebSymbols_ItemClick(object sender, ItemEventArgs e)
        {
            // Items whose Tag is not exactly a SymbolContainer are ignored. The hit is counted
            // before RefreshFavorites so the new count affects ranking, and it is saved
            // afterwards.
            if (e.Item.Tag != null && e.Item.Tag.GetType() == typeof(SymbolContainer))
            {
                SymbolContainer sc = (SymbolContainer)e.Item.Tag;
                this.currentSymbol = sc.Symbol;
                sc.Hits++;
                symview.OnDenSymbolSelect();
                this.RefreshFavorites();
                this.SaveSymbolHits();
            }
        }

        /// <summary>
        /// Rebuilds the favorites as the twelve visible items with the most hits, using an
        /// insertion sort into a fixed array. The group is cleared first, so old favorite copies
        /// are not ranked.
        /// </summary>
        private void RefreshFavorites()
        {
            this.ebSymbols.SuspendLayout();

            this.FavGroup.Items.Clear();
            // Twelve slots; an item pushed past the last slot drops out.
            UltraExplorerBarItem[] favs = new UltraExplorerBarItem[12];

            foreach (UltraExplorerBarGroup g in this.ebSymbols.Groups)
            {
                foreach (UltraExplorerBarItem i in g.Items)
                {
                    if (i.Visible)
                    {
                        SymbolContainer sc = (SymbolContainer)i.Tag;
                        if (sc.Hits > 0)
                        {
                            for (int j = 0; j < favs.Length; j++)
                            {
                                // A new item is placed before the first entry with equal or fewer
                                // hits. Example: the hits [5,3] plus a new item with 3 give
                                // [5,3(new),3(old)].
                                if (favs[j] == null || ((SymbolContainer)favs[j].Tag).Hits <= sc.Hits)
                                {
                                    for (int k = favs.Length - 1; k > j; k--)
                                    {
                                        favs[k] = favs[k - 1];
                                    }
                                    favs[j] = i;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            foreach (UltraExplorerBarItem fav in favs)
            {
                if (fav != null)
                {
                    // The copy keeps the original's key and shares its Tag, so clicking a favorite
                    // counts toward the same symbol.
                    UltraExplorerBarItem favItem = this.FavGroup.Items.Add(fav.Key, fav.Text);
                    favItem.Settings.AppearancesSmall.Appearance.Image = fav.Settings.AppearancesSmall.Appearance.Image;
                    favItem.Settings.AppearancesLarge.Appearance.Image = fav.Settings.AppearancesLarge.Appearance.Image;
                    favItem.Tag = fav.Tag;
                    favItem.ToolTipText = fav.ToolTipText;
                    favItem.Visible = fav.Visible;
                }
            }

            // The favorites group is hidden when no visible symbol has any hits.
            this.FavGroup.Visible = this.FavGroup.Items.Count > 0;

            this.ebSymbols.ResumeLayout();
        }

        private void ebSymbols_MouseEnter(object sender, EventArgs e)
        {
            // Gives the bar focus and redraws it on entry, but only when it is not already
            // focused.
            if (!this.ebSymbols.Focused)
            {
                this.ebSymbols.Focus();
                this.ebSymbols.Refresh();
            }
        }

        private void ebSymbols_MouseMove(object sender, MouseEventArgs e)
        {
            // Repaints the bar on each mouse move.
            this.ebSymbols.Invalidate();
        }

        private void SaveCollapsedGroups()
        {
            // Builds group titles joined by ";", for example "A;B"; the favorites group is
            // included when it is collapsed.
            string coll = string.Empty;

            foreach (UltraExplorerBarGroup group in this.ebSymbols.Groups)
            {
                if (!group.Expanded)
                {
                    if (coll != string.Empty)
                    {
                        coll += ";";
                    }
                    coll += group.Text;
                }
            }
            AppInfo.SaveState("CollapsedGroups", coll);
        }

        private void SaveSymbolHits()
        {
            // Builds the format "ID=count;ID=count". The favorites group is skipped because its
            // items share containers with the originals and would be written twice.
            string hits = string.Empty;

            foreach (UltraExplorerBarGroup g in this.ebSymbols.Groups)
            {
                if (g != this.FavGroup) //Favoriten
                {
                    foreach (UltraExplorerBarItem i in g.Items)
                    {
                        SymbolContainer sc = (SymbolContainer)i.Tag;
                        if (sc.Hits > 0)
                        {
                            if (hits != string.Empty)
                            {
                                hits += ";";
                            }
                            hits += string.Format("{0}={1}", sc.Symbol.ID, sc.Hits);
                        }
                    }
                }
            }
            AppInfo.SaveState("SymbolHits", hits);
        }

        /// <summary>
        /// All counts are reset to 0 first, so a symbol missing from the stored string ends up with
        /// 0. Each stored entry is matched against every item, favorites included, by symbol ID.
        /// </summary>
        private void LoadSymbolHits()
        {
            //Alle erst mal auf 0 setzen
            foreach (UltraExplorerBarGroup g in this.ebSymbols.Groups)
            {
                foreach (UltraExplorerBarItem i in g.Items)
                {
                    SymbolContainer sc = (SymbolContainer)i.Tag;
                    sc.Hits = 0;
                }
            }

            string f = AppInfo.LoadState("SymbolHits");
            if (f != string.Empty)
            {
                string[] strs = f.Split(";".ToCharArray());
                foreach (string str in strs)
                {
                    string[] hits = str.Split("=".ToCharArray());
                    foreach (UltraExplorerBarGroup g in this.ebSymbols.Groups)
                    {
                        foreach (UltraExplorerBarItem i in g.Items)
                        {
                            SymbolContainer sc = (SymbolContainer)i.Tag;
                            if (sc.Symbol.ID == hits[0])
                            {
                                // A non-numeric count throws a FormatException. An entry without
                                // "=" throws only when its text matches an ID.
                                sc.Hits = int.Parse(hits[1]);
                            }
                        }
                    }
                }
            }
            this.RefreshFavorites();
        }

        private void DeleteFavoriteSymbols()
        {
            // Does nothing before the grouped view exists; otherwise it zeroes all counts, clears
            // the favorites and stores the empty result.
            if (this.FavGroup != null)
            {
                foreach (UltraExplorerBarGroup g in this.ebSymbols.Groups)
                {
                    foreach (UltraExplorerBarItem i in g.Items)
                    {
                        SymbolContainer sc = (SymbolContainer)i.Tag;
                        sc.Hits = 0;
                    }
                }
                this.RefreshFavorites();
                this.SaveSymbolHits();
            }
        }

        private void btnSurfaceses_Click(object sender, EventArgs e)
        {
            if (!this.frmsurfaces.Visible)
            {
                // Shown as a window owned by the viewer, and only if it is not already visible.
                this.frmsurfaces.Show(this);
            }
        }

        private void favoritenLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteFavoriteSymbols();
        }
    }
}
