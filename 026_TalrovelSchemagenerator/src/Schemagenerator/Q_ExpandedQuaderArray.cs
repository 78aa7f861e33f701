/*
 * Merges a 2D grid of Quader_Base objects, each owning a Q_RasterContainer, into one large
 * Q_Raster grid. Neighbouring containers overlap by one column horizontally and by m_nNextHeight +
 * m_nPrevHeight rows vertically, so shared border cells are merged through Q_Raster.Add. The
 * constructor runs the merge and then the trim. The trim follows Prev chains back from end objects
 * and marks as RootConnected only chains that reach a begin object or an already connected chain.
 * TransferArrayDataToCPW turns the RootConnected objects into a CPWDocument with one layer per
 * medium. TransferArrayDataToTalrovelFILE needs that document built first, because m_cpwDoc stays
 * null until then.
 */
using System;
using System.Collections;
using Talrovel.ClassicPipeWork;
using Talrovel.UniversalPipeWork;

namespace Talrovel.Schemagenerator
{
	public class Q_ExpandedQuaderArray
	{
		Quader_Array				m_qa;
		Q_Raster					[,] m_qrArray;

		/// <summary>
		/// Objects that report IsEndObject; these are the starting points of the trim.
		/// </summary>
		ArrayList					m_roEndList;
		ArrayList					m_roCompleteList;
		/// <summary>
		/// Knot objects met on kept chains; each gets cutUnusedConnections after the trim.
		/// </summary>
		ArrayList					m_roKnotList;
				
		public CPWDocument			m_cpwDoc;
		public UPWDocument			m_upwDoc;
		/// <summary>
		/// Merged grid dimensions, set by meltQuader_Array and used as the CPW document size.
		/// </summary>
		public int					m_nMaxIndexX;
		public int					m_nMaxIndexY;
		//
		// public methods
		//
		public Q_ExpandedQuaderArray( Quader_Array qa )
		{
			m_roEndList		= new ArrayList();
			m_roKnotList	= new ArrayList();			
			m_roCompleteList = new ArrayList();

			m_qa			= qa;
			meltQuader_Array();
			trimQuader_Array();

			m_cpwDoc		= null;
			m_upwDoc		= null;
		}
		public Q_Raster getQRaster( int X, int Y )
		{
			return m_qrArray[X,Y];
		}

