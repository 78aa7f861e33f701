using System.Collections.Generic;
using System.Drawing;

namespace ZalroZo.CadEditor.PlotWizard.Calculators
{
    /// <summary>
    /// The textures the preview fills areas with, by name. The product's texture images are not in the repository:
    /// each name gets a blank placeholder, made once.
    /// </summary>
    public class TextureManager
    {
        private static readonly Dictionary<string, Image> _textures = new Dictionary<string, Image>();

        public Image GetTextureImage(string imageName)
        {
            Image texture;
            if (!_textures.TryGetValue(imageName, out texture))
            {
                texture = new Bitmap(16, 16);
                _textures.Add(imageName, texture);
            }

            return texture;
        }
    }
}
