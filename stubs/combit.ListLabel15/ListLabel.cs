// Stand-in for combit.ListLabel15.ListLabel (combit List & Label 15 is not served by any registry).
using System;

namespace combit.ListLabel15
{
    /// <summary>
    /// The List &amp; Label component: its licence, its language and its core API.
    /// </summary>
    public class ListLabel : IDisposable
    {
        private readonly LlCore _core = new LlCore();

        public string LicensingInfo { get; set; }

        public LlLanguage Language { get; set; }

        public LlCore Core
        {
            get { return _core; }
        }

        public void Dispose()
        {
            _core.Dispose();
        }
    }
}