		//
		// private methods
		//
		private void meltQuader_Array()
		{
			// Widths are taken only from row 0 and heights only from column 0, so all containers
			// in a column are assumed to share Xmax and all containers in a row to share Ymax.
			m_nMaxIndexX = 0;
			m_nMaxIndexY = 0;
			Quader_Base qBase;
			ArrayList alro;

			// calculate the maximal x and y size
			for( int i = 0; i < m_qa.Xmax; i++ )
			{
				qBase		= m_qa.get(i, 0);
				// Each container contributes Xmax-1 columns because its last column is shared with
				// the next one; the final +1 restores it. Example: three containers of Xmax 10
				// give 3*9+1 = 28.
				m_nMaxIndexX	+=	qBase.RC.Xmax - 1;
			}			
			// last one collect last row
			m_nMaxIndexX++; // plus one for last row of cells
			
			for( int j = 0; j < m_qa.Ymax; j++ )
			{
				qBase = m_qa.get(0, j);
				// Same overlap idea vertically. Example: with next+prev equal to 2, two rows of
				// Ymax 12 give 2*(12-2)+2 = 22.
				m_nMaxIndexY +=	qBase.RC.Ymax - 
								( Q_RasterContainer.m_nNextHeight +
								  Q_RasterContainer.m_nPrevHeight );
			}
			m_nMaxIndexY +=	Q_RasterContainer.m_nNextHeight +
							  Q_RasterContainer.m_nPrevHeight;
			m_qrArray	= new Q_Raster[m_nMaxIndexX, m_nMaxIndexY];

			int xPos = 0;

			int yPos;
			for( int i = 0; i < m_qa.Xmax; i++ )
			{
				yPos = 0;
				qBase = m_qa.get( i, 0 );
		
				for( int j = 0; j < m_qa.Ymax; j++ )
				{			
					qBase = m_qa.get( i, j );
					
					for( int x = 0; x < qBase.RC.Xmax; x++)
					{
						for( int y = 0; y < qBase.RC.Ymax; y++)
						{
							Q_Raster qRasterArray = m_qrArray[ x + xPos,  y + yPos ];
							Q_Raster qRasterToCopy = qBase.RC.getQRaster( x, y );

							// The first container to reach a cell stores its own Q_Raster
							// reference in the merged grid. Later overlapping containers add their
							// objects into that same instance, so the container's raster is shared
							// and changed by the merge.
							if( qRasterArray == null )
							{
								m_qrArray[ x + xPos,  y + yPos ] = qRasterToCopy;

								if( qRasterToCopy != null )
								{
									qRasterToCopy.getRasterObjList( out alro );
									foreach(Q_RasterObj_Base ro in alro )
									{
										// Every object records its merged-grid coordinates and is
										// filed into the complete and end lists.
										ro.setExpandedQuaderArrayPosition( x + xPos,  y + yPos );

										bulidTrimList(ro);
									}
								}
							} 
							else
							{
								if( qRasterToCopy != null )
								{
									qRasterToCopy.getRasterObjList( out alro );
									foreach( Q_RasterObj_Base roc in alro )
									{
										roc.setExpandedQuaderArrayPosition( x + xPos,  y + yPos );
										// Q_Raster.Add may fold an interface object into an
										// existing one of the same medium instead of appending it.
										qRasterArray.Add(roc);
										bulidTrimList(roc);
									}
								}
							}
						}
					}
					// Advances by the container height minus the overlap, matching the size
					// computed above.
					yPos +=	qBase.RC.Ymax -
							( Q_RasterContainer.m_nNextHeight +
							  Q_RasterContainer.m_nPrevHeight );
				}
				// Advances by one column less than the width, so the last column of this container
				// is the first of the next.
				xPos += qBase.RC.Xmax - 1;
			}
		}
		private void bulidTrimList( Q_RasterObj_Base ro )
		{
			m_roCompleteList.Add( ro );

			if( ro.IsEndObject() )
			{
				m_roEndList.Add( ro );
			}
		}
		/// <summary>
		/// Two passes per end object. The first walks Prev and stops at the first object that is
		/// already RootConnected or is a begin object, marking everything before that point on the
		/// way. If such a stop was found, the second walk marks the chain up to and including it
		/// and collects knots; otherwise the chain ran out, and the marks it set are cleared again.
		/// </summary>
		private void trimQuader_Array()
		{
			Q_RasterObj_Base iRo;
			Q_RasterObj_Base xRo=null;

			foreach( Q_RasterObj_Base ro in m_roEndList )
			{
				iRo = ro;
				while( iRo != null)
				{
					if( iRo.RootConnected == true || // this Ro is connected to a List already
						iRo.IsBeginObject() == true )
					{
						xRo	= iRo;
						break; // breake while
					}
					iRo.RootConnected = true;
					iRo	= iRo.Prev;			
				}

				if( xRo != null )
				{
					iRo = ro;
					while( iRo != null )
					{
						iRo.RootConnected = true; // this Ro is connected to a List
						if( iRo.IsKnot() == true )
						{
							m_roKnotList.Add( iRo );
						}

						if( iRo == xRo )
						{
							break; // breake while  all RO's from the end to a knot
						}
						iRo = iRo.Prev;
					}
					xRo = null; // vorlaufig
				}
				else
				{
					iRo = ro;
					while( iRo != null )
					{
						iRo.RootConnected = false; // the chain reaches no begin object: this Ro is connected to no List
						iRo = iRo.Prev;
					}
				}
			}
			// reintakt now all Knot have to clean the unused connection		
			foreach( Q_RasterObj_Base ro in m_roKnotList )
			{
				ro.cutUnusedConnections();
			}
		}
	
