/*
 * Shows RTF text in a modal dialog, unless its dialog key is in a list of keys read from the user
 * repository at construction. All three ShowRtfViewerDialog overloads end in the stream form,
 * which loads the text and then shows the dialog or skips it. When the window closes with the
 * checkbox ticked, the key is added to that list and the repository is saved, so later calls with
 * the same key stay hidden.
 */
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
      InitializeComponent();
      _objectRepository = objectRepository;
      // Read once here and shared by ShowDialogIntern and the Closed handler, so keys added later
      // in this instance are seen at once.
      _doNotShowAgainDialogList = objectRepository.GetObject<List<string>>(DoNotShowAgainKey);
      Closed += RtfViewerDialog_Closed;
    }

    public void ShowRtfViewerDialog(string dialogKey, Stream rtfStream)
    {
      _dialogKey = dialogKey;
      // The text is loaded even when the dialog then turns out to be suppressed.
      LoadFromStream(rtfStream);
      ShowDialogIntern();
    }

    public void ShowRtfViewerDialog(string dialogKey, string filename)
    {
      using (Stream rtfStream = File.OpenRead(filename))
      {
        ShowRtfViewerDialog(dialogKey, rtfStream);
      }
    }

    public void ShowRtfViewerDialog(string dialogKey, string assemblyName, string filename)
    {
      using (Stream rtfStream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/" + assemblyName + ";component/" + filename)).Stream)
      {
        ShowRtfViewerDialog(dialogKey, rtfStream);
      }
    }

    /// <summary>
    /// Loads from stream.
    /// </summary>
    /// <param name="rtfStream">The RTF stream.</param>
    private void LoadFromStream(Stream rtfStream)
    {
      // Replaces the whole document content with the RTF read from the stream.
      new TextRange(RtfText.Document.ContentStart, RtfText.Document.ContentEnd).Load(rtfStream, System.Windows.DataFormats.Rtf);
    }

    private void RtfViewerDialog_Closed(object sender, EventArgs e)
    {
      // "Nicht mehr anzeigen": the key is kept in the user's repository
      if (DoNotShowAgain.IsChecked == true && !_doNotShowAgainDialogList.Contains(_dialogKey))
      {
        // The Contains check above keeps duplicates out, and nothing is saved when the box is
        // unchecked.
        _doNotShowAgainDialogList.Add(_dialogKey);
        _objectRepository.SaveRepository();
      }
    }

    private void ShowDialogIntern()
    {
      if (!_doNotShowAgainDialogList.Contains(_dialogKey))
      {
        ShowDialog();
      }
    }

    #region Members
    private readonly List<string> _doNotShowAgainDialogList;
    private const string DoNotShowAgainKey = "DoNotShowAgainDialogs";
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
      Close();
    }
    #endregion

  }
}
