using System;
using System.Reflection;
using System.Windows.Media;

namespace Talrovel.Util.Graphics
{
    /// <summary>
    /// Simple wrapper class. is made lazy loaded when only the reference to the Uri is set and image loading
    /// is done after the getter is called the first time. This avoids unnecessary image loading and helps 
    /// ensure that you will be able to reference even an embedded image file.
    /// 
    /// When read this ImageSource is returned.
    /// </summary>
    public class LazyLoadedImage
    {
        private string _ImageURI = null;
        private Lazy<ImageSource> _Image = null;

        private ImageSource LoadImage()
        {
            System.Windows.Media.Imaging.BitmapImage image = null;
            try
            {
                image = new System.Windows.Media.Imaging.BitmapImage();
                image.BeginInit();
                // OnLoad decodes the whole image during EndInit, so load errors surface inside
                // this try and no source stream is kept open.
                image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(_ImageURI, UriKind.Absolute);
                image.EndInit();
            }
            catch
            {
                // Any failure, including a null or relative URI, yields null. Lazy caches that
                // null like a loaded image.
                return null;
            }
            return image;
        }

        public LazyLoadedImage()
        {
            // Lazy runs LoadImage at most once. A URI set after the first read of Image has no
            // effect.
            _Image = new Lazy<ImageSource>(LoadImage);
        }

        public LazyLoadedImage(Assembly imageAssembly, string imageName)
            : this()
        {
            this.SetImageUri(imageAssembly, imageName);
        }

        public LazyLoadedImage(object objectFromAssembly, string imageName)
            : this()
        {
            this.SetImageUri(objectFromAssembly, imageName);
        }

        public void SetImageUri(Assembly imageAssembly, string imageName)
        {
            this._ImageURI = string.Format("pack://application:,,,/{0};component/{1}",
               imageAssembly.FullName,
               imageName
               );
        }

        public void SetImageUri(object objectFromAssembly, string imageName)
        {
            this.SetImageUri(objectFromAssembly.GetType().Assembly, imageName);
        }

        public void SetImageUri(string imageUri)
        {
            _ImageURI = imageUri;
        }
        
        public ImageSource Image
        {
            get { return _Image.Value; }
        }
    }
}