		/// <summary>
		/// Reorders the cell's live list, since getRasterObjList returns the list itself. Iterating
		/// over the copy bList allows Remove and Insert during the loop. Each matching pipe is
		/// inserted at index 0, so matches end up in reverse order: [X,A,B] becomes [B,A,X].
		/// </summary>
		private void sortPipes( Q_Raster qr )
		{
			ArrayList roList;
			qr.getRasterObjList( out roList );
			ArrayList bList = new ArrayList( roList );
			foreach( Q_RasterObj_Base ro in bList )
			{
				if( ro is Q_RasterObj_Pipe )
				{
					if( ro.Angle == Angle.LINKS || ro.Angle == 0 )
					{
						roList.Remove( ro );
						roList.Insert( 0, ro );
					}
				}
			}
		}

		public bool TransferArrayDataToCPW( Modul modul )
		{
			m_cpwDoc					= new CPWDocument();
			m_cpwDoc.XSize				= m_nMaxIndexX;
			m_cpwDoc.YSize				= m_nMaxIndexY;	

		    int moduleId;
			ArrayList mediaList = new ArrayList();
			// The module selects an id and its media. GESCHOSS comes first in every list, so
			// layer0 exists before later media add NullPunkt symbols to it. An unknown module
			// gives id 0 and no media, hence a trade with no layers.
			switch( modul )
			{
				case Modul.TW:
				{
					moduleId = 1;
					mediaList.Add( Medium.GESCHOSS );
					mediaList.Add( Medium.TWK );
					mediaList.Add( Medium.TWZ );
					mediaList.Add( Medium.TWW );
					break;
				}
				case Modul.AW:
				{
					moduleId = 2;
					mediaList.Add( Medium.GESCHOSS ); 
					mediaList.Add( Medium.AWS );
					mediaList.Add( Medium.AWR );
					mediaList.Add( Medium.AWL );
					mediaList.Add( Medium.AWM );
					mediaList.Add( Medium.AWD );
					break;
				}
				case Modul.HZ:
				{
					moduleId = 3;

					mediaList.Add( Medium.GESCHOSS ); 
					mediaList.Add( Medium.HZV );
					mediaList.Add( Medium.HZR );
					break;
				}
				case Modul.NG:
				{

					moduleId = 6;
					mediaList.Add( Medium.GESCHOSS ); 
					mediaList.Add( Medium.NGG );
					break;
				}
				default:
				{
					moduleId = 0;
					break;
				}
			}

			CPWTrade cpwTrade			= new CPWTrade( moduleId );

			CPWLayer layer0				= null;

			DlgProgressBar dlg = new DlgProgressBar();
			dlg.Show();
			// One step per cell per medium, plus one.
			dlg.InitProgressBar (m_nMaxIndexX * m_nMaxIndexY * mediaList.Count + 1);

			foreach( Medium medium in mediaList )
			{
		     	int layerID = convertMediumToCPWLayer( modul, medium );
                
				CPWLayer layer = new CPWLayer( layerID, m_nMaxIndexX, m_nMaxIndexY );
				if( medium == Medium.GESCHOSS )
				{
					layer0 = layer;
				}

				for( int x = 0; x < m_nMaxIndexX; x++ )
				{
					for( int y = 0; y < m_nMaxIndexY; y++ )
					{
						dlg.StepIt();

						Q_Raster qRaster = m_qrArray[x,y];
						if( qRaster != null )
						{
							// Puts pipes first, so the first "Rohr" in a cell gets its real
							// symbol.
							sortPipes( qRaster );

							ArrayList roArrayList;
							qRaster.getRasterObjList( out roArrayList );
						
							int countPipe = 0;
							
							int section;		
							Medium roMedium;
							string roTyp;
							double roSectionLength;
							int roSelectionAngle;
							CPWSymbol cpwSymbol;

							foreach( Q_RasterObj_Base ro in roArrayList )
							{
								// Objects left unmarked by the trim are skipped, so unconnected
								// chains do not reach the export.
								if( ro.RootConnected )
								{
									roMedium = ro.getCPWMedium();
									roTyp = ro.getCPWSymbolName();

									if( roMedium == medium )
									{
										if( roTyp != "" )
										{
											if( roTyp == "Rohr" )
											{
												countPipe++;
											}
											// Once a second "Rohr" of this medium has been counted
											// in the cell, it and every later symbol of that
											// medium in the cell become "Uebersprung".
											if( countPipe > 1 )
											{
												cpwSymbol =	new CPWSymbol( "Uebersprung", 1 );
											} 
											else
											{
												section = ro.getCPWDirection();
												// With section data, the symbol also carries length
												// and angle; without it, only type and direction.
												if( ro.getCPWSectionData( out roSectionLength, out roSelectionAngle ))
												{
													cpwSymbol =	new CPWSymbol( roTyp, section, roSectionLength, 0, roSelectionAngle );
												}
												else
												{
													cpwSymbol =	new CPWSymbol( roTyp, section );
												}												
											}
											layer.SetSymbol( x, y, cpwSymbol );
											// Some symbol types also place a marker in the
											// GESCHOSS layer at the same cell.
											if( roTyp == "Anbohrschelle" )
											{
												cpwSymbol = new CPWSymbol( "NullPunkt", 1 );
												layer0.SetSymbol( x, y, cpwSymbol );
											}
											if( roTyp == "AnbindungKanal" )
											{
												cpwSymbol = new CPWSymbol( "NullPunktAW", 1 );
												layer0.SetSymbol( x, y, cpwSymbol );
											}
										}
									}
								}
							}
						}
					}
				}
				cpwTrade.Layers.Add( layer );
			}

			// Text of building has to discover
			for( int x = 0; x < m_nMaxIndexX; x++ )
			{
				for( int y = 0; y < m_nMaxIndexY; y++ )
				{
					Q_Raster qRaster = m_qrArray[x,y];
					if( qRaster != null )
					{
						ArrayList roArrayList;
						qRaster.getRasterObjList( out roArrayList );						
						foreach( Q_RasterObj_Base ro in roArrayList )
						{
							if( ro.RootConnected )
							{
								// Text objects with non-empty text go into the GESCHOSS layer's
								// text list. They are dropped when no such layer exists.
								if( ro.GetType() == typeof( Q_RasterObj_Text ) && layer0 != null )
								{
									Q_RasterObj_Text roText = (Q_RasterObj_Text)ro;
									if( roText.m_strText != "" )
									{
										CPWText cpwText	= new CPWText( x, y, roText.m_strText );
										layer0.TextList.Add( cpwText ); 
									}
								}
							}
						}
					}
				}
			}
			dlg.Close();
			m_cpwDoc.Trades.Add( cpwTrade );

			return true;
		}

