// Stand-in for the enumerations of combit List & Label 15 (not served by any registry): the members the callers use.
namespace combit.ListLabel15
{
    public enum LlLanguage
    {
        English
    }

    public enum LlProject
    {
        List
    }

    public enum LlPrintMode
    {
        Export
    }

    public enum LlBoxType
    {
        NormalWait
    }

    public enum LlPrintOptionString
    {
        Export
    }

    /// <summary>
    /// The types of variables and fields (the report definitions name them as text).
    /// </summary>
    public enum LlFieldType
    {
        Text,
        RTF,
        HTML,
        Numeric,
        Numeric_Integer,
        Date,
        Boolean,
        Barcode,
        Drawing,
        Drawing_hBitmap
    }
}
