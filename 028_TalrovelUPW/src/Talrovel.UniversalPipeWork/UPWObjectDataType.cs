namespace Talrovel.UniversalPipeWork
{
    public enum UPWObjectDataType
    {
        AutoMeasuring = 0,
        ElementData = 1,
        SectionData = 2,
        // Namen der älteren Fassung, die der CPW Konverter (011) verwendet
        VOID = 0x0000,
        STRING = 0x0002,
    }
}
