using System.Runtime.InteropServices;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// A rectangle of the screen in pixels, as Windows gives it (e.g. the command window of AutoCAD).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
