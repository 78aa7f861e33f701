// Stand-in for Talrovel.Interface.DPNI.DpniLine (the Talrovel calculation program is not in this repository): a line
// figure of the program's pipe data; it holds what is set on it.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// A line (a pipe) of the pipe data.
    /// </summary>
    public class DpniLine
    {
        public string Handle { get; set; }
    }
}
