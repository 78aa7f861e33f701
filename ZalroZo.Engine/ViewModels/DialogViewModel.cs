using System;
using System.ComponentModel;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;
using ZalroZo.Engine.ResolvedDialogs;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel eines Dialogs: sein Titel, sein OK-Befehl und sein Ergebnis.
    /// </summary>
    public class DialogViewModel : ViewModelBase, IDataErrorInfo
    {
        private string _displayName;
        private bool? _dialogResult;

        public DialogViewModel()
        {
            OKCommand = new DelegateCommand<object>(parameter => ExecuteOk(), parameter => CanOk());
        }

        /// <summary>
        /// Die Zeichnung, mit der der Dialog arbeitet.
        /// </summary>
        public object DrawingContext { get; set; }

        /// <summary>
        /// Der Titel des Dialogs.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Das Ergebnis des Dialogs: <c>true</c> nach OK, <c>null</c>, solange er offen ist.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                OnPropertyChanged();
                DialogResultChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wird ausgelöst, wenn das Ergebnis des Dialogs gesetzt wurde (der Dialog schließt sich dann).
        /// </summary>
        public event EventHandler DialogResultChanged;

        /// <summary>
        /// Übernimmt die Eingaben und schließt den Dialog mit positivem Ergebnis.
        /// </summary>
        public ICommand OKCommand { get; private set; }

        /// <summary>
        /// Übernimmt die Eingaben des Dialogs.
        /// </summary>
        protected virtual void Ok()
        {
            OkButtonClick();
        }

        /// <summary>
        /// Gibt an, ob die Eingaben übernommen werden können.
        /// </summary>
        protected virtual bool CanOk()
        {
            return OkButtonCanExecute();
        }

        /// <summary>
        /// Übernimmt die Eingaben des Dialogs (der Name der Plugin-Dialoge für <see cref="Ok"/>).
        /// </summary>
        protected virtual void OkButtonClick()
        {
        }

        /// <summary>
        /// Gibt an, ob die Eingaben übernommen werden können (der Name der Plugin-Dialoge für <see cref="CanOk"/>).
        /// </summary>
        protected virtual bool OkButtonCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Gibt an, ob die Übernahme der Eingaben abgebrochen wurde: der Dialog bleibt dann offen.
        /// </summary>
        protected bool IsOkCanceled { get; set; }

        private void ExecuteOk()
        {
            IsOkCanceled = false;
            Ok();
            if (!IsOkCanceled)
            {
                DialogResult = true;
            }
        }

        private XDataModel _xDataModel;

        /// <summary>
        /// Die erweiterten Daten, die der Dialog für die Objekte sammelt, die er in die Zeichnung einfügt.
        /// </summary>
        public XDataModel XDataModel
        {
            get { return _xDataModel ?? (_xDataModel = new XDataModel()); }
        }

        /// <summary>
        /// Gibt an, ob der Benutzer seit dem Öffnen des Dialogs eine Eingabe geändert hat.
        /// </summary>
        public bool IsChanged { get; protected set; }

        /// <summary>
        /// Meldet die Änderung einer Eigenschaft; der Dialog gilt danach als geändert.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            IsChanged = true;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Der Fehler der Eingabe in der Eigenschaft, <c>null</c>, wenn sie gültig ist.
        /// </summary>
        public virtual string this[string columnName]
        {
            get { return null; }
        }

        /// <summary>
        /// Der Fehler des Dialogs, <c>null</c>, wenn seine Eingaben gültig sind.
        /// </summary>
        public virtual string Error
        {
            get { return null; }
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Zeigt den Dialog modal über den Dialogdienst der Anwendung; ohne Dialogdienst <c>null</c>.
        /// </summary>
        public bool? ShowDialog()
        {
            IDataTemplateDialog dialogViewer = ApplicationCore.Current == null ? null : ApplicationCore.Current.ApplicationController.FirstOrDefault<IDataTemplateDialog>();
            return dialogViewer == null ? null : dialogViewer.ShowDialog(this);
        }

        #endregion
    }
}
