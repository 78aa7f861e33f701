using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Threading;
using Talrovel.Services.Persistence;
using ZalroZo.Engine.ResolvedDialogs;
using System.Windows.Interop;

namespace ZalroZo.UI.WPF.Dialogs.StudioDialogs
{
  public partial class RtfViewerDialog : Window, IRtfViewerDialog
  {
    private readonly IUserRepository _objectRepository = null;

    public RtfViewerDialog(IUserRepository objectRepository)
    {
    }

    public void ShowRtfViewerDialog(string dialogKey, Stream rtfStream)
    { }

    public void ShowRtfViewerDialog(string dialogKey, string filename)
    { }

    public void ShowRtfViewerDialog(string dialogKey, string assemblyName, string filename)
    { }

    /// <summary>
    /// Loads from stream.
    /// </summary>
    /// <param name="rtfStream">The RTF stream.</param>
    private void LoadFromStream(Stream rtfStream)
    { }

    private void RtfViewerDialog_Closed(object sender, EventArgs e)
    { }

    private void ShowDialogIntern()
    { }

    #region Members
    private readonly List<string> _doNotShowAgainDialogList;
    private string _dialogKey = null;
    #endregion

    #region Events
    /// <summary>
    /// Handles the Click event of the Button control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void Button_Click_1(object sender, RoutedEventArgs e)
    {
    }
    #endregion

  }
}
