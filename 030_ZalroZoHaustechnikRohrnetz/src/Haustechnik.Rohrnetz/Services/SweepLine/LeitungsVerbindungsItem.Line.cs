using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    public partial class LeitungsVerbindungsItem
    {
        /// <summary>
        /// Ein Ende der Leitung als Ereignis der Sweep-Line.
        /// </summary>
        public LeitungsVerbindungsItem(CadLine line, Point3d position)
        {
            Line = line;
            Position = position;
        }

        /// <summary>
        /// The setter is private: the line of an event is fixed when it is constructed.
        /// </summary>
        public CadLine Line { get; private set; }
    }
}
