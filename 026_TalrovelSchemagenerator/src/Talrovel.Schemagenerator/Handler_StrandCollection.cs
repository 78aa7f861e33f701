/*
 * Turns a set of strand (riser) handlers, one per cable, into a grid of schematic cells (quaders)
 * and relays edit, drop, copy and XML requests between those handlers, the parent form and a data
 * receiver. Init or XMLInit must run first: they fill the shared StrandCollectionData with one
 * Handler_Strand per cable, and every later call walks that list. buildQuaderArray then reads each
 * strand's floors and objects, lays out a central cell, ducts, branches, strand cells and object
 * cells, and derives medium, hygiene, circulation and PWH flags per floor. The finished grid is
 * sized, assembled and connected last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Talrovel.Schemagenerator.QuaderObjectTW;
using Talrovel.Schemagenerator.QuaderStrandTW;

namespace Talrovel.Schemagenerator
{
	public class Handler_StrandCollection : IDropReceiver, IReceiver_StrandData
	{
		/// <summary>
		/// Shared state for every method here: the strand handler list, the levels and the cables.
		/// Created empty in the constructor and filled by Init or XMLInit.
		/// </summary>
		private StrandCollectionData m_Data;

		/// <summary>
		/// Target for Refresh and for the collection-level data notification. Replaced by
		/// SetNonSerialized.
		/// </summary>
		private IReceiver_StrandCollectionData m_DataReceiver;

		/// <summary>
		/// Parent form that receives forwarded drops and floor commands. The same reference is
		/// handed to each strand handler this class creates.
		/// </summary>
		private IDropReceiver m_pParentForm;

		/// <summary>
		/// Module the grid is built for. It is NONE until Init or XMLInit stores the caller's
		/// value.
		/// </summary>
		private Modul m_Modul;

		/// <summary>
		/// Property data indexed by the integer value of a Modul, so each module value used must be
		/// a valid index. The same array is handed to every strand handler.
		/// </summary>
		public DlgWizard_Prop_Data_Base[] m_dataPropArray;

		#region IReceiver_StrandData Member

		/// <summary>
		/// Strand handlers call this through IReceiver_StrandData; it is passed straight on with no
		/// work of its own.
		/// </summary>
		public void Refresh()
		{
			m_DataReceiver.Refresh();
		}

		#endregion

		/// <summary>
		/// Takes the floor count from the first strand only, so it assumes every strand has the
		/// same number of floors. With no strands, or with one floor, it returns 0; with 5 floors
		/// it returns 4.
		/// </summary>
		public int MaxFloorIndex
		{
			get
			{
				if (m_Data != null)
				{
					if (m_Data.m_StrandList.Count > 0)
					{
						// The list is untyped, so each element is cast back to Handler_Strand.
						Handler_Strand handlerFirst = (Handler_Strand)m_Data.m_StrandList[0];
						if (handlerFirst.m_Data != null)
							return handlerFirst.m_Data.m_FloorList.Count - 1;
					}
				}
				return 0;
			}
		}


		/// <summary>
		/// Returns 0 both for an empty strand list and for a single strand; 4 strands give 3.
		/// </summary>
		public int MaxStrandIndex
		{
			get
			{
				if (m_Data != null)
				{
					if (m_Data.m_StrandList.Count > 0)
					{
						return m_Data.m_StrandList.Count - 1;
					}
				}
				return 0;
			}
		}


		/// <summary>
		/// Starts with an empty StrandCollectionData and module NONE; strands only appear after
		/// Init or XMLInit.
		/// </summary>
		public Handler_StrandCollection(IDropReceiver pParentForm, IReceiver_StrandCollectionData DataReceiver, DlgWizard_Prop_Data_Base[] dataPropArray)
		{

			m_pParentForm = pParentForm;
			m_DataReceiver = DataReceiver;
			m_dataPropArray = dataPropArray;
			m_Data = new StrandCollectionData();
			m_Modul = Modul.NONE;

		}


		/// <summary>
		/// Replaces both callback references and passes this collection and the new parent form
		/// down to every existing strand handler, so the whole tree reports to the new targets.
		/// </summary>
		public void SetNonSerialized(IReceiver_StrandCollectionData DataReceiver, IDropReceiver pParentForm)
		{
			m_DataReceiver = DataReceiver;
			m_pParentForm = pParentForm;

			foreach(Handler_Strand handler in m_Data.m_StrandList)
			{
				handler.SetNonSerialized(this, m_pParentForm);
			}
		}


		/// <summary>
		/// Always reports the strand grid type, whatever the state.
		/// </summary>
		public GridType GetHandlerGridType()
		{
			return GridType.Strand;
		}


		public Modul GetModul()
		{
			return m_Modul;
		}


		public StrandCollectionData StrandData
		{
			get
			{
				return m_Data;
			}
		}

		/// <summary>
		/// True only when every bit of medium is also set in MediumFlag: flag 6 with medium 2 gives
		/// 6 &amp; 2 = 2, so true; flag 4 with medium 2 gives 0, so false. A medium whose value is
		/// zero always matches.
		/// </summary>
		private bool hasMedium(int MediumFlag, Medium medium)
		{
			int nMedium = (int)medium;
			if ((MediumFlag & nMedium) == nMedium)
				return true;
			return false;
		}

		/// <summary>
		/// Same all-bits test as hasMedium, for CommonFlag values such as the ones assembled in
		/// buildQuaderArray.
		/// </summary>
		private bool hasCommonFlag(int CommonFlag, CommonFlag SearchFlag)
		{
			int nSearchFlag = (int)SearchFlag;
			if ((CommonFlag & nSearchFlag) == nSearchFlag)
				return true;
			return false;
		}


		/// <summary>
		/// The strand's own data argument is ignored; the whole collection data is forwarded
		/// instead, with true as the second argument.
		/// </summary>
		public void OnReceiveData(StrandData data)
		{
			m_DataReceiver.OnReceiveData(m_Data, true);
		}


		/// <summary>
		/// Only the insert-floor and delete-floor commands go up to the parent form, and their data
		/// values are replaced by 0. Every other command is dropped here.
		/// </summary>
		public void OnReceiveCommand(Command cmd, int nData1, int nData2)
		{
			if (cmd == Command.cmdInsert_Floor_Strand ||
				cmd == Command.cmdDelete_Floor_Strand)
				m_pParentForm.OnReceiveCommand(cmd, 0, 0);
		}


		/// <summary>
		/// The floor handler of the receiving object handles the drop first, then the parent form
		/// is told, so the form sees the state after the floor has changed.
		/// </summary>
		public void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver)
		{
			graphicObjectReceiver.m_floorHandler.OnReceiveDrop(graphicObjectSender, graphicObjectReceiver);
			m_pParentForm.OnReceiveDrop(graphicObjectSender, graphicObjectReceiver);
		}


		/// <summary>
		/// Stores levels, cables and module, then builds one strand handler per cable in cable-list
		/// order. Handlers are appended to the existing list, not swapped in.
		/// </summary>
		public void Init(Levels objLevels, Cabels objCabels, Modul modul)
		{
			m_Data.m_objLevels = objLevels;
			m_Data.m_objCabels = objCabels;
			m_Modul = modul;

			Handler_Strand handler;
			// Each handler is created with the parent form and this collection as its callbacks.
			// It is initialised with the module just stored, so m_Modul must be set before this
			// loop.
			foreach(Cable cable in objCabels.m_CableList)
			{
				handler = new Handler_Strand(m_pParentForm, this, cable,  m_dataPropArray);
				handler.Init(objLevels, m_Modul);
				m_Data.m_StrandList.Add(handler);
			}
		}
		
		
		/// <summary>
		/// Mirrors Init but reads each strand's content from the given XML node instead of starting
		/// it empty.
		/// </summary>
		public void XMLInit(XmlDocument xmlDoc, XmlNode xmlStrandModulNode, Levels objLevels, Cabels objCabels, Modul modul)
		{
			m_Data.m_objLevels = objLevels;
			m_Data.m_objCabels = objCabels;
			m_Modul = modul;

			Handler_Strand handler;
			int nStrandCount = 0;
			foreach(Cable cable in objCabels.m_CableList)
			{
				handler = new Handler_Strand(m_pParentForm, this, cable, m_dataPropArray);
				// nStrandCount is the zero-based position of the cable, so strand n reads the
				// entry belonging to index n. This matches the strand indices written by
				// XML_AddAllFloors.
				handler.XMLInit(xmlDoc, xmlStrandModulNode, objLevels, m_Modul, nStrandCount);
				m_Data.m_StrandList.Add(handler);
				nStrandCount++;
			}
		}

		/// <summary>
		/// Builds the whole schematic grid for one module. It sets up the common flags, lays out
		/// the cells through buildCentralBuilding, sets the row heights and fills the gaps, then
		/// adapts the widths, assembles the grid and closes its connections, in that order.
		/// </summary>
		public void buildQuaderArray(out Quader_Array qa, Modul modul)
		{

			int nCommonFlag = 0;
			// The property entry for the module is also passed to adaptQuaderWidth at the end, so
			// it is needed even when no flags are derived.
			DlgWizard_Prop_Data_Base dataBase = m_dataPropArray[(int)modul];
			// Flags are derived only when the module's underlying value is zero. In that case the
			// property entry must be a DlgWizard_PropTW_Data, or the cast throws.
			if(modul == 0)
			{
				DlgWizard_PropTW_Data dataTW = (DlgWizard_PropTW_Data)dataBase;

				if(dataTW.m_bUseCircTW)
				{
					nCommonFlag |= 1;
				}
				if(dataTW.m_bCircType == CircType.UseCircTWW || dataTW.m_bCircType == CircType.UseCircTWW_IL)
				{
					nCommonFlag |= 64;
				}
				if(dataTW.m_bCircType == CircType.FlatConnected)
				{
					nCommonFlag |= 16;
				}
				if((int)dataTW.m_bCircType != 0)
				{
					nCommonFlag |= 32;
				}
				// Adds exactly one access flag for the three handled access values; any other
				// value adds none. Later, with both sides in use, no access flag means the hygiene
				// and circulation results fall to NONE.
				switch(dataTW.m_Access)
				{
					case Access.accessLeft:
						nCommonFlag |= (int)CommonFlag.ACCESS_LEFT;
						break;
					case Access.accessMid:
						nCommonFlag |= (int)CommonFlag.ACCESS_MID;
						break;
					case Access.accessRight:
						nCommonFlag |= (int)CommonFlag.ACCESS_RIGHT;
						break;
				}
			}

			// Creates qa and places every strand, branch, duct and object cell; the loops below
			// only fill gaps and set heights.
			buildCentralBuilding(out qa, modul, nCommonFlag);

			//In jeder Zeile die FloorRasterCount bestimmen
			//und die Rasterbreite der bereits angelegten Floor's abhängig davon korrigieren
			//Außerdem in jeder Zelle wo kein Floor ist einen "leeren" Floor anlegen (Quader_Empty)

			//Level Floors
			Quader_Base qb;
			int y, x;
			int nFloorRasterCount;
			int nLevelIndex = 0;
			// Row y uses level index y for its raster height, so each row takes the height of the
			// level with the same index.
			for(y = 0; y < qa.Ymax; y++)
			{
				nFloorRasterCount = m_Data.m_objLevels.getFloorRasterCountFromIndex(nLevelIndex);
				for(x = 0; x < qa.Xmax; x++)
				{
					qb = qa.get(x, y);
					if(qb == null)
					{
						// Every null cell gets a Quader_Empty, so after this loop each cell in the
						// grid is non-null before the width, assemble and connection steps run.
						qb = new Quader_Empty(modul);
						qa.set(qb, x, y);
					}
					qb.SetQuaderHeight(nFloorRasterCount);
				}
				nLevelIndex++;
			}

			// Widths are adapted only after every cell exists and has its height, and assembling
			// and closing connections come after that.
			qa.adaptQuaderWidth(dataBase);
			qa.assemble();
			qa.closeConnections();
		}


		/// <summary>
		/// Nothing is copied unless the dialog returns OK. The chosen target floor, strand and
		/// floor index are then handed, with this collection, to the progress dialog.
		/// </summary>
		public void ShowCopyDialog(Handler_Floor handlerFloorSource)
		{
			DlgCopyFloor dlg = new DlgCopyFloor(m_Data, handlerFloorSource);
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				Handler_Floor handlerFloorTarget = dlg.TargetFloor;
				Handler_Strand handlerStrandTarget = dlg.TargetStrand;
				int nHandlerFloorTargetIndex = dlg.TargetFloorIndex;

				// Alle Floors auf den Zielen ersetzen, die Objekte aber nicht überschreiben
				DlgProcessBar dlgProcessBar = new DlgProcessBar(this, handlerFloorSource, 
					handlerFloorTarget, nHandlerFloorTargetIndex, handlerStrandTarget);
				dlgProcessBar.ShowDialog();
			}
		}

		public void ShowInsertDialog()
		{
		}


		/// <summary>
		/// Picks the copy scope from which targets are null. A floor and a strand copy one floor;
		/// both null copy to all floors of all strands; only the strand null copies to the given
		/// floor index on every strand; only the floor null copies to all floors of that strand.
		/// updateCopy runs once, after the last copy.
		/// </summary>
		public void copyStrandAndFloor(Handler_Floor handlerFloorSource, Handler_Floor handlerFloorTarget, int nHandlerFloorTargetIndex, Handler_Strand handlerStrandTarget)
		{
			if(handlerFloorTarget != null && handlerStrandTarget != null)
			{
				//1 Floor auf einen Floor kopieren
				handlerStrandTarget.copyToOneFloor( handlerFloorSource, nHandlerFloorTargetIndex);
				// Nach dem letzten Kopiern Account auf dem Strand updaten (der neue)
				handlerStrandTarget.updateCopy();
			}
			else if(handlerFloorTarget == null && handlerStrandTarget == null)
			{
				//alle Floors auf allen Strands kopieren
				Handler_Strand handlerStrand= null;
				// handlerStrand ends up holding the last strand visited. With an empty strand list
				// it stays null and updateCopy is skipped.
				foreach(Handler_Strand loopHandler in m_Data.m_StrandList)
				{
					loopHandler.copyToAllFloors( handlerFloorSource );
					handlerStrand = loopHandler;
				}

				// Nach dem letzten Kopiern Account auf dem Strand updaten (der neue)
				if(handlerStrand != null)
					handlerStrand.updateCopy();
			}
			else if(handlerStrandTarget == null)
			{
				// Auf alle Strands den Floor kopieren
				Handler_Strand handlerStrand= null;
				// Same floor index on every strand, and again only the last strand visited gets
				// updateCopy.
				foreach(Handler_Strand loopHandler in m_Data.m_StrandList)
				{
					loopHandler.copyToOneFloor(handlerFloorSource, nHandlerFloorTargetIndex);
					handlerStrand = loopHandler;
				}

				// Nach dem letzten Kopiern Account auf dem Strand updaten (der neue)
				if(handlerStrand != null)
					handlerStrand.updateCopy();
			}
			else
			{
				// Alle Floors vom Floor auf den Strands kopieren
				handlerStrandTarget.copyToAllFloors( handlerFloorSource );

				// Nach dem letzten Kopiern Account auf dem Strand updaten (der neue)
				handlerStrandTarget.updateCopy();
			}
		}


		/// <summary>
		/// The limits come from MaxStrandIndex and MaxFloorIndex, the latter read from the first
		/// strand. An index above either limit returns null.
		/// </summary>
		public Handler_Floor getHandlerFloorFromIndex(int nStrandIndex, int nFloorIndex)
		{
			if(nStrandIndex <= this.MaxStrandIndex && nFloorIndex <= this.MaxFloorIndex)
			{
				Handler_Strand handlerStrand= (Handler_Strand)m_Data.m_StrandList[nStrandIndex];
				Handler_Floor handlerFloor = (Handler_Floor)handlerStrand.m_Data.m_FloorList[nFloorIndex];
				return handlerFloor;
			}
			return null;
		}
		
		/// <summary>
		/// Walks every strand and every floor index up to the first strand's floor limit, and tells
		/// each object in both customer object lists to transfer its symbol data in the direction
		/// given by bUnTransfer.
		/// </summary>
		public void transferAllObjectGos(bool bUnTransfer)
		{
			int nStrandIndex, nFloorIndex;

			for(nStrandIndex = 0; nStrandIndex < m_Data.m_StrandList.Count; nStrandIndex++)
			{
				for(nFloorIndex = 0; nFloorIndex <= this.MaxFloorIndex; nFloorIndex++)
				{
					Handler_Floor handlerFloor = this.getHandlerFloorFromIndex(nStrandIndex, nFloorIndex);


					// List 0 holds the objects that the grid builder places on the right of the
					// strand, and list 1 those on the left.
					foreach(GraphicObject_Base go in handlerFloor.FloorData.m_nCustomerObjectList[0])
					{
						go.TransferSymbolData(bUnTransfer);
					}
					foreach(GraphicObject_Base go in handlerFloor.FloorData.m_nCustomerObjectList[1])
					{
						go.TransferSymbolData(bUnTransfer);
					}
				}
			}
		}

		/// <summary>
		/// Writes one "flat" element per floor, strand by strand, with zero-based strand and floor
		/// indices that restart at 0 for each strand.
		/// </summary>
		public void XML_AddAllFloors(ref XmlDocument xmlDoc, ref XmlElement floorModulNode)
		{
			int nStrandIndex = 0;
			int nFloorIndex;

			foreach(Handler_Strand handlerStrand in m_Data.m_StrandList)
			{
				nFloorIndex = 0;
				foreach(Handler_Floor handlerFloor in handlerStrand.m_Data.m_FloorList)
				{
					// The element is appended to the module node before the floor fills it in, so
					// its position follows the strand and floor order of the loops.
					XmlElement flatNode = xmlDoc.CreateElement(@"flat");
					floorModulNode.AppendChild(flatNode);
					handlerFloor.XML_AddThisFloor(ref xmlDoc, ref flatNode, nStrandIndex, nFloorIndex);

					nFloorIndex++;
				}
				nStrandIndex++;
			}
		}

		/**
		 * Aufbau des zentralgebäudes
	     * nCommonFlag: USE_HYGIENE_TW
		 *              USE_HYGIENE_TWW
		 *              ...
		 */
		private void buildCentralBuilding(out Quader_Array qa, Modul modul, int nCommonFlag)
		{

			Handler_Strand handlerStrand = null;
			// Scans from the back for the last strand that is not empty. If every strand is empty
			// the loop ends at index 0 and keeps that strand; with no strands it stays null.
			for(int i=m_Data.m_StrandList.Count-1; i>=0; i--)
			{
				handlerStrand = (Handler_Strand)m_Data.m_StrandList[i];
				if(!handlerStrand.isEmpty())
					break;
			}

			int nMaxX;
			int nMaxY;// + Strand + Decke

			// One column for the central cell; each non-empty strand then adds its two column
			// counts minus one. Strands with counts (3,2) and (2,2) give 1 + 4 + 3 = 8 columns.
			nMaxX = 1;

			// Breite von allen Floorbreiten bestimmen + die Grenzobjekte selbst
			foreach(Handler_Strand strand in m_Data.m_StrandList)
			{
				//wenn der strand leer ist, dann müssen auch dessen Grenzobjekt-Räume nicht auf der Baugruppe angezeigt werden!
				if(!strand.isEmpty())
					nMaxX += (strand.m_Data.m_nMaxCol[0] + strand.m_Data.m_nMaxCol[1]) - 1;
			}

			// Zusätzlich 1 Zeile einfügen für die Riegelhöhe
			nMaxY = m_Data.m_objLevels.m_LevelList.Count + 2;

			// The number of rows is the level count plus two, and the bottom row holds the central
			// cell, ducts and branches.
			qa	= new Quader_Array(nMaxX, nMaxY);

			
			int ROW_STRAND = nMaxY - 1;

			// The layout type is fixed to bottom here, so the top variant is never reached from
			// this method.
			CentralType centType= CentralType.centBottom;
			switch(centType)
			{
				case CentralType.centBottom:
					buildBottomCentralBuilding( ref qa, modul, ROW_STRAND, handlerStrand, nCommonFlag);
					break;

				case CentralType.centTop:
					buildTopCentralBuilding( ref qa, modul, ROW_STRAND, handlerStrand, nCommonFlag);
					break;
			}
		}

		/**
		 * nCommonFlag: USE_HYGIENE_TW
		 *              USE_HYGIENE_TWW
		 *              ...
		 */
		private void buildBottomCentralBuilding(ref Quader_Array qa, Modul modul, int YMaxIndex, Handler_Strand lastValidStrand, int nCommonFlag)
		{

			// ROW LEVEL STRAND CENTRAL
			Quader_Central central = Create_Quader_Central(modul, null, false);
			// prevQuader always holds the most recently created cell and is passed to each new
			// factory call, so creation order links the cells into one chain.
			Quader_Base prevQuader = central;
			Quader_Base lastQuader = null;
			qa.set(prevQuader, 0, YMaxIndex);

			int XOffset, y, x, xmax, xmin;

			// Column 0 is the central cell, so the first strand's ducts start at column 1.
			XOffset = 1; //erste Zelle von central belegt

			//die Strands nebeneinander aufbauen
			// der STRAND STARTET ZEILENWEISE mit y= 1, weil y = 0 die Zikulations-Barichtungsobjekte belegt (und der Riegel)
			Handler_Strand handlerStrand;
			// lastValidStrand comes from buildCentralBuilding's backward scan; processing stops
			// right after that strand.
			IEnumerator strandEnumerator = m_Data.m_StrandList.GetEnumerator();
			int nRoomTopFlag = (int)Medium.NONE;
			while(strandEnumerator.MoveNext())
			{
				handlerStrand = (Handler_Strand)strandEnumerator.Current;
				// Floor rows start at 1. In the AW module the roof strand cell is written one row
				// above the first non-empty floor.
				int nLoopY = 1;

				//Breite aller Stränge bestimmen: bereits abgeschlossener Raum muss behandelt werden
				int xOffsetLeft = handlerStrand.m_Data.m_nMaxCol[1] - 1;
				int xOffsetRight = handlerStrand.m_Data.m_nMaxCol[0] - 1;
				ArrayList branches = new ArrayList();

				// A strand whose two column counts add up to 2 or less gets no cells and does not
				// move XOffset.
				if(xOffsetLeft + xOffsetRight > 0)
				{
					int nLoopMediumFlagRightForStrand = 0, nLoopMediumFlagLeftForStrand = 0;
					
					//LEVEL Räume links bestimmen
					for(x = 0; x < xOffsetLeft; x++)
					{
						// Left ducts fill columns XOffset to XOffset+xOffsetLeft-1 of the bottom
						// row, and XOffset then moves to the branch column.
						prevQuader = Create_Quader_Duct(modul, prevQuader, false);
						qa.set(prevQuader, XOffset + x, YMaxIndex);
					}
					//die Gesamtbreite des linken Levels muss zur X-Anzahl noch dazuaddiert werden
					XOffset += xOffsetLeft;

					//LEVEL Räume rechts bestimmen
					prevQuader = Create_Quader_Branch(modul, prevQuader, false);
					// Each strand makes one branch; it receives the strand's summed ceiling flag
					// after the floor loop, and the last one created is marked last at the end.
					branches.Add(prevQuader);
					lastQuader = prevQuader;

					qa.set(prevQuader, XOffset, YMaxIndex);


					//FLAT - SINGLE QUADERS - STRAND
					bool bIsFirstStrandQuader = true;
					// bIsFirstStrandQuader stays true until the first non-empty floor, so empty
					// floors at the bottom of a strand are skipped, while every floor after that
					// is laid out even if empty. nLoopY still advances for skipped floors, keeping
					// floor and row in step.
					bool bTopSideRoomCreated = false;
					ArrayList leftRoomsStrand =new ArrayList();
					ArrayList rightRoomsStrand =new ArrayList();
					ArrayList topRoomsStrand = new ArrayList();
					// These two side flags live outside the floor loop, so each floor's strand
					// cell gets the OR of the objects on this floor and on every floor already
					// processed in this strand.
					foreach(Handler_Floor handlerFloor in handlerStrand.m_Data.m_FloorList)
					{
						bool bSpuelVentilFound = false, bSpuelVentilRight = false, bSpuelVentilLeft = false;

						// Placement also continues for empty floors once an earlier floor of this
						// strand has been laid out.
						if(!handlerFloor.FloorData.isEmpty() || !bIsFirstStrandQuader)
						{
							//RIGHT FLOOR
							x = XOffset; 
							rightRoomsStrand.Clear();
							// Right-hand objects are read from the end of list 0 backward. Each
							// one moves x one step right, so the last list entry sits next to the
							// strand column.
							xmax = handlerFloor.FloorData.m_nCustomerObjectList[0].Count-1;
							// This loop stops at index 1, so entry 0 of list 0 is never placed;
							// the left loop below goes down to 0. Only entries of class Object
							// become cells.
							for(xmin = xmax; xmin > 0; xmin--) 	
							{
								GraphicObject_Base go = (GraphicObject_Base)handlerFloor.FloorData.m_nCustomerObjectList[0][xmin];
								if(go.m_classType == ClassType.Object)
								{
									GraphicObject_Object goObject = (GraphicObject_Object)go;
									nLoopMediumFlagRightForStrand |= goObject.MediumFlag;
									x++;
									// The entry at index 1 is created with the last flag set,
									// which makes it the outermost right-hand cell.
									if(xmin == 1)
									{
										prevQuader = Create_Quader_Object(modul, prevQuader, true,  goObject, ObjectLocation.Right, goObject.MediumFlag);
									}
									else
									{
										prevQuader = Create_Quader_Object(modul, prevQuader, false, goObject, ObjectLocation.Right, goObject.MediumFlag);
									}

									// The highest-index object, the cell next to the strand,
									// carries the room text, and only when the text differs from
									// the default resource string.
									if(xmin == xmax)
									{
										if(ResString.strRoomTextRight != handlerFloor.FloorData.m_strRoomTextRight)
										{
											prevQuader.m_strDecText = handlerFloor.FloorData.m_strRoomTextRight;
										}
									}

									qa.set(prevQuader, x, nLoopY);
									rightRoomsStrand.Add(prevQuader);
								}
							}
							//1:AW 2:TW3:HZ4:NG Strang Mediumflag Rechts Bestimmen
							rightRoomsStrand.Reverse();
							// After the reverse, the list runs from the outermost cell inward.
							// nSumRight collects bits along the way: flags 1, 3, 2 give 1 (sum 1),
							// then 3 ^ 1 = 2 (sum 3), then 2 is not greater than 3 so it becomes
							// 0. The test is numeric, not bitwise.
							int nSumRight = 0;
							foreach(Quader_Object quader in rightRoomsStrand)
							{
								quader.MediumFlag = quader.LastMediumFlag;
								// A cell's original flag is kept in MediumFlag before
								// LastMediumFlag is rewritten, so later hygiene and PWH tests use
								// the unreduced value.
								if(quader.LastMediumFlag > nSumRight)
								{
									quader.LastMediumFlag ^=nSumRight;
									nSumRight = (quader.LastMediumFlag | nSumRight);
								}
								else quader.LastMediumFlag = 0;
								// Any one of these three icon types on this side marks a flush
								// unit as found, and also notes that it is on the right.
								if(quader.IconType == ImageType.TW43_SpuelEinheit ||
								   quader.IconType == ImageType.TW44_SpuelVentil  ||
								   quader.IconType == ImageType.TW45_SpuelVentilmitBegr)
								{
									bSpuelVentilFound = true;
									bSpuelVentilRight = true;
								}
							}
							//LEFT FLOOR
							x = XOffset; 
							leftRoomsStrand.Clear();
							// Left-hand objects are read the same way from list 1, but x steps
							// left from the strand column and index 0 is included.
							xmax = handlerFloor.FloorData.m_nCustomerObjectList[1].Count-1;
							for(xmin = xmax; xmin >= 0; xmin--) 
							{
								GraphicObject_Base go = (GraphicObject_Base)handlerFloor.FloorData.m_nCustomerObjectList[1][xmin];
								if(go.m_classType == ClassType.Object)
								{
									GraphicObject_Object goObject = (GraphicObject_Object)go;
									nLoopMediumFlagLeftForStrand |= goObject.MediumFlag;
									x--;
									if(xmin == 1)
									{
										prevQuader = Create_Quader_Object(modul, prevQuader, true,  goObject, ObjectLocation.Left, goObject.MediumFlag);
									}
									else
									{
										prevQuader = Create_Quader_Object(modul, prevQuader, false, goObject, ObjectLocation.Left, goObject.MediumFlag);
									}
						
									if(xmin == xmax)
									{
										if(ResString.strRoomTextLeft != handlerFloor.FloorData.m_strRoomTextLeft)
										{
											prevQuader.m_strDecText = handlerFloor.FloorData.m_strRoomTextLeft;
										}
									}

									qa.set(prevQuader, x, nLoopY);
									leftRoomsStrand.Add(prevQuader);
								}
							}
							//1:AW 2:TW3:HZ4:NG Strang Mediumflag Links Bestimmen
							leftRoomsStrand.Reverse();
							int nSumLeft = 0;
							// Same cumulative reduction as the right side, and it also records
							// whether a flush unit is on the left.
							foreach(Quader_Object quader in leftRoomsStrand)
							{
								quader.MediumFlag = quader.LastMediumFlag;
								if(quader.LastMediumFlag > nSumLeft)
								{
									quader.LastMediumFlag ^= nSumLeft;
									nSumLeft = (quader.LastMediumFlag | nSumLeft);
								}
								else quader.LastMediumFlag = 0;
								if(quader.IconType == ImageType.TW43_SpuelEinheit ||
									quader.IconType == ImageType.TW44_SpuelVentil ||
									quader.IconType == ImageType.TW45_SpuelVentilmitBegr)
								{
									bSpuelVentilFound = true;
									bSpuelVentilLeft = true;
								}

							}

							//1:AW 2:TW3:HZ4:NG Strang Mediumflag Links UND Rechts zusammenrechnen
							int nMediumFlagStrand = nLoopMediumFlagLeftForStrand | nLoopMediumFlagRightForStrand;

							// In the AW module the first laid-out floor also gets a roof strand
							// cell one row above it, carrying the cable label. Because the flag is
							// then set, the floor strand cells below it get no label.
							if(!bTopSideRoomCreated && modul == Modul.AW)
							{
								prevQuader = Create_Quader_Strand(modul, prevQuader, bIsFirstStrandQuader, true, nMediumFlagStrand, 0, 0, nLoopMediumFlagLeftForStrand, nLoopMediumFlagRightForStrand, 0);
								prevQuader.m_strDecText = handlerStrand.m_objCable.m_objCableData.m_strCableLabel;
								qa.set(prevQuader, XOffset, nLoopY-1);
								bTopSideRoomCreated = true;
								topRoomsStrand.Add(prevQuader);
							}
							// The floor's strand cell gets the cumulative side flags and the
							// object counts of both lists. bIsFirstStrandQuader is passed as the
							// last-cell argument, so only the first laid-out floor's cell is
							// marked last.
							prevQuader = Create_Quader_Strand(modul, prevQuader, bIsFirstStrandQuader, false, nMediumFlagStrand, handlerFloor.FloorData.m_nCustomerObjectList[1].Count, handlerFloor.FloorData.m_nCustomerObjectList[0].Count, nLoopMediumFlagLeftForStrand, nLoopMediumFlagRightForStrand, 0);

							// Outside the AW module, the cable label goes on the first floor
							// strand cell.
							if(!bTopSideRoomCreated)
							{
								prevQuader.m_strDecText = handlerStrand.m_objCable.m_objCableData.m_strCableLabel;
								bTopSideRoomCreated = true;
							}
							qa.set(prevQuader, XOffset, nLoopY);
							topRoomsStrand.Add(prevQuader);


							if(modul == 0) // only for TW in phase 1
							{
								//objects displayed inside canvas
								//are more important as those displayed outside

								if(hasMedium(nSumLeft, Medium.TWK)) prevQuader.m_bTWKLeft = true;
								// nSumLeft and nSumRight hold only the bits kept by the reduction
								// above, so these flags reflect this floor's sides.
								if(hasMedium(nSumRight, Medium.TWK)) prevQuader.m_bTWKRight = true;
								if(hasMedium(nSumLeft, Medium.TWW)) prevQuader.m_bTWWLeft = true;
								if(hasMedium(nSumRight, Medium.TWW)) prevQuader.m_bTWWRight = true;

								Hyg hygTW;
								// Drinking-water hygiene type: one side only gives L or R, with _S
								// when a flush unit was found. Both sides depend on the access
								// flag, and with no access flag the result is NONE.
								if(hasCommonFlag(nCommonFlag, CommonFlag.USE_HYGIENE_TW))
								{
									if(!hasMedium(nSumLeft, Medium.TWK) && 
										!hasMedium(nSumRight, Medium.TWK))
										hygTW = Hyg.NONE;
									else if(hasMedium(nSumLeft, Medium.TWK) && 
										!hasMedium(nSumRight, Medium.TWK))
									{
										//left access outside on schematics
										if(!bSpuelVentilFound)
											hygTW = Hyg.L;
										else
											hygTW = Hyg.L_S;
									}
									else if(!hasMedium(nSumLeft, Medium.TWK) && 
										hasMedium(nSumRight, Medium.TWK))
									{
										//right access outside in schematics
										if(!bSpuelVentilFound)
											hygTW = Hyg.R;
										else
											hygTW = Hyg.R_S;
									}
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_LEFT))
									{
										//left access on schematics
										if(!bSpuelVentilFound)
											hygTW = Hyg.LRL;
										else
										{
											// Left access with a flush unit only on the left gives
											// LRR_S, not LRL_S.
											if(bSpuelVentilRight)
												hygTW = Hyg.LRL_S;
											else
												hygTW = Hyg.LRR_S;
										}
									}
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_MID))
									{
										//mid access
										if(!bSpuelVentilFound)
											hygTW = Hyg.LRM;
										else
											hygTW = Hyg.LRM_S;
									}
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_RIGHT))
									{
										//right access on schematics
										if(!bSpuelVentilFound)
											hygTW = Hyg.LRR;
										else
										{
											// Mirror of the left-access case: right access with a
											// flush unit only on the right gives LRL_S.
											if(bSpuelVentilLeft)
												hygTW = Hyg.LRR_S;
											else
												hygTW = Hyg.LRL_S;
										}
									}
									else 
										hygTW = Hyg.NONE;
								}
								else hygTW = Hyg.NONE;

								// Same decision as hygTW for the TWW medium, with no flush-unit
								// variants.
								Hyg hygTWW;
								if(hasCommonFlag(nCommonFlag, CommonFlag.USE_HYGIENE_TWW))
								{
									if(!hasMedium(nSumLeft, Medium.TWW) && 
										!hasMedium(nSumRight, Medium.TWW))
										hygTWW = Hyg.NONE;
									else if(hasMedium(nSumLeft, Medium.TWW) && 
										!hasMedium(nSumRight, Medium.TWW))
										hygTWW = Hyg.L;
									else if(!hasMedium(nSumLeft, Medium.TWW) && 
										hasMedium(nSumRight, Medium.TWW))
										hygTWW = Hyg.R;
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_LEFT))
										hygTWW = Hyg.LRL;
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_MID))
										hygTWW = Hyg.LRM;
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_RIGHT))
										hygTWW = Hyg.LRR;
									else 
										hygTWW = Hyg.NONE;
								}
								else hygTWW = Hyg.NONE;
								prevQuader.HygFlagTW = hygTW;
								prevQuader.HygFlagTWW = hygTWW;

								bool bPwhFoundLeft= false;
								bool bPwhFoundRight= false;

								// leere Raumzelle mit Flags kennzeichnen, wird später bereinigt
								List<Quader_Object> rightRoomsError= new List<Quader_Object>(); 
								// rightRoomsStrand runs outermost first, so the first TWW cell
								// found here is the outermost one and is marked last PWH.
								foreach(Quader_Object quader in rightRoomsStrand)
								{
									quader.IsRightSide = true;
									quader.HygFlagTW = hygTW;
									quader.HygFlagTWW = hygTWW;
									// Inserting at the front reverses the order, so
									// rightRoomsError runs from the strand outward.
									rightRoomsError.Insert(0, quader);

									if(!bPwhFoundRight && hasMedium(quader.MediumFlag, Medium.TWW))
									{
										//letztes PWH Medium markieren
										quader.IsLastPwh = true;
										bPwhFoundRight = true;
									}

								}
								// leere Raumzelle mit Flags kennzeichnen, wird später bereinigt
								List<Quader_Object> leftRoomsError= new List<Quader_Object>(); 
								foreach(Quader_Object quader in leftRoomsStrand)
								{
									quader.IsLeftSide = true;
									quader.HygFlagTW = hygTW;
									quader.HygFlagTWW = hygTWW;
									leftRoomsError.Insert(0, quader);

									if(!bPwhFoundLeft && hasMedium(quader.MediumFlag, Medium.TWW))
									{
										//letztes PWH Medium markieren
										quader.IsLastPwh = true;
										bPwhFoundLeft = true;
									}

								}
								//erstes PWH markieren
								foreach(Quader_Object quader in rightRoomsError)
								{
									// Walking from the strand outward, the first TWW cell is the
									// first PWH. When the side has any TWW, every cell nearer the
									// strand before it is marked as before the first PWH.
									if(hasMedium(quader.MediumFlag, Medium.TWW))
									{
										quader.IsFirstPwh = true;
										break;
									}
									if(bPwhFoundRight)
										quader.IsBeforeFirstPwh = true;

								}
								foreach(Quader_Object quader in leftRoomsError)
								{
									if(hasMedium(quader.MediumFlag, Medium.TWW))
									{
										quader.IsFirstPwh = true;
										break;
									}
									if(bPwhFoundLeft)
										quader.IsBeforeFirstPwh = true;
								}
								PwhLocation pwhLocation;
								// Both sides with TWW give Both, one side gives Left or Right, and
								// neither gives None.
								if(bPwhFoundLeft && bPwhFoundRight != false)
								{
									pwhLocation = PwhLocation.Both;
								}
								else if(bPwhFoundLeft && !bPwhFoundRight)
								{
									pwhLocation = PwhLocation.Left;
								}
								else if(bPwhFoundRight && !bPwhFoundLeft)
								{
									pwhLocation = PwhLocation.Right;
								}else
									pwhLocation = PwhLocation.None;

								// The left pass uses leftRoomsStrand; both lists hold the same
								// cells, so every cell on both sides gets the same location.
								foreach(Quader_Object quader in rightRoomsError)
								{
									quader.PwhLocation = pwhLocation;
								}
								foreach(Quader_Object quader in leftRoomsStrand)
								{
									quader.PwhLocation = pwhLocation;
								}
								
							}

							bool bIsLeftAccess = false;
							bool bIsRightAccess = false;
							bool bIsCirculation = false;
							bool bIsCirculationLoop = false;
							if(modul == 0) //only for TW in phase 1
							{
								Circ circType;

								// Circulation is set only when both of these common flags are
								// present; otherwise the type stays NONE and no access flags are
								// set.
								if(	hasCommonFlag(nCommonFlag, CommonFlag.USE_CRIC) &&
									hasCommonFlag(nCommonFlag, CommonFlag.CIRCFLOOR_CONNECTED))
								{
									if(!hasMedium(nSumLeft, Medium.TWW) && 
										!hasMedium(nSumRight, Medium.TWW))
										circType = Circ.NONE;
									else if(hasMedium(nSumLeft, Medium.TWW) && 
										!hasMedium(nSumRight, Medium.TWW))
									{
										circType = Circ.L;
										bIsLeftAccess = true;
									}
									else if(!hasMedium(nSumLeft, Medium.TWW) && 
										hasMedium(nSumRight, Medium.TWW))
									{
										circType = Circ.R;
										bIsRightAccess = true;
									}
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_LEFT))
									{
										// Left access with TWW on both sides: right-hand cells
										// connect NORMAL and left-hand cells LOOP.
										circType = Circ.LRL;
										bIsRightAccess = true;
										bIsCirculationLoop = true;
									}
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_MID))
									{
										circType = Circ.M;
										bIsRightAccess = true;
										bIsLeftAccess = true;
									}
									else if(hasCommonFlag(nCommonFlag, CommonFlag.ACCESS_RIGHT))
									{
										// Right access with TWW on both sides: left-hand cells
										// connect NORMAL and right-hand cells LOOP. Middle access
										// makes both sides NORMAL.
										circType = Circ.LRR;
										bIsLeftAccess = true;
										bIsCirculation = true;
									}
									else 
										circType = Circ.NONE;
								}
								else circType = Circ.NONE;

								prevQuader.CircFlag=circType;

								// A cell whose side has neither access nor loop keeps whatever
								// connection it already had; only CircFlag is always written.
								foreach(Quader_Object quader in rightRoomsStrand)
								{
									quader.CircFlag=circType;
									if(bIsRightAccess)
									{
										quader.CircObjectConnection = CircObjectConnection.NORMAL;
									}
									else if(bIsCirculation)
									{
										quader.CircObjectConnection = CircObjectConnection.LOOP;
									}
								}
								foreach(Quader_Object quader in leftRoomsStrand)
								{
									quader.CircFlag=circType;
									if(bIsLeftAccess)
									{
										quader.CircObjectConnection = CircObjectConnection.NORMAL;
									}
									else if(bIsCirculationLoop)
									{
										quader.CircObjectConnection = CircObjectConnection.LOOP;
									}
								}
							}

							// Cleared only after a floor has actually been laid out, so the
							// first-floor handling above applies to one floor per strand.
							bIsFirstStrandQuader = false;
						}
						// Advances for every floor, skipped or not, so floor index n always lands
						// in row n+1.
						nLoopY++;
					}

					//1:AW 2:TW3:HZ4:NG Strang Mediumflag Decke für alle Räume Links und Rechts bestimmen
					int nSumStrand = 0;
					//Mediumflag Rechts Strang bestimmen
					foreach(Quader_Strand quader in topRoomsStrand)
					{
						// Same cumulative reduction as the object cells, applied bottom to top
						// over this strand's strand cells, roof cell included.
						if(quader.LastMediumFlag > nSumStrand)
						{
							quader.LastMediumFlag ^= nSumStrand;
							nSumStrand = (quader.LastMediumFlag | nSumStrand);
						}else
							quader.LastMediumFlag = 0;
					}
					//Mediumflag Decke für alle Räume Links und Rechts bestimmen
					foreach(Quader_Branch quader in branches)
					{
						// Every branch of this strand gets the strand's total ceiling flag.
						quader.LastMediumFlag = nSumStrand;
					}
					// The totals of all strands are ORed together and stored on the central cell
					// when the loop ends.
					nRoomTopFlag |= nSumStrand;

					// After the last non-empty strand, its right-hand ducts are not placed and
					// later strands are not processed, so trailing columns are left for
					// buildQuaderArray to fill with empty cells.
					if(lastValidStrand == handlerStrand)
						break;
					// Right ducts fill XOffset+1 to XOffset+xOffsetRight. The next strand then
					// starts one column past them, so (3,2) moves XOffset from the branch column
					// by 3.
					for(int x2 = 1; x2 <= xOffsetRight; x2++)
					{
						prevQuader = Create_Quader_Duct(modul, prevQuader, false);
						qa.set(prevQuader, XOffset + x2, YMaxIndex);
					}
					XOffset = XOffset + xOffsetRight + 1;
				}
			} // while

			// Written after the loop so that the central cell holds the ORed flags of every strand
			// processed.
			central.LastMediumFlag = nRoomTopFlag;

			// lastQuader is the branch of the last strand laid out; it stays null when no strand
			// produced cells.
			if(lastQuader != null)
			{
				lastQuader.setLast(true);
			}
		}

		/**
		 * nCommonFlag: USE_HYGIENE_TW
		 *              USE_HYGIENE_TWW
		 *              ...
		 */
		private void buildTopCentralBuilding(ref Quader_Array qa, Modul modul, int YMaxIndex, Handler_Strand lastValidStrand, int nCommonFlag)
		{

		}
		
		/// <summary>
		/// Chooses the module's branch type and returns null for any module outside the four
		/// handled.
		/// </summary>
		private Quader_Branch Create_Quader_Branch(Modul modul, Quader_Base prevQuader, bool bLast)
		{

			switch(modul)
			{
				case Modul.TW:
					return new Quader_Branch_TW(prevQuader, bLast);
				case Modul.AW:
					return new Quader_Branch_AW(prevQuader, bLast);
				case Modul.HZ:
					return new Quader_Branch_HZ(prevQuader, bLast);
				case Modul.NG:
					return new Quader_Branch_NG(prevQuader, bLast);
				default:
					return null;
			}

		}

		/// <summary>
		/// Same module switch for the central cell; an unhandled module gives null.
		/// </summary>
		private Quader_Central Create_Quader_Central(Modul modul, Quader_Base prevQuader, bool bLast)
		{
			
			switch(modul)
			{
				case Modul.TW:
					return new Quader_Central_TW(prevQuader, bLast);
				case Modul.AW:
					return new Quader_Central_AW(prevQuader, bLast);
				case Modul.HZ:
					return new Quader_Central_HZ(prevQuader, bLast);
				case Modul.NG:
					return new Quader_Central_NG(prevQuader, bLast);
				default:
					return null;
			}

		}

		/// <summary>
		/// Same module switch for duct cells; an unhandled module gives null.
		/// </summary>
		private Quader_Duct Create_Quader_Duct(Modul modul, Quader_Base prevQuader, bool bLast)
		{
			
			switch(modul)
			{
				case Modul.TW:
					return new Quader_Duct_TW(prevQuader, bLast);
				case Modul.AW:
					return new Quader_Duct_AW(prevQuader, bLast);
				case Modul.HZ:
					return new Quader_Duct_HZ(prevQuader, bLast);
				case Modul.NG:
					return new Quader_Duct_NG(prevQuader, bLast);
				default:
					return null;
			}
	
		}

		/// <summary>
		/// Builds an object cell for the module and links up to two pipe sections: the object's own
		/// incoming section, and the section one step further out when the incoming pipe comes from
		/// a Knot. Each is linked only when its section data reports a change.
		/// </summary>
		private Quader_Object Create_Quader_Object(Modul modul, Quader_Base prevQuader, bool bLast, GraphicObject_Object go, ObjectLocation location, int nMediumFlag)
		{
			Quader_Object quader=null;

			ImageType imageType = go.SubType;

			PipeCollection pipeCollIn = go.GetPipeCollectionIn();
			Section sectionIn, sectionOut;
			// Without an incoming pipe collection, neither section is linked.
			if(pipeCollIn != null)
			{
				sectionIn = pipeCollIn.Section;
				if(sectionIn != null)
				{
					// Unchanged section data is dropped, so SectionData1 is set only for sections
					// whose data has changed.
					if(!sectionIn.SectionData.Changed())
						sectionIn = null;
				}
				GraphicObject_Base goIn = pipeCollIn.GraphicObjectIn;
				// The outer section is only looked for when the object feeding the incoming pipe
				// is a Knot; any other source leaves it null.
				if(goIn.m_classType == ClassType.Knot)
				{
					PipeCollection pipeCollOut = goIn.GetPipeCollectionIn();//hier ist sie immer außen
					if(pipeCollOut != null)
					{
						sectionOut = pipeCollOut.Section;
						if(sectionOut != null)
						{
							// A last-knot section is never linked as the outer section, even if
							// its data has changed.
							if(sectionOut.SectionType == SectionType.SC_LASTKNOT
								|| !sectionOut.SectionData.Changed())
								sectionOut = null;
						}
					}
					else
						sectionOut = null;
				}
				else
					sectionOut = null;
			}
			else
			{
				sectionIn = null;
				sectionOut = null;
			}

			// Each module branch does the same section linking; only the cell type differs, and an
			// unhandled module gives null.
			switch(modul)
			{
				case Modul.TW:
					quader = new Quader_Object_TW_Ex(prevQuader, bLast, imageType, location, nMediumFlag);

					if(sectionIn != null)
					{
						quader.SectionData1 = sectionIn.SectionData;
					}
					
					if(sectionOut != null)
					{
						quader.SectionData2 = sectionOut.SectionData;
					}

					return quader;
				case Modul.AW:
					quader = new Quader_Object_AW(prevQuader, bLast, imageType, location, nMediumFlag);

					//SectionData koppeln

					if(sectionIn != null)
					{
						quader.SectionData1 = sectionIn.SectionData;
					}
					
					if(sectionOut != null)
					{
						quader.SectionData2 = sectionOut.SectionData;
					}

					return quader;
				case Modul.HZ:
					quader = new Quader_Object_HZ(prevQuader, bLast, imageType, location, nMediumFlag);
		
					//SectionData koppeln

					if(sectionIn != null)
					{
						quader.SectionData1 = sectionIn.SectionData;
					}
					
					if(sectionOut != null)
					{
						quader.SectionData2 = sectionOut.SectionData;
					}
		

					return quader;
				case Modul.NG:
					quader = new Quader_Object_NG(prevQuader, bLast, imageType, location, nMediumFlag);

					//SectionData koppeln

					if(sectionIn != null)
					{
						quader.SectionData1 = sectionIn.SectionData;
					}
					
					if(sectionOut != null)
					{
						quader.SectionData2 = sectionOut.SectionData;
					}

					return quader;
				default:
					return null;
			}

		}
		/// <summary>
		/// Passes every argument through to the module's strand type. The grid builder always
		/// passes 0 as nCommonFlag, and an unhandled module gives null.
		/// </summary>
		private Quader_Strand Create_Quader_Strand(Modul modul, Quader_Base prevQuader, bool bLast, bool bIsRoof, int nMediumFlag, int nMaxObjectsLeft, int nMaxObjectsRight, int nMediumFlagLeft, int nMediumFlagRight, int nCommonFlag)
		{
			
			switch(modul)
			{
				case Modul.TW:
					return new Quader_Strand_TW_Ex(prevQuader, bLast, bIsRoof, nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight, nMediumFlagLeft, nMediumFlagRight, nCommonFlag);
				case Modul.AW:
					return new Quader_Strand_AW(prevQuader, bLast, bIsRoof, nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight, nMediumFlagLeft, nMediumFlagRight,nCommonFlag);
				case Modul.HZ:
					return new Quader_Strand_HZ(prevQuader, bLast, bIsRoof, nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight, nMediumFlagLeft, nMediumFlagRight,nCommonFlag);
				case Modul.NG:
					return new Quader_Strand_NG(prevQuader, bLast, bIsRoof, nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight, nMediumFlagLeft, nMediumFlagRight,nCommonFlag);
				default:
					return null;
			}

		}

	}
}
