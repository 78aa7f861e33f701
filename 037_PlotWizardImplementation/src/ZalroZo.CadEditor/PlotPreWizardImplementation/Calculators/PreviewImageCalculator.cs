/*
 * Renders two rectangles, RectAvailable and RectNeeded, into a GDI+ bitmap and hands the result to
 * WPF as a BitmapSource. GetPreviewImage sizes the bitmap to reach the farthest right and bottom
 * edge of either rectangle and stores a Graphics for it in _canvas. The private draw helpers paint
 * through that shared field, so they depend on GetPreviewImage having set it first. The finished
 * bitmap then passes through a native GDI handle, which is checked with GetObject, converted for
 * WPF and deleted.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;

namespace ZalroZo.CadEditor.PlotWizard.Calculators
{
    public class PreviewImageCalculator
    {
        /// <summary>
        /// Graphics bound to the bitmap of the current GetPreviewImage call; every draw helper
        /// paints through it.
        /// </summary>
        private Graphics _canvas;
        /// <summary>
        /// Pixel size of the bitmap, recomputed at the start of each GetPreviewImage call.
        /// </summary>
        private int _bitmapHeight;
        private int _bitmapWidth;

        /// <summary>
        /// GetObject fills a BITMAP with the description of a GDI handle and returns the number of
        /// bytes written, or 0 on failure; DeleteObject frees a GDI handle.
        /// </summary>
        [DllImport("gdi32")]
        private static extern int GetObject(IntPtr o, int c, ref BITMAP pBitMap);
        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        public bool AllowSplitting { private get; set; }
        public int CountHeight { private get; set; }
        public int CountWidth { private get; set; }
        public double MaxHeight { private get; set; }
        public double MaxWidth { private get; set; }
        /// <summary>
        /// Both rectangles are drawn at their own coordinates, so they are in bitmap pixels with
        /// the origin at the bitmap's top-left corner.
        /// </summary>
        public Rect RectAvailable { private get; set; }
        public Rect RectNeeded { private get; set; }

        public BitmapSource GetPreviewImage()
        {
            // Rounds the farther right edge up and adds one pixel so that an outline drawn at x =
            // Right still falls inside; e.g. Right values 100.2 and 150.5 give Ceiling(150.5) + 1
            // = 152.
            _bitmapWidth = (int)Math.Ceiling(Math.Max(RectAvailable.Right, RectNeeded.Right)) + 1;
            _bitmapHeight = (int)Math.Ceiling(Math.Max(RectAvailable.Bottom, RectNeeded.Bottom)) + 1;
            var drawingBitmap = new Bitmap(_bitmapWidth, _bitmapHeight);
            var rectAvailable = new RectangleF((float)RectAvailable.X, (float)RectAvailable.Y, (float)RectAvailable.Width, (float)RectAvailable.Height);
            var rectNeeded = new RectangleF((float)RectNeeded.X, (float)RectNeeded.Y, (float)RectNeeded.Width, (float)RectNeeded.Height);

            try
            {
                _canvas = Graphics.FromImage(drawingBitmap);

                _canvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                _canvas.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                // Order matters: the available area is filled gray first, the needed area is then
                // painted white over it, and the available outline is drawn in DimGray last so it
                // stays visible where the needed area covers it.
                DrawRectangleFilled(rectAvailable, Color.Gray);
                DrawRectanglePoster(rectNeeded, Color.White, true);
                DrawRectanglePoster(rectAvailable, Color.DimGray, false);

                // GetHbitmap creates a separate GDI bitmap from the GDI+ one; the caller has to
                // free it with DeleteObject, which happens once the WPF image has been created.
                IntPtr hBmp = drawingBitmap.GetHbitmap();
                BITMAP bmp = new BITMAP();

                // A result of zero or less means the handle could not be described, and null is
                // returned instead of an image.
                if (GetObject(hBmp, Marshal.SizeOf(bmp), ref bmp) <= 0)
                {
                    return null;
                }

                // Int32Rect.Empty converts the whole bitmap rather than a sub-rectangle of it.
                BitmapSource returnValue = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBmp, IntPtr.Zero, Int32Rect.Empty, null);
                DeleteObject(hBmp);

                return returnValue;
            }
            finally
            {
                // The GDI+ bitmap is disposed on every exit, whether an image, null or an
                // exception leaves the method.
                drawingBitmap.Dispose();
            }
        }

        /// <summary>
        /// Outlines the rectangle in the given color; when filled is set, the inside is painted
        /// white first, whatever the color.
        /// </summary>
        private void DrawRectanglePoster(System.Drawing.RectangleF rectAvailable, Color color, bool filled)
        {
            Pen pen = new Pen(color);

            if (filled)
            {
                _canvas.FillRectangle(Brushes.White, rectAvailable);
            }
            _canvas.DrawRectangle(pen, rectAvailable.X, rectAvailable.Y, rectAvailable.Width, rectAvailable.Height);
            pen.Dispose();
        }

        private void DrawRectangleAsTexture(System.Drawing.RectangleF rectNeeded, string imageName)
        {
            var textureManager = new TextureManager();
            _canvas.DrawImage(textureManager.GetTextureImage(imageName).Clone() as Image, rectNeeded);
        }

        private void DrawRectangleDotted(System.Drawing.RectangleF rectAvailable, Color color)
        {
            Pen pen = new Pen(color) { DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot, Width = 1 };
            _canvas.DrawRectangle(pen, rectAvailable.X, rectAvailable.Y, rectAvailable.Width, rectAvailable.Height);

            pen.Dispose();
        }

        /// <summary>
        /// Fills the rectangle with the given color; the outline pen is transparent, so only the
        /// fill is visible.
        /// </summary>
        private void DrawRectangleFilled(System.Drawing.RectangleF rectAvailable, Color color)
        {
            _canvas.FillRectangle(new SolidBrush(color), rectAvailable);
            _canvas.DrawRectangle(new Pen(Color.Transparent), rectAvailable.X, rectAvailable.Y, rectAvailable.Width, rectAvailable.Height);
        }

        private void MoveRectToMidPoint(ref System.Drawing.RectangleF rectToMove, RectangleF rectToMidPoint)
        {
            var xMidPointDifference = rectToMove.X + rectToMove.Width / 2d - rectToMidPoint.Width / 2d;
            var yMidPointDifference = rectToMove.Y + rectToMove.Height / 2d - rectToMidPoint.Height / 2d;

            rectToMove = new RectangleF(
                                        (float)(rectToMove.X - xMidPointDifference),
                                        (float)(rectToMove.Y - yMidPointDifference),
                                        rectToMove.Width,
                                        rectToMove.Height);
        }

        /// <summary>
        /// Managed mirror of the Win32 BITMAP structure; sequential layout keeps the field order
        /// and sizes that GetObject writes into, and Marshal.SizeOf supplies its byte size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct BITMAP
        {
            public int bmType;
            public int bmWidth;
            public int bmHeight;
            public int bmWidthBytes;
            public short bmPlanes;
            public short bmBitsPixel;
            public IntPtr bmBits;
        }
    }
}
