using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ZalroZo.UI.WPF.Properties;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using System.Collections;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.UI.WPF.Services.Docking
{
    /// <summary>
    /// Klasse welche das DockManager Control implementiert.
    /// </summary>
    public class DockManagerWrapper : IDockingManager
    {
		#region Member

		private DocumentView _activeEditorView;
        private ToolView _activeToolView;
        private bool _documentChangeInProcess;

		#endregion Member

		#region Constructor

		/// <summary>
		/// Erzeugt den Wrapper für das übergebene Dock-Manager Control.
		/// </summary>
		/// <param name="dockmanager">Dock-Manager Control.</param>
		internal DockManagerWrapper(RadDocking dockmanager)
		{
			DockingManager = dockmanager;
			// Pane activations in the docking control drive ActiveDocumentView and ActiveToolView
			// through this handler.
			DockingManager.ActivePaneChanged += _dockmanager_ActiveContentChanged;
		}

		#endregion Constructor

		#region Events

		/// <summary>
		/// Wechsel der aktiven Dokument-Ansicht.
		/// </summary>
		public event EventHandler<ViewEventArgs<DocumentView>> ActiveDocumentViewChanged;

		/// <summary>
		/// Wechsel der aktiven Tool-Ansicht.
		/// </summary>
		public event EventHandler<ViewEventArgs<ToolView>> ActiveToolViewChanged;

		#endregion Events

		#region Properties		

		/// <summary>
		/// Aktive Dokument-Ansicht.
		/// </summary>
		public DocumentView ActiveDocumentView
		{
			get { return _activeEditorView; }
			set
			{
				if (_activeEditorView != value)
				{
					if (value != null)
					{
						// When ActivateView activates the pane, the field is left for
						// _dockmanager_ActiveContentChanged to set once ActivePaneChanged reports
						// that pane. It is set here directly only when the view has no pane or its
						// pane is already active.
						if (!ActivateView(value))
							_activeEditorView = value;
					}
					else
						_activeEditorView = null;

					OnActiveEditorChanged(_activeEditorView);
				}
			}
		}

        /// <summary>
        /// Aktive Tool-Ansicht.
        /// </summary>
        public ToolView ActiveToolView
        {
            get { return _activeToolView; }
            set
            {
                if (_activeToolView != value)
                {
                    if (value != null)
                    {
                        // Same rule as ActiveDocumentView.
                        if (!ActivateView(value))
                            _activeToolView = value;
                    }
                    else
                        _activeToolView = null;

                    OnActiveViewChanged(_activeToolView);
                }
            }
        }

		/// <summary>
		/// Eingestelltes Dock-Manager Control.
		/// </summary>
		public RadDocking DockingManager { get; private set; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Gibt eine Liste mit Fenstern aufgrund einer interface an.
		/// </summary>
		/// <typeparam name="TViewType">Interface Type.</typeparam>
		/// <returns></returns>
		public IEnumerable<TViewType> GetViews<TViewType>() where TViewType : BaseView
        {
            // ToList takes a snapshot, so panes added or removed later do not change the returned
            // list.
            return (from pane in DockingManager.Panes
                    where pane.Content is TViewType
                    select pane.Content).Cast<TViewType>().ToList();
        }

        /// <summary>
        /// Lege ein bestimmtes Layouts fest.
        /// </summary>
        /// <param name="layout">SerializedData.</param>
        public void LoadLayout(string layout)
        {
            // Null or empty text resets to the default layout instead of loading.
            if (!string.IsNullOrEmpty(layout))
            {
                // Read as UTF-8, the encoding SaveLayout writes.
                using (MemoryStream memserializer = new MemoryStream(Encoding.UTF8.GetBytes(layout)))
                {
                    this.DockingManager.LoadLayout(memserializer);
                } // using

                if (this.DockingManager != null)
                    this.DeleteUnusedPanes();
            }
            else
            {
                ResetLayout();
            }
        }

        /// <summary>
        /// Setze das Layout logisch zurück.
        /// </summary>
        public void ResetLayout()
        {
            bool wordOpen = false, chatterOpen = false, projectOpen = true, dowloadExplorer = false;
            IEnumerable<RadPane> objects = null;

            // objects stays null when there are no panes, so the views at the end are created.
            if (DockingManager != null && DockingManager.Panes.Count() > 0)
            {
                // auslesen, in welchem zustand die tool-windows vorhanden sind und diese auf default setzen
                objects = DockingManager.Panes.Where(p => p is RadDocumentPane == false).ToList();

                if (objects.Count(p => p.IsFloating && p.Name == "tool_chatter") + objects.Count(p => p.IsFloating && p.Name == "tool_chatter" && p.IsHidden) > 0)
                    chatterOpen = true;

                if (objects.Count(p => p.IsFloating && p.Name == "tool_downloadexplorer") + objects.Count(p => p.IsFloating && p.Name == "tool_downloadexplorer" && p.IsHidden) > 0)
                    dowloadExplorer = true;

                // Every tool pane is pinned. A pane named tool_chatter or tool_downloadexplorer
                // sets its flag whatever its state.
                foreach (RadPane pane in objects)
                {
                    // die inhalte (fenster) werden nicht gelöscht sondern angedockt
                    pane.IsPinned = true;
                    switch (pane.Name)
                    {
                        case "tool_chatter":
                            chatterOpen = true;
                            break;
                        case "tool_downloadexplorer":
                            dowloadExplorer = true;
                            break;
                        default:
                            break;
                    }
                }

                // From here on, objects holds only the document panes, and the block at the end
                // reads this list.
                objects = DockingManager.Panes.Where(p => p is RadDocumentPane == true).ToList();
                if (objects.Count(p => p.Name == "doc_word" && p.IsHidden == false) > 0)
                    wordOpen = true;

                if (objects.Count(p => p.Content is DocumentView && p.IsHidden == false) > 0)
                    projectOpen = true;

                // alle dokumente werden ausgeblendet
                objects.ToList().ForEach(p => p.IsHidden = true);

                // die geöffneten dokumente werden wieder eingeblendet
                foreach (RadPane pane in objects)
                {
                    // All documents were just hidden. Only the project and word panes are shown
                    // again, each if its flag is set.
                    if (pane.Name == UIIDs.ProjectPaneId && projectOpen == true)
                        pane.IsHidden = false;

                    if (pane.Name == UIIDs.WordPaneId && wordOpen == true)
                        pane.IsHidden = false;
                }
            } // if

            // Views are created only when there are no panes at all or no document panes.
            // projectOpen starts true, so a project editor is always opened in that case. The
            // other views are created only if their flags were set from existing tool panes.
            if (objects == null || objects.Count() == 0)
            {
                // falls chatter an war, wird ein tool window angelegt
                if (chatterOpen == true)
                {
                    ToolView view = ServicesStore.UIServiceInstance.ResolveView<ChatterToolView>();
                    view.Hide();
                }

                // falls downloadexplorer an war, wird ein tool window angelegt
                if (dowloadExplorer == true)
                {
                    ToolView view = ServicesStore.UIServiceInstance.ResolveView<DownloadExplorerToolView>();
                    view.Hide();
                }

                // falls die projektansicht an war, wird ein editor window angelegt
                if (projectOpen == true)
                {
                    DocumentView view = ServicesStore.UIServiceInstance.ResolveView<ProjectEditorView>();
                    view.Open();
                }

                // falls word an war, wird ein editor window angelegt
                if (wordOpen == true)
                {
                    DocumentView view = ServicesStore.UIServiceInstance.ResolveView<RadChatDocumentView>();
                    view.Open();
                }
            }
        }

        /// <summary>
        /// Speichere das aktuelle Layout.
        /// </summary>
        /// <returns>SerializedData.</returns>
        public string SaveLayout()
        {
            // Panes without content are removed first so they are not written into the layout.
            DeleteUnusedPanes();

            using (MemoryStream serializerWithBackup = new MemoryStream())
            {
                // Written as UTF-8, which LoadLayout reads back.
                this.DockingManager.SaveLayout(serializerWithBackup);
                return Encoding.UTF8.GetString(serializerWithBackup.ToArray());
            }
        }

        /// <summary>
        /// Setzt alle Tool-Fenster auf AutoHide.
        /// </summary>
        public void SetAllViewToAutoHide()
        {
            // Only tool panes are unpinned; document panes keep their pinned state.
            foreach (RadPane pane in DockingManager.Panes.Where(t => t is RadDocumentPane == false))
                pane.IsPinned = false;
        }

        private void DeleteUnusedPanes()
        {
            if (DockingManager != null)
            {
                // ToList copies the matches first, because RemoveFromParent changes the Panes
                // collection being enumerated.
                foreach (RadPane item in DockingManager.Panes.Where(p => p.Content == null).ToList())
                    item.RemoveFromParent();
            } // if
        }

        /// <summary>
        /// Aktiviert das Fenster, welches die Ansicht enthält.
        /// </summary>
        /// <param name="view">Ansicht.</param>
        /// <returns>true, wenn das Fenster aktiviert wurde.</returns>
        private bool ActivateView(BaseView view)
        {
            // Returns false both when no pane holds the view and when its pane is already active.
            RadPane pane = DockingManager.Panes.FirstOrDefault(p => p.Content == view);
            if (pane != null && DockingManager.ActivePane != pane)
            {
                DockingManager.ActivePane = pane;
                return true;
            }

            return false;
        }
		
        /// <summary>
        /// view wird wieder aktiv.
        /// </summary>
        /// <param name="view">Aktive Ansicht.</param>
        internal void OnActiveEditorChanged(DocumentView view)
        {
            // While _documentChangeInProcess is set, changes are not reported.
            if (_documentChangeInProcess)
            {
                return;
            }

            if (this.ActiveDocumentViewChanged != null)
            {
                this.ActiveDocumentViewChanged(this, new ViewEventArgs<DocumentView>(view));
            }
        }

        /// <summary>
        /// view wird wieder aktiv.
        /// </summary>
        /// <param name="view">Aktive Ansicht.</param>
        internal void OnActiveViewChanged(ToolView view)
        {
            if (_documentChangeInProcess)
            {
                return;
            }

            if (this.ActiveToolViewChanged != null)
            {
                this.ActiveToolViewChanged(this, new ViewEventArgs<ToolView>(view));
            }
        }

        #endregion Methods

        #region Event-Handler

        /// <summary>
        /// Notification eines Fenster-Wechsels.
        /// </summary>
        /// <param name="sender">Parameter des Aufrufers.</param>
        /// <param name="e">Parameter der Argumente.</param>
        private void _dockmanager_ActiveContentChanged(object sender, EventArgs e)
        {
            RadPane obj = DockingManager.ActivePane;

            // No active pane clears the document view, and ActiveToolView keeps its value.
            if (obj == null)
            {
                this.ActiveDocumentView = null;
                return;
            }

            // A visible floating pane also clears the document view and returns before
            // ActiveToolView is updated.
            if (obj.IsFloating && obj.IsVisible)
            {
                this.ActiveDocumentView = null;
                return;
            }

            // Content is checked for both kinds, so a pane holding one kind sets the other
            // property to null.
            if (obj.Content != null && typeof(DocumentView).IsAssignableFrom(obj.Content.GetType()))
                this.ActiveDocumentView = (DocumentView)obj.Content;
            else
                this.ActiveDocumentView = null;

            if (obj.Content != null && typeof(ToolView).IsAssignableFrom(obj.Content.GetType()))
                this.ActiveToolView = (ToolView)obj.Content;
            else
                this.ActiveToolView = null;
        }

        #endregion Event-Handler

    }
}
