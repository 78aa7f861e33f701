/*
 * Three message kinds with explicit values, so Error compares greater than Warning, and Warning
 * greater than Hint.
 */
namespace Talrovel.SimulationBase
{
    public enum DCSMsgType
    {
        Error = 2,
        Warning = 1,
        Hint = 0
    }
}
