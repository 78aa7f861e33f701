using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Talrovel.Util.Graphics
{
    public static class ImageHelper
    {
        /// <summary>
        /// Helper Methods Static Uri that points to an embedded Resource Images
        /// </summary>
        /// <param name="objectFromAssembly">object from the assembly which has embedded the image</param>
        /// <param name="imageName">Name of image in Images subfolder</param>
        /// <returns></returns>
        public static string GetImageURIString(object objectFromAssembly, string imageName)
        {
            string assemblyName = objectFromAssembly.GetType().Assembly.FullName;

            return String.Format("pack://application:,,,/{0};component/{1}",
                assemblyName,
                imageName
                );
        }
        public static string GetImageURIString(System.Reflection.Assembly assembly, string imageName)
        {
            string assemblyName = assembly.FullName;

            return String.Format("pack://application:,,,/{0};component/{1}",
                assemblyName,
                imageName
                );
        }

        /// <summary>
        /// Given an object from the assembly where the image is embedded, fetch an image
        /// </summary>
        /// <param name="sender">Object from the assembly where the sender object has its embedded ressource image</param>
        /// <param name="imageName">Name of image in "Images" subfolder</param>                
        public static Uri GetImageURI(object sender, string imageName)
        {
            return new Uri(GetImageURIString(sender, imageName), UriKind.Absolute);
        }
        public static Uri GetImageURI(Assembly assembly, string imageName)
        {
            return new Uri(GetImageURIString(assembly, imageName), UriKind.Absolute);
        }

        /// <summary>
        /// Finds the bitmap resource for an object by its name in the Images directory
        /// </summary>
        /// <param name="objectFromImageAssembly"></param>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public static System.Windows.Media.Imaging.BitmapImage CreateBitmapImageFromResource(object objectFromImageAssembly, string imageName = null)
        {
            System.Windows.Media.Imaging.BitmapImage image = null;

            // Without a name, the runtime type name is used: an object of type Foo gives
            // "Images/Foo.png".
            imageName = imageName ?? string.Format("Images/{0}.png", objectFromImageAssembly.GetType().Name);
            var imageUri = GetImageURI(objectFromImageAssembly, imageName);
            // Application.Current must exist here. Off the UI thread, creation is marshalled
            // through a blocking Invoke so the image is owned by the dispatcher thread. Load
            // errors are swallowed only on that path (the result stays null); on the UI thread
            // they propagate.
            if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            image = new System.Windows.Media.Imaging.BitmapImage(imageUri);
                        }
                        catch { }
                    }));
            }
            else
            {
                image = new System.Windows.Media.Imaging.BitmapImage(imageUri);
            }

            return image;
        }

        public static System.Drawing.Bitmap CreateBitmapFromEmbeddedResource(object objectFromImageAssembly, string imageName)
        {
            var asm = objectFromImageAssembly.GetType().Assembly;
            var typeNameSpace = objectFromImageAssembly.GetType().Namespace;
            // imageName has no extension. Namespace "A.B" and name "x" give "A.B.Images.x.png".
            // The namespace is that of the object's type, so it must match where the resource was
            // embedded.
            var resourceName = string.Format("{0}.Images.{1}.png", typeNameSpace, imageName);
            var stream = asm.GetManifestResourceStream(resourceName);
            // A missing resource gives null instead of an exception.
            if (stream == null)
                return null;
            // GDI+ needs the source stream to stay open for the Bitmap's lifetime, so the stream
            // is not disposed here.
            return new System.Drawing.Bitmap(stream);
        }

        /// <summary>
        /// Fetches a bitmap image from the calling assembly's resources
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public static System.Windows.Media.Imaging.BitmapImage CreateBitmapImageFromThisAssemblyResource(string imageName)
        {
            System.Windows.Media.Imaging.BitmapImage image = null;

            // This resolves to the assembly of the method that called this one. Calling it through
            // another helper changes which assembly is searched.
            var assembly = Assembly.GetCallingAssembly();
            var imageUri = GetImageURI(assembly, imageName);
            if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        image = new System.Windows.Media.Imaging.BitmapImage(imageUri);
                    }
                    catch { }
                }));
            }
            else
            {
                image = new System.Windows.Media.Imaging.BitmapImage(imageUri);
            }

            return image;
        }

        /// <summary>
        /// Safely creates an image from a given URIString
        /// - does not throw exceptions
        /// - looks for Null and empty strings
        /// </summary>
        /// <param name="imageURIString"></param>
        /// <returns></returns>
        public static System.Windows.Media.Imaging.BitmapImage CreateBitmapImageFromResource(string imageURIString)
        {
            // Null or empty input gives null. An invalid or relative URI throws inside the try,
            // and that is also turned into null.
            if (string.IsNullOrEmpty(imageURIString))
                return null;

            try
            {
                var imageUri = new Uri(imageURIString, UriKind.Absolute);
                return new System.Windows.Media.Imaging.BitmapImage(imageUri);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Converts an Image object to an ImageSource object than can be placed in 
        /// Controls that can display it. Such as the Image class of any XAML display tree.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static ImageSource GetImageSourceFromImage(System.Drawing.Image image)
        {
            // Copying into a new Bitmap lets any Image subclass go through GetHbitmap.
            return GetImageSourceFromBitmap(new Bitmap(image));
        }

        /// <summary>
        /// Converts from System.Drawing.Bitmap to 
        /// System.Windows.Media.ImageSource.
        /// </summary>
        /// <param name="bitmap">Input </param>
        /// <returns>Resulting ImageSource</returns>
        public static ImageSource GetImageSourceFromBitmap(Bitmap bitmap)
        {
            // GetHbitmap creates a GDI object owned by the caller. CreateBitmapSourceFromHBitmap
            // copies the pixels, so the handle can be deleted right after; without DeleteObject
            // each call would leak one GDI handle.
            IntPtr hBitmap = bitmap.GetHbitmap();

            ImageSource ret = Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            NativeMethods.DeleteObject(hBitmap);

            return ret;
        }

        public static ImageSource GetImageSourceFromBitmap(string path)
        {
            var bitmap = new Bitmap(path);
            return GetImageSourceFromBitmap(bitmap);
        }
    }
}
