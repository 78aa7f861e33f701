using System;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Angaben zu einer gespeicherten Zeichnung.
    /// </summary>
    public class DrawingSavedEventArgs : EventArgs
    {
        public DrawingSavedEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
