// Stand-in for the enumerations of combit List & Label 20 (not served by any registry): the members the callers use.
namespace combit.ListLabel20
{
    public enum LlProject
    {
        List
    }

    public enum LlAutoMasterMode
    {
        AsFields
    }
}
