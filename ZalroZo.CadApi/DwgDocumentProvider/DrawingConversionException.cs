using System;

namespace ZalroZo.CadApi.DwgDocumentProvider
{
    /// <summary>
    /// Eine Zeichnung konnte nicht in das gewünschte Format umgewandelt oder gespeichert werden.
    /// </summary>
    public class DrawingConversionException : Exception
    {
        public DrawingConversionException(string targetFormat, string reason)
            : base("Die Zeichnung konnte nicht als " + targetFormat + " gespeichert werden: " + reason)
        {
            TargetFormat = targetFormat;
            Reason = reason;
        }

        public string TargetFormat { get; private set; }

        public string Reason { get; private set; }
    }
}
