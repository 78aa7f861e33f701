namespace Talrovel.Product.Merkmale
{
    /// <summary>
    /// Die Merkmale eines Ventils.
    /// </summary>
    public interface IVentil : IBauteilMerkmale
    {
    }
}
