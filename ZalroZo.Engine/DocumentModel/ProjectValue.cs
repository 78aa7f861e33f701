using System;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Der Eintrag eines Dokuments in seinem Projekt: seine Kennung dort.
    /// </summary>
    public class ProjectValue
    {
        public ProjectValue(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; private set; }
    }
}
