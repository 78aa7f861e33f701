/*
 * Code-behind for an about dialog that hands clicked hyperlink targets to Process.Start and shows
 * the error text in a message box when that fails.
 */
#region

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

using ZalroZo.Engine.ViewModels;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    ///     Interaction logic for AboutBoxControl.xaml
    /// </summary>
    public partial class AboutBoxControl : DialogUserControl
    {
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Handled is set only after the start succeeds, so a failed launch leaves the
                // event unhandled once the message is shown.
                Process.Start(e.Uri.AbsoluteUri);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("While navigating text link : " + ex.Message);
            }
        } // Hyperlink_RequestNavigate

        public AboutBoxControl()
        {
            InitializeComponent();
        } // Constructor
    } // AboutBoxControl
} // namespace
