using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.Repositories
{
    /// <summary>
    /// Die Textstile der aktiven Zeichnung einer CAD-Anwendung.
    /// </summary>
    public abstract class TextStyleRepository : CadRepository
    {
        public abstract void AddOrUpdate(CadTextStyle newTextStyle);

        public abstract CadTextStyle TryGetTextStyle(string styleID);

        public abstract void ActivateTextStyle(string styleID);
    }
}