		/// <summary>
		/// Maps a module and medium to a CPW layer number, with GESCHOSS as 0 in every module.
		/// Example: TW with TWW gives 2. Combinations not listed return -1.
		/// </summary>
		private int convertMediumToCPWLayer( Modul modul, Medium medium )
		{
			int cpwLayerNumber;
			switch( modul )
			{
				case Modul.TW:
				{
					switch( medium ) 
					{
						case Medium.TWK:
						{
							cpwLayerNumber = 1;
							break;
						}
						case Medium.TWW:
						{
							cpwLayerNumber = 2;
							break;
						}
						case Medium.TWZ:
						{
							cpwLayerNumber = 3;
							break;
						}
						case Medium.GESCHOSS:
						{
							cpwLayerNumber = 0;
							break;
						}
						default:
						{
							cpwLayerNumber = -1;
							break;
						}
					}
					break;
				}
				case Modul.AW:
				{
					switch( medium ) 
					{
						case Medium.AWS:
						{
							cpwLayerNumber = 6;
							break;
						}
						case Medium.AWR:
						{
							cpwLayerNumber = 7;
							break;
						}
						case Medium.AWL:
						{
							cpwLayerNumber = 8;
							break;
						}
						case Medium.AWM:
						{
							cpwLayerNumber = 9;
							break;
						}
						case Medium.AWD:
						{
							cpwLayerNumber = 10;
							break;
						}
						case Medium.GESCHOSS:
						{
							cpwLayerNumber = 0;
							break;
						}
						default:
						{
							cpwLayerNumber = -1;
							break;
						}
					}
					break;
				}
				case Modul.HZ:
				{
					switch( medium ) 
					{
						case Medium.HZV:
						{
							cpwLayerNumber = 1;
							break;
						}
						case Medium.HZR:
						{
							cpwLayerNumber = 2;
							break;
						}
						case Medium.GESCHOSS:
						{
							cpwLayerNumber = 0;
							break;
						}
						default:
						{
							cpwLayerNumber = -1;
							break;
						}
					}
					break;
				}
				case Modul.NG:
				{
					switch( medium ) 
					{
						case Medium.GESCHOSS:
						{
							cpwLayerNumber = 0;
							break;
						}
						case Medium.NGG:
						{
							cpwLayerNumber = 1;
							break;
						}
						default:
						{
							cpwLayerNumber = -1;
							break;
						}
					}
					break;
				}
				default:
				{
					cpwLayerNumber = -1;
					break;
				}
			}

			return cpwLayerNumber;
		}

