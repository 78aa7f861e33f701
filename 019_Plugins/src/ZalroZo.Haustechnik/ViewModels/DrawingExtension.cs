namespace ZalroZo.Haustechnik.ViewModels {

    /// <summary>
    /// File formats a drawing can be exported to.
    /// </summary>
    public enum DrawingExtension {
        /// <summary>
        /// The member name, lower-cased, becomes the exported file's extension.
        /// </summary>
        Dwg = 0,
        Dxf = 1,
        Vdml = 2,
    }
}
