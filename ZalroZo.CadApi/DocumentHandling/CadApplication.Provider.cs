using System;
using System.Collections.Generic;
using ZalroZo.CadApi.Repositories;
using ZalroZo.Engine.ViewModels;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Was ein CAD-Provider (z.B. AutoCAD) an der Anwendung überschreibt: Start und Ende, Fenster, Dialoge,
    /// Befehlszeile und das Öffnen der Zeichnungen des Studios. In der Anwendung im Speicher gibt es kein Fenster.
    /// </summary>
    public partial class CadApplication : ICadApplication
    {
        private Vault _vault;
        private DocumentRepository _documentRepository;

        /// <summary>
        /// Die Dienste des Studios für die Anwendung.
        /// </summary>
        public Vault Vault
        {
            get { return _vault ?? (_vault = new Vault(ApplicationCore.Current.Container, this)); }
        }

        /// <summary>
        /// Die offenen Zeichnungen.
        /// </summary>
        public ICollection<CadDocument> ActiveDocuments
        {
            get { return _documents; }
        }

        /// <summary>
        /// Das Dokument des Studios, dessen Zeichnung aktiv ist.
        /// </summary>
        public IDwgDocument ActiveEngineDocument { get; set; }

        public DocumentRepository DocumentRepository
        {
            get { return _documentRepository ?? (_documentRepository = new DocumentRepository { BaseApplication = this }); }
        }

        /// <summary>
        /// Erzeugt die Dialoge der Anwendung.
        /// </summary>
        public virtual StudioDialogFactory Dialogs
        {
            get { return Vault.CreateEntityFromInstance<StudioDialogFactory>(); }
        }

        public virtual string DisplayName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Gibt an, ob die Anwendung als eigenes Programm neben dem Studio läuft.
        /// </summary>
        public virtual bool IsExternalApplication
        {
            get { return false; }
        }

        /// <summary>
        /// Die Werkzeugfenster des Studios.
        /// </summary>
        public virtual ToolViewManager ToolViews
        {
            get { return ToolViewManager.GetFor(Vault); }
        }

        public virtual void Start()
        {
        }

        public virtual void Close()
        {
        }

        /// <summary>
        /// Schließt alle offenen Zeichnungen.
        /// </summary>
        public virtual void CloseAllDocuments()
        {
            _documents.Clear();
            ActiveDocument = null;
        }

        /// <summary>
        /// Gibt dem Fenster der Anwendung den Tastaturfokus.
        /// </summary>
        public virtual void Focus()
        {
        }

        public virtual IntPtr GetCadWindowHandle()
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Öffnet die Zeichnung des Dokuments in der Anwendung und macht sie aktiv.
        /// </summary>
        public virtual CadDocument OpenFile(IDwgDocument engineDocument)
        {
            CadDocument document = engineDocument.CadDocument;
            if (!_documents.Contains(document))
            {
                AddDocument(document);
            }
            ActiveDocument = document;
            ActiveEngineDocument = engineDocument;
            return document;
        }

        /// <summary>
        /// Meldet die Adapter der Anwendung an.
        /// </summary>
        public virtual void RegisterAdapters()
        {
        }

        /// <summary>
        /// Zeigt den Text in der Befehlszeile der Anwendung.
        /// </summary>
        public virtual void SetCommandLineText(string commandLineText)
        {
        }
    }
}
