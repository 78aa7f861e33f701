/*
 * Builds the Windows Forms parts of an extra input panel for picking symbols, and declares the COM
 * contract for the symbol viewer. Each menu item draws itself in a fixed 24-pixel row. Clicking a
 * menu item copies its symbol, image list and image index onto its owning button, then calls the
 * viewer's ItemClick. A button that holds a symbol sets the viewer's currentSymbol and calls
 * ItemClick when clicked. Setting a button's Symbol also updates its tooltip and the viewer's
 * current symbol. The interfaces and delegates at the end describe the viewer, its events and its
 * symbols to COM clients.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Microsoft.Win32;
using Talrovel.Symbols;

namespace Talrovel.Symbols.GUI {
    #region SymbolContainer
    /// <summary>
    /// Pairs a symbol with a hit count; the one-argument constructor leaves Hits at zero.
    /// </summary>
    internal class SymbolContainer {
        public int Hits { get; set; }
        public Symbol Symbol { get; set; }

        public SymbolContainer(Symbol symbol) {
            this.Symbol = symbol;
        }
        public SymbolContainer(Symbol symbol, int hits) {
            this.Symbol = symbol;
            this.Hits = hits;
        }
    }
    #endregion

    /// <summary>
    /// ComVisible exposes the enum to COM; classic is pinned to 0, so modern takes the value 1.
    /// </summary>
    [ComVisible(true)]
    public enum ViewerMode { classic = 0, modern };

    #region DPNIMenuItem
    // класс элемента меню дополнительной панели ввода
    internal class DPNIMenuItem : MenuItem {
        /// <summary>
        /// Serves as both the measured height and the row pitch in drawing (ItemHeight * e.Index),
        /// so the item at index 3 is painted from y = 72.
        /// </summary>
        const Int32 ItemHeight = 24;
        public Symbol Symbol { get; set; }
        public ImageList ImageList { get; set; }
        /// <summary>
        /// A value of -1 means no image: OnDrawItem skips the icon, and OnClick passes -1 on to the
        /// button.
        /// </summary>
        private Int32 imageIndex = -1;
        public Int32 ImageIndex {
            get { return this.imageIndex; }
            set { this.imageIndex = value; }
        }
        public DPNIButton Button { get; set; }
        Font font;

        // конструктор
        public DPNIMenuItem(DPNIButton button, Symbol symbol, Font font) {
            // OwnerDraw makes Windows Forms raise OnMeasureItem and OnDrawItem, so this class
            // sizes and paints the item itself.
            this.OwnerDraw = true;
            this.Button = button;
            this.Symbol = symbol;
            this.Text = symbol.Name;
            this.font = font;
        }

        // событие возникает при измерении размеров пункта меню
        protected override void OnMeasureItem(MeasureItemEventArgs e) {
            base.OnMeasureItem(e);
            e.ItemHeight = ItemHeight;
            // The text width plus 30 pixels matches the x = 30 offset where OnDrawItem draws the
            // text, which leaves the left strip free for the icon.
            e.ItemWidth = (Int32)e.Graphics.MeasureString(Text, font).Width + 30;
        }

        // событие возникает для обработки нажатия кнопки меню
        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            if (Button != null) {
                // Assigning Button.Symbol first already updates the tooltip and the viewer's
                // current symbol, so ItemClick runs with the button fully updated.
                Button.Symbol = this.Symbol;
                Button.ImageList = ImageList;
                Button.ImageIndex = imageIndex;
                Button.Viewer.ItemClick();
            }
        }

        // событие возникает для обработки перерисовки пункта меню
        protected override void OnDrawItem(DrawItemEventArgs e) {
            base.OnDrawItem(e);

            if ((e.State & DrawItemState.Selected) != 0) {
                // The highlight fill uses a fixed width of 500 pixels rather than the item bounds.
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), 0, ItemHeight * e.Index, 500, ItemHeight);
            } else {
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.Menu), 0, ItemHeight * e.Index, 500, ItemHeight);
                // An unselected row gets a 28-pixel Control-coloured strip behind the icon, the
                // same width as a DPNIButton.
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), 0, ItemHeight * e.Index, 28, ItemHeight);
            }

            if (ImageList != null && imageIndex != -1) {
                // Draws the icon 4 pixels from the left and 2 pixels below the row top.
                ImageList.Draw(e.Graphics, 4, ItemHeight * e.Index + 2, imageIndex);
            }

            Color color;
            if ((e.State & DrawItemState.Selected) != 0) color = SystemColors.HighlightText;
            else color = SystemColors.ControlText;

            // Draws the text 5 pixels below the row top, just right of the icon strip.
            e.Graphics.DrawString(Text, font, new SolidBrush(color), 30, ItemHeight * e.Index + 5);
        }
    }
    #endregion

    #region DPNIButton

    // класс кнопки дополнительной панели ввода
    internal class DPNIButton : Button {
        SymViewer viewer;
        public SymViewer Viewer { get { return viewer; } }
        Symbol symbol;

        // конструктор
        public DPNIButton(SymViewer viewer) {
            this.viewer = viewer;
            this.FlatStyle = FlatStyle.Standard;
            this.BackColor = SystemColors.Control;
            this.Width = 28;
            this.Height = 28;
        }

        // событие возникает при нажатии кнопки
        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            // A button with no symbol ignores clicks, so the viewer is not called until a symbol
            // has been assigned, either directly or through a menu item.
            if (symbol != null) {
                viewer.currentSymbol = symbol;
                viewer.ItemClick();
            }
        }

        // свойство позволяет установить текущий символ для кнопки
        public Symbol Symbol {
            get { return symbol; }
            set {
                this.symbol = value;
                // Assigning null clears the field but leaves the tooltip and the viewer's current
                // symbol as they were.
                if (symbol != null && viewer != null) {
                    viewer.toolTip.SetToolTip(this, symbol.Name);
                    viewer.currentSymbol = symbol;
                }
            }
        }
    }
    #endregion

    // описания интерфейсов
    [Guid("3076110A-384D-49EC-96C0-FD7FCF421B62"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISymView {

        /// <summary>
        /// The parent is passed as an int together with pixel bounds and a popup flag; the second
        /// overload adds the viewer mode and whether the user may change it.
        /// </summary>
        int ShowViewer(
            int Parent,
            int Left,
            int Top,
            int Width,
            int Height,
            bool AsPopUp);

        int ShowViewer(
            int Parent,
            int Left,
            int Top,
            int Width,
            int Height,
            bool AsPopUp,
            ViewerMode mode,
            bool userCanChangeMode);

        void SetViewerBounds(
            int Left,
            int Top,
            int Width,
            int Height);

        bool Visible { get; set; }

        bool Load(string Params);

        bool LoadDB(
            string SymDB,
            string CultureID,
            string DatabaseID);

        ISymbol CurrentSymbol { get; }

        string Model { get; set; }

        string CurrentLayer { get; set; }

        event DenSymbolSelectDelegate DenSymbolSelect;

        void SetParam(string Key, string Value);

        string GetParam(string Key);

        string HSFile { get; set; }

        void RefreshHS();

        bool GetSymbol(string SymID);
    }

    /// <summary>
    /// As an IDispatch-only interface, these events reach COM clients through Invoke, using the
    /// fixed DispIds 1 to 3.
    /// </summary>
    [Guid("082BCE33-48CF-429E-9D29-04FE7A083330"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDenSymViewerEvents {
        [DispId(1)]
        void DenSymbolSelect();
        [DispId(2)]
        void CloseViewer();
        [DispId(3)]
        void HSChange();
    }

    /// <summary>
    /// Gives COM clients a read-only view of a symbol, plus a per-layer permission check.
    /// </summary>
    [Guid("3BDAA091-2874-43CD-A836-816D76B0CD88"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISymbol {
        string ID { get; }
        string Class { get; }
        int Tag { get; }
        string Name { get; }
        bool AllowLayer(string LayerID);
        string GraphicData { get; }
        bool SetToCurrentLayer { get; }
        bool IsHeatingSurface { get; }
    }

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of the COM type library;
    /// DenSymbolSelectDelegate is the type of the ISymView.DenSymbolSelect event.
    /// </summary>
    [ComVisible(false)]
    public delegate void DenSymbolSelectDelegate();
    [ComVisible(false)]
    public delegate void CloseViewerDelegate();
    [ComVisible(false)]
    public delegate void HSChangeDelegate();
}
