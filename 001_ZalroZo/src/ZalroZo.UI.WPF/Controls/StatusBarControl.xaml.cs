using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using Talrovel.Services.UserInterface;

namespace ZalroZo.UI.WPF.Controls
{
  /// <summary>
  /// The status bar control.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class StatusBarControl
  {
    #region Properties

    #region StatusBarViewModel

    /// <summary>
    /// Gets or sets the <see cref="IStatusBar" /> instance which provides data for this control.
    /// </summary>
    /// <value>The status bar view model.</value>
    public IStatusBar StatusBarViewModel
    {
      // The view model lives in DataContext. Assigning DataContext directly skips the
      // PropertyChanged subscription made here.
      get { return (IStatusBar)base.DataContext; }
      set
      {
        // This is a reference comparison, so setting the same instance again never subscribes
        // twice.
        if (value == this.StatusBarViewModel)
          return;

        if (this.StatusBarViewModel != null)
          this.StatusBarViewModel.PropertyChanged -= new PropertyChangedEventHandler(value_PropertyChanged);

        base.DataContext = value;

        if (value != null)
          this.StatusBarViewModel.PropertyChanged += new PropertyChangedEventHandler(value_PropertyChanged);
      }
    }

    #endregion

    #endregion

    #region Event Handlers

    /// <summary>
    /// Handles the PropertyChanged event of the IStatusBar view model.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
    private void value_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      IStatusBar statusBar = this.StatusBarViewModel;

      if (statusBar == null)
        return;

      if (e.PropertyName == "StatusText")
      {
        this._TextBlock.Content = statusBar.StatusText;

        // Lets the dispatcher render the new message
        base.Dispatcher.Invoke(DispatcherPriority.Render, new Action(() => { }));
      }
      else if (e.PropertyName == "ProgressMax" || e.PropertyName == "ProgressValue")
      {
        this.ProgressBar.Maximum = statusBar.ProgressMax;
        this.ProgressBar.Value = statusBar.ProgressValue;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="StatusBarControl" /> class.
    /// </summary>
    public StatusBarControl()
    {
      InitializeComponent();

      // Maximum and Value are re-read from the view model whenever either changes on the bar. With
      // no view model both drop to 0, Value first so it is never outside the range.
      EventHandler hProgressChanged = delegate
      {
        IStatusBar statusBar = (IStatusBar)base.DataContext;

        if (statusBar == null)
        {
          this.ProgressBar.Value = 0;
          this.ProgressBar.Maximum = 0;

          return;
        }

        this.ProgressBar.Maximum = statusBar.ProgressMax;
        this.ProgressBar.Value = statusBar.ProgressValue;
      };

      #region Maximum

      var dpdMaximum = DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.ProgressBar.MaximumProperty, typeof(System.Windows.Controls.ProgressBar));

      dpdMaximum.AddValueChanged(this.ProgressBar, hProgressChanged);

      #endregion

      #region Value

      var dpdValue = DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.ProgressBar.ValueProperty, typeof(System.Windows.Controls.ProgressBar));

      dpdValue.AddValueChanged(this.ProgressBar, hProgressChanged);

      #endregion
    }

    #endregion
  }
}
