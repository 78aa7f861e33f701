using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.Beschriftung.Entities;

namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    /// <summary>
    /// Das Bearbeiten einer Beschriftung im Dialog: der Dialog wird mit der Beschriftung, ihren Einstellungen und
    /// ihrem Objekt gefüllt; nach OK übernimmt die Beschriftung die Einstellungen.
    /// </summary>
    public partial class BeschriftungsEditorViewModel
    {
        public BeschriftungsEditorViewModel(IEditBeschriftungsDialog dialogService, IntPtr windowHandle)
        {
            DialogService = dialogService;
            WindowHandle = windowHandle;
            MerkmalEditorViewModel = new SortedSelectionViewModel();
        }

        /// <summary>
        /// Der Dialog, in dem die Beschriftung bearbeitet wird.
        /// </summary>
        public IEditBeschriftungsDialog DialogService { get; private set; }

        /// <summary>
        /// Das Fenster, über dem der Dialog steht.
        /// </summary>
        public IntPtr WindowHandle { get; private set; }

        /// <summary>
        /// Der Schritt des Dialogs, mit dem er beginnt.
        /// </summary>
        public int WizardStepIndex { get; set; }

        /// <summary>
        /// Das Feld für die Fußnote, unter dem das Objekt die Vorlage seiner Beschriftung führt.
        /// </summary>
        public string FootnoteText { get; set; }

        /// <summary>
        /// Die Vorlagen, aus denen der Benutzer wählt.
        /// </summary>
        public IEnumerable<BeschriftungsVorlage> Vorlagen { get; set; } = new List<BeschriftungsVorlage>();

        /// <summary>
        /// Zeigt die Beschriftung mit ihren Einstellungen im Dialog; nach OK übernimmt sie Text, Art und Schrift der
        /// Einstellungen.
        /// </summary>
        /// <returns><c>true</c>, wenn der Benutzer den Dialog mit OK geschlossen hat.</returns>
        public bool EditInformation(BeschriftungsEntity beschriftungsEntity, BeschriftungsSetting beschriftungsSetting, IBeschriftbareEntity zuBeschriftendeEntity, BeschriftungsArt art)
        {
            ZuBeschriftendeEntity = zuBeschriftendeEntity;
            BeschriftungsSettings = beschriftungsSetting;
            BeschriftungsSettings.Art = art;
            HandlePropertyChanged();
            if (ShowDialog() != true)
            {
                return false;
            }
            beschriftungsEntity.BeschriftungsText = BeschriftungsSettings.BeschriftungsText;
            beschriftungsEntity.Art = BeschriftungsSettings.Art;
            beschriftungsEntity.KursivDarstellen = BeschriftungsSettings.ItalicOrDefault;
            beschriftungsEntity.FettDarstellen = BeschriftungsSettings.BoldOrDefault;
            beschriftungsEntity.BeschriftungsTextOrientation = BeschriftungsSettings.BeschriftungsTextOrientation;
            return true;
        }

        /// <summary>
        /// Bringt die Vorschau auf den Stand der Einstellungen.
        /// </summary>
        private void HandlePropertyChanged()
        {
            PreviewText = GetPreviewText();
            RaisePropertyChanged(nameof(PreviewText));
        }
    }
}
