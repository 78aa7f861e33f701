using System;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Filter, der die Beschriftungen in der Darstellung der Zeichnung ein- oder ausblendet; nach einer Änderung
    /// einer Beschriftung wird er aktualisiert.
    /// </summary>
    public class BeschriftungsGraphicFilter
    {
        private static readonly BeschriftungsGraphicFilter _instance = new BeschriftungsGraphicFilter();

        public static BeschriftungsGraphicFilter Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Wird ausgelöst, wenn die Darstellung der Beschriftungen neu gefiltert werden muss.
        /// </summary>
        public event EventHandler Updated;

        public void Update()
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }
    }
}
