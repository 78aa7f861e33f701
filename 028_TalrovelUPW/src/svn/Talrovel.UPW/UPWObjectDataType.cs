namespace Talrovel.UniversalPipeWork
{
    public enum UPWObjectDataType
    {
        AutoMeasuring = 0,
        ElementData = 1,
        SectionData = 2,
    }
}
