/*
 * Exposes a symbol library and its tree viewer window to a host application through COM-visible
 * classes. DenSymView owns a SymbolLib and a SymViewer form: Load turns a three-part parameter
 * string and a registry path into a library load, and ShowViewer then embeds the viewer in, or
 * places it above, a host window handle. DenSymbol is a read-only facade that forwards each query
 * to the viewer's currently selected symbol. The internal On... methods raise the COM events for
 * selection, closing and heating-surface changes.
 */
using System;
using System.Collections.Specialized;  
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Drawing;

using Talrovel.Symbols;
using Talrovel.Symbols.GUI;

using DenSym_GUI;
using Talrovel.HSI;

namespace Talrovel.Symbols.GUI
{
	#region CompBuilderCmd
	/// <summary>
	/// Snapshot-free facade: every property reads the viewer's selection at call time, so the same
	/// instance reflects whatever symbol is selected when the host asks.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("98563714-1049-4189-9E3E-332AE7C1EE82")]
	class DenSymbol : ISymbol
	{
		DenSymView symview;
		
		internal DenSymbol( DenSymView symview )
		{
			this.symview = symview;
		}
		
		#region ISymbol
		
		public string ID 
		{
			get { 
				
				// With no view or no selection, ID and Class yield null, Tag yields 0 and Name
				// yields an empty string.
				if( symview != null && symview.viewer.CurrentSymbol != null)
					return symview.viewer.CurrentSymbol.ID;
				else
					return null;
			}
		}


		public string Class 
		{
			get { 
				if( symview != null && symview.viewer.CurrentSymbol != null)
					return symview.viewer.CurrentSymbol.Class;
				else
					return null;
			}
		}

		public int Tag 
		{
			get { 
				
				if( symview != null && symview.viewer.CurrentSymbol != null)
					return symview.viewer.CurrentSymbol.Tag;
				else
					return 0;
			}
		}

		public string Name 
		{
			get { 
				
				if( symview != null && symview.viewer.CurrentSymbol != null)
					return symview.viewer.CurrentSymbol.Name;
				else
					return string.Empty;
			}
		}

		public bool AllowLayer( string LayerID )
		{
			return ( symview != null && 
					symview.viewer.CurrentSymbol != null && 
					symview.viewer.CurrentSymbol.FindLayer( LayerID ) );
		}

		
		public bool SetToCurrentLayer 
		{
			get {
				return ( symview != null && 
						 symview.viewer.CurrentSymbol != null && 
						 symview.viewer.CurrentSymbol.Flag("insert_to_current_layer") );
			}
		}

		public string GraphicData 
		{
			get { 
				
				if( symview != null && symview.viewer.CurrentSymbol != null)
				{
					// Picks the graphic that matches the view's current Model string; if none
					// matches, or nothing is selected, the result is an empty string.
					Graphic gra = symview.viewer.CurrentSymbol.Graphics.FindGraphic(symview.Model);
					
					if(gra!=null)
						return gra.GetSymbolString();
				}
				return string.Empty;
			}
		}
		
		public bool IsHeatingSurface 
		{
			get { 
				return ( symview != null && 
						 symview.viewer.CurrentSymbol != null &&
						 symview.viewer.CurrentSymbol.IsHeatingSurface );
			}
		}
		
		#endregion
	}
	#endregion

	#region DenSymView
	/// <summary>
	/// COM entry point; the host calls Load (or LoadDB) before ShowViewer so the tree has a library
	/// to build from.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1CF7ECC8-3BBF-427C-9058-6EC67FD83B52")]
	[ComSourceInterfaces(typeof(IDenSymViewerEvents))]
	public class DenSymView:ISymView
	{
		#region WinAPI
		/// <summary>
		/// Win32 indices for GetWindowLong/SetWindowLong: -8 addresses the owner window, -16 the
		/// window style; WS_CHILD is the child-window style bit.
		/// </summary>
		private const int GWL_HWNDPARENT = -8;
		private const int GWL_STYLE = -16;
		private const int WS_CHILD = 0x40000000;
		
		[DllImport("user32",  EntryPoint="SetParent") ] 
		private static extern int SetParent( int  hWndChild , int hWndNewParent ) ;

