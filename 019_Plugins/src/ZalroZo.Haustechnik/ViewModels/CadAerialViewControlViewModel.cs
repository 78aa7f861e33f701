/*
 * Declares an empty view-model class with no members, state or behavior.
 */
using System.Drawing.Imaging;
using VectorDraw.Render;
using ZalroZo.CadApi;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.Haustechnik.ViewModels
{
    public class CadAerialViewControlViewModel
    {
    }
}
