// Stand-in for Infragistics.Win (not served): the appearance objects and enums the symbol picker (024) sets.
using System.Drawing;

namespace Infragistics.Win
{
    public enum BackHatchStyle
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    public enum UIElementButtonStyle
    {
        Default,
        Flat,
        Button3D
    }

    /// <summary>Font settings of an appearance, kept as strings as the designer writes them.</summary>
    public class FontData
    {
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public string BoldAsString { get; set; }
        public string ItalicAsString { get; set; }
        public string StrikeoutAsString { get; set; }
        public string UnderlineAsString { get; set; }
    }

    /// <summary>Colours, font and image of an element.</summary>
    public class Appearance
    {
        private readonly FontData fontData = new FontData();

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public BackHatchStyle BackHatchStyle { get; set; }
        public Color ForeColor { get; set; }
        public FontData FontData { get { return fontData; } }
        /// <summary>An <see cref="System.Drawing.Image"/> or an index into the owner's image list.</summary>
        public object Image { get; set; }
        public string ForceApplyResources { get; set; }
    }
}
