// Stand-in for the namespace Talrovel.Interface.Util of the Talrovel calculation program (not in this repository): the
// plot wizard's view (037) names it in a `using` and uses none of its types. This internal class only makes the
// namespace exist for the compiler.
namespace Talrovel.Interface.Util
{
    internal static class UtilNamespace
    {
    }
}