		[DllImport("user32",  EntryPoint="SetWindowLong") ] 
		private static extern int SetWindowLong( int  hwnd , int  nIndex , int  dwNewLong ) ;

		[DllImport("user32",  EntryPoint="GetWindowLong") ] 
		private static extern int GetWindowLong( int  hwnd , int  nIndex ) ;
		#endregion

		#region Properties
		public ISymbol CurrentSymbol
		{
			get { 
				return currentSymbol;
			}
		}

		public string Model
		{
			get { 
				return model; 
			}
			set { 
				// The tree is rebuilt only when the value really changes, so assigning the same
				// model repeatedly costs nothing.
				if(model!=value)
				{
					model = value;
					viewer.CreateTree();
				}
			}
		}

		public string CurrentLayer
		{
			get { 
				return currentLayer; 
			}
			set { 
				if(value!=currentLayer) 
				{
					currentLayer = value;
					viewer.CreateTree();
				}
			}
		}
		#endregion
		
		#region Delegates
		public event DenSymbolSelectDelegate DenSymbolSelect;
		
		public event CloseViewerDelegate CloseViewer;

		public event HSChangeDelegate HSChange;
		
		/// <summary>
		/// InsertMode blocks reentry: if a handler triggers another selection while the event is
		/// running, the nested call is ignored.
		/// </summary>
		internal void OnDenSymbolSelect()
		{
			if(DenSymbolSelect != null && !InsertMode)
			{
				InsertMode = true;
				DenSymbolSelect();
				InsertMode = false;
			}
		}
		
		internal void OnCloseViewer()
		{
			if(CloseViewer != null)
			{
				CloseViewer();
			}
		}
		
		internal void OnHSChange()
		{
			if(HSChange != null)
			{
				HSChange();
			}
		}

		#endregion
		
		internal SymViewer viewer;
		
		internal SymbolLib library = new SymbolLib();
		
		/// <summary>
		/// Arguments of the last ShowViewer call, kept for the viewer to read.
		/// </summary>
		internal int Parent, Left, Top, Width, Height;
		internal bool AsPopUp;
		private bool InsertMode;

		private NameValueCollection param = new NameValueCollection();
		
		private DenSymbol currentSymbol;
		
		private string model = string.Empty;
		private string currentLayer = string.Empty;
		
		private string hsfile = string.Empty;

		#region Конструктор
		public DenSymView()
		{
			currentSymbol = new DenSymbol(this);
			viewer = new SymViewer(this);
		}
		#endregion

