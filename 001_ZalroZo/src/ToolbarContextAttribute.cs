/*
 * Attribute holding one toolbar context name; MainWindow reads it from plugin view types to create
 * toolbar sets and to tell which sets a created toolbar control belongs to.
 */
using System;

namespace ZalroZo.UI.WPF
{
    public class ToolbarContextAttribute : Attribute
    {
        #region Fields (1)

        private string _name;

        #endregion Fields

        #region Properties (1)

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        #endregion Properties

        #region Constructors (1)

        public ToolbarContextAttribute(string name)
        {
            Name = name;
        }

        #endregion Constructors
    }
}
