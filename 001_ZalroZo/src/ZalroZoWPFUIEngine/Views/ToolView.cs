/*
 * Defines a dockable tool window view built on BaseView that can be created with or without an
 * initial ViewDockingLocation, which is passed to the base. Hiding it only clears IsViewVisible.
 */
#region Using Directives

using System.Windows;

#endregion

namespace ZalroZo.UI.WPF.Views
{
    public class ToolView : BaseView
    {
        #region Constructor

        public ToolView()
        {

        }

        public ToolView(ViewDockingLocation viewPosition)
            : base(viewPosition)
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Blendet die View im DockingManager aus.
        /// </summary>
        public void Hide()
        {
            IsViewVisible = false;
        }

        #endregion

        #region Override Events

        /// <summary>
        /// Clears visibility before BaseView's own close handling runs.
        /// </summary>
        protected override void OnViewClosed()
        {
            // ein geschlossenes Werkzeugfenster ist nicht mehr sichtbar
            Hide();
            base.OnViewClosed();
        }

        #endregion

        #region Private Members

        static ToolView()
        {
            // Makes WPF look up the default template keyed by ToolView rather than the one for the
            // base view type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolView), new
                                                                           FrameworkPropertyMetadata(
                                                                           typeof(ToolView)));
        }

        #endregion
    }
}