		/// <summary>
		/// Walks top-level windows of class "MainWindow" with FindWindowEx, passing the last found
		/// handle to get the next one. Windows with an empty title are skipped. The first window
		/// whose reported module, with 6 taken as 4, equals (int)modul+1 receives the document; for
		/// example, modul value 2 matches a reply of 3. The method returns true after that match
		/// and false if the enumeration ends without one.
		/// </summary>
		public bool TransferArrayDataToTalrovelFILE( Modul modul )
		{
			IntPtr parentWindowClassHwnd;
			IntPtr childWindowClassHwnd;

			string parentClassName;
			
		    bool bres = false;
			
			parentWindowClassHwnd= (IntPtr)0; // Start at the root window
			childWindowClassHwnd = (IntPtr)0; // start at beginning
				
			parentClassName = "MainWindow"; // child window class name
		    do
			{
				// Get first/next child window
				childWindowClassHwnd = NativeWIN32.FindWindowEx(parentWindowClassHwnd,
										childWindowClassHwnd, parentClassName, (IntPtr)0);
				// child window class name
				if (!childWindowClassHwnd.Equals((IntPtr)0))
				{ // we found one
					NativeWIN32.STRINGBUFFER strbuf;
					NativeWIN32.GetWindowText(childWindowClassHwnd,out strbuf,256);
					string childWindowName;
					childWindowName = strbuf.szText;

					if ( childWindowName.Length > 0 )
					{
						int Talrovel_Modul;
						
						//WM_GET_MODULE fragt nach was Talrovel aktuell für ein Modul geladen hat !
						// kein Thread-Locking nötig, nur handle muss stimmen 
						// + kein exclusive lock nötig, weil nur testweise

						Talrovel_Modul = NativeWIN32.SendMessage(childWindowClassHwnd,1037,0,0); 
						
						if (Talrovel_Modul == 6 )
						{
							Talrovel_Modul = 4;
						}				
						if (Talrovel_Modul == (int)((int)modul+1) )
						{
							// write a temporary file 
							string sTempFileName = "sg2.cpw";
							string path = System.IO.Path.GetTempPath();
							string sTempFile =  path + sTempFileName;
							// Requires TransferArrayDataToCPW to have run, since m_cpwDoc is
							// created only there.
							m_cpwDoc.SaveToFile( sTempFile );

							// pass the file name as global atom to the import message
							int TALROVEL_DOCUMENT;
							// The path travels as a global atom because the message carries only
							// integers.
							TALROVEL_DOCUMENT = NativeWIN32.GlobalAddAtom(sTempFile);
										
							NativeWIN32.SendMessage(childWindowClassHwnd,1034,TALROVEL_DOCUMENT,0);
							// SendMessage returns only after the window has handled the message,
							// so the atom can be deleted right after.
							NativeWIN32.GlobalDeleteAtom(TALROVEL_DOCUMENT);
							bres = true;
							break;
						}
					}
				}
			} while (!childWindowClassHwnd.Equals((IntPtr)0));

			return bres;
		}
	}
}
