// Stand-in for Prism 2's Microsoft.Practices.Composite.Regions (not served by any registry): the studio's views
// name the namespace but use none of its members.
namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>
    /// Manages the regions of a shell into which views are placed.
    /// </summary>
    public interface IRegionManager
    {
    }
}
