namespace ZalroZo.Haustechnik.DrawingConverter
{
    /// <summary>
    /// Die Konstanten der Übernahme von Talrovel-Zeichnungen.
    /// </summary>
    public static class ConverterConstants
    {
        /// <summary>
        /// Der Schlüssel, unter dem der Import eines Talrovel-Dokuments als allgemeiner Befehl der Dokumente angeboten wird.
        /// </summary>
        public const string KeyDocImportCommandAsCommon = "DocImportCommandAsCommon";
    }
}