		#region Инициализация
		/// <summary>
		/// Any load or tree-building exception is shown to the user in a message box and reported
		/// as false.
		/// </summary>
		public bool LoadDB(string SymDB, string CultureID, string DatabaseID)
		{
			try
			{
				library.Load(SymDB, CultureID);
				viewer.CreateTree();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Example: "e;a;b" splits into three parts with first part "e", giving culture EN; "d;a;b"
		/// gives DE; "e;a" is rejected with an error box.
		/// </summary>
		public bool Load(string Params)
		{
			char[] padr = {';'};
			string[] aparams = Params.Split(padr);
			
			if(aparams.Length != 3)
			{
				MessageBox.Show(MainResource.WrongStartParams,MainResource.Error,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			
			string CultureID = "DE";
			
			if(aparams[0].ToLower() == "e")
			{
				CultureID = "EN";
			}
			
			string SymbolsPath = string.Empty;
			
			RegistryKey DenKey = Registry.LocalMachine.OpenSubKey(MainResource.RegPath);
			
			if(DenKey != null)
			{
				// The registry value Path names the install folder; the library is loaded from its
				// Symbols subfolder.
				SymbolsPath = (string)DenKey.GetValue("Path","");
				DenKey.Close();
				
				string SymDB = Path.Combine(SymbolsPath,"Symbols");
				
				// The full original parameter string is handed on as the database identifier.
				return LoadDB(SymDB,CultureID,Params);
			}
			
			// A missing registry key fails silently, without a message box.
			return false;
		}
		#endregion

		#region Создание контролов
		internal void SetNormalStyle()
		{
			viewer.SetNormalStyle();
		}
		
		internal void SetClassicStyle()
		{
			viewer.SetClassicStyle();
		}
		
		/// <summary>
		/// Defaults to the modern style and lets the user's saved style choice apply.
		/// </summary>
		public int ShowViewer( int Parent, int Left, int Top, int Width, int Height, bool AsPopUp )
		{
			return  ShowViewer( Parent, Left, Top, Width, Height, AsPopUp, ViewerMode.modern, true );
		}
		
		public int ShowViewer( int Parent, int Left, int Top, int Width, int Height, bool AsPopUp, ViewerMode mode, bool userCanChangeMode )
		{
			this.Parent = Parent;
			this.Left = Left;
			this.Top = Top;
			this.Width = Width;
			this.Height = Height;
			this.AsPopUp = AsPopUp;
			
			//определение культуры
			string lang = param.Get( "LANG" );
			
			// LANG must be set through SetParam before this call; only "E" (any case) switches the
			// thread to English.
			if( lang != null && lang.ToUpper() == "E" )
			{
				Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en");
				Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
			}
			
			
			//если запуск в режиме "всплывающего окна" то включаем
			//признак дочернего окна (наш viewer будет залочен в парента)
            
			if( AsPopUp )
			{
				viewer.FormBorderStyle = FormBorderStyle.None;
				
				// WS_CHILD is added before SetParent so the borderless form behaves as a true
				// child, clipped inside and moving with the host window.
				int iStyle = GetWindowLong(viewer.Handle.ToInt32(), GWL_STYLE);
				iStyle |= WS_CHILD;
				SetWindowLong(viewer.Handle.ToInt32(), GWL_STYLE, iStyle);
				SetParent(viewer.Handle.ToInt32(), Parent);
			}
			else
			{
				viewer.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				// Setting GWL_HWNDPARENT makes the host the owner, not the parent: the tool window
				// stays top-level, floats above the host and is detached from any parent by
				// SetParent(…, 0).
				SetWindowLong(viewer.Handle.ToInt32(), GWL_HWNDPARENT, Parent);
				SetParent(viewer.Handle.ToInt32(), 0);
			}

			viewer.SetBounds(Left, Top, Width, Height);
			
			if(mode == ViewerMode.modern)
				viewer.SetNormalStyle();
			else
				viewer.SetClassicStyle();

			// When the user may change modes, the saved "style" state overrides the mode argument
			// applied just above.
			if(userCanChangeMode)
			{
				if(AppInfo.LoadState("style").ToLower()=="classic")
					viewer.SetClassicStyle();
				else
					viewer.SetNormalStyle();
			}
			else
			{
				// Emptying the style menu removes the user's way to switch styles.
				viewer.cmsStyle.Items.Clear();
			}
			
			viewer.Visible = true;
			
			// Returns the native window handle so the host can manage the window directly.
			return viewer.Handle.ToInt32();
		}

		public void SetViewerBounds( int Left, int Top, int Width, int Height )
		{
			viewer.SetBounds( Left, Top, Width, Height );
		}
        #endregion
		
		#region Свойства
		public bool Visible
		{
			get{return viewer.Visible;}
			set{viewer.Visible=value;}
		}
		#endregion

		#region Setters-Getters
		public void SetParam( string Key, string Value )
		{
			// Add appends rather than replaces: setting the same key twice makes GetParam return
			// both values joined by a comma.
			param.Add( Key, Value );
		}

		public string GetParam( string Key )
		{
			return param[ Key ];
		}

		public string HSFile
		{
			get { return hsfile; }
			set 
			{
				hsfile = value;
				viewer.SetHSFile( hsfile );
			}
		}
		
		/// <summary>
		/// Re-reads the same file, for when its contents changed on disk.
		/// </summary>
		public void RefreshHS()
		{
			viewer.SetHSFile( hsfile );
		}
		#endregion

		#region Методы
		/// <summary>
		/// Selects the symbol directly on the viewer without raising DenSymbolSelect; an unknown ID
		/// returns false and leaves the selection unchanged.
		/// </summary>
		public bool GetSymbol(string SymID)
		{
			//выбрать символ по ид
			Symbol curSym = library.GetSymbol(SymID);
			
			if(curSym != null)
			{
				viewer.currentSymbol = curSym;
				
				return true;
			}
			
			return false;
		}
		#endregion
	}
	#endregion
}
