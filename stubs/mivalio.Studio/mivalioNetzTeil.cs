// Stand-in for mivalio.Studio.Röhren.Enums.mivalioNetzTeil (the pipe plug-in of the mivalio product line, not in the
// repository): the network parts (trades) a label template is meant for.
namespace mivalio.Studio.Röhren.Enums
{
    /// <summary>
    /// A part of the building services network (a trade).
    /// </summary>
    public enum mivalioNetzTeil
    {
        Heizung,
        Sanitaer,
        Luft
    }
}
