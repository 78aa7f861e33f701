/*
 * Models the objects placed on a schema raster and their links. Each object stores a medium, an
 * angle, a plain and an expanded grid position, and horizontal and vertical neighbour lists whose
 * entries carry a ConType. A Prev link lets Next and getConType follow a path through the graph.
 * Subclasses pick a preview bitmap from MyGlobals.g_PreviewImage and write one semicolon-separated
 * export line, in a format chosen by MyGlobals.g_newExportVersion. Set the expanded positions on
 * every linked object before the neighbour lookups run, and set RootConnected on a cross's
 * neighbours before its cutUnusedConnections is called.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Shared state and behaviour for every raster object; the virtual members give default answers
	/// (no symbol, no priority, not an interface, end or begin object, not a knot) that subclasses
	/// override.
	/// </summary>
	public class Q_RasterObj_Base
	{
		protected Medium   m_medium;

        protected int      m_mediumIndex;

		/// <summary>
		/// Chooses the rotated variant of the preview bitmap and is exported by its enum name; the
		/// Angle setter and the cross reshaping in Q_RasterObj_Cross can rewrite it after
		/// construction.
		/// </summary>
		protected Angle    m_angle;
		
		/// <summary>
		/// Plain raster position, written only by setRasterPosition; the neighbour lookups ignore
		/// it and compare the expanded position instead.
		/// </summary>
		protected int      m_rasterX;
		
		protected int      m_rasterY;
		
		/// <summary>
		/// Expanded position, written only by setExpandedQuaderArrayPosition and 0 until then;
		/// getHorzConnectedRos and getVertConnectedRos sort neighbours by these values.
		/// </summary>
		protected int      m_rasterExpandedX;
		
		protected int      m_rasterExpandedY;
		
		/// <summary>
		/// Holds RoAndDir entries rather than bare objects, so each neighbour keeps the ConType it
		/// was added with; getHorzConnectedRasterObjList unwraps them.
		/// </summary>
		protected ArrayList m_listHorzConnectedRasterObj;
		
		protected ArrayList m_listVertConnectedRasterObj;

		protected bool     m_bfixedHorz;

		protected bool     m_bfixedVert;

		protected bool     m_checked;
		
		protected bool     m_highLight;

		//Für die Startobjekte
		
		protected bool     m_rootConnected;
		
		/// <summary>
		/// Predecessor on a traced path. While it is null, getConType answers In; Next follows
		/// these links backwards to find the successor.
		/// </summary>
		protected Q_RasterObj_Base m_Prev;	
		
		/// <summary>
		/// Starts at RootStatus.Init in the constructor and is read and written only through the
		/// RootStatus property here.
		/// </summary>
		protected RootStatus m_rootStatus;
		
		
		// Data for ExportCPW
		//---------------------
		public SectionData m_sectionData;
		
		/// <summary>
		/// Help text taken from the constructor; nothing in this class reads it.
		/// </summary>
		public string m_strHelp;

		/// <summary>
		/// Both neighbour lists start empty, Prev is null, both flags are false and section data is
		/// null; the positions stay 0 until their setters run.
		/// </summary>
		public Q_RasterObj_Base(Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp)
		{
			m_medium   = medium;
            m_mediumIndex = mediumIndex;

			m_angle    = angle;

			m_bfixedHorz = bfixedHorz;
			
			m_bfixedVert = bfixedVert;
			
			m_strHelp  = strHelp;

			m_listHorzConnectedRasterObj = new ArrayList();
			m_listVertConnectedRasterObj = new ArrayList();
			
			m_checked = false;
			m_highLight = false;
			
			m_Prev = null;
			m_rootStatus = RootStatus.Init;
			m_rootConnected = false;
			
			m_sectionData = null;
			
		}
		
		/// <summary>
		/// Call this on every connected object before getHorzConnectedRos or getVertConnectedRos,
		/// since those compare this object's expanded position with each neighbour's.
		/// </summary>
		public void setExpandedQuaderArrayPosition(int X, int Y)
		{
			m_rasterExpandedX = X;
			m_rasterExpandedY = Y;
		}
		
		public int ExpandedX
		{
			get
			{
				return m_rasterExpandedX;
			}
		}
		
		public int ExpandedY
		{
			get
			{
				return m_rasterExpandedY;
			}
		}
		
		
        public Angle Angle
        {
            get
            {
                return m_angle;
            }
            set
            {
                m_angle = value;
            }
        }
		public Q_RasterObj_Base Prev
		{
			
			get
			{
				return m_Prev;
			}
			set
			{
				m_Prev = value;
			}
		}
		
		public bool RootConnected
		{
			
			get
			{
				return m_rootConnected;
			}
			set
			{
				m_rootConnected = value;
			}
		}

		public RootStatus RootStatus
		{
			get
			{
				return m_rootStatus;
			}
			set
			{
				m_rootStatus = value;
			}
		}

		/// <summary>
		/// Finds the successor on a path by starting at the first neighbour tagged Out and walking
		/// back through Prev links until it meets an object whose Prev is this one. Example: if the
		/// Out neighbour is C, C.Prev is B and B.Prev is this, the walk tests C and then returns B.
		/// </summary>
		public Q_RasterObj_Base Next
		{
			get
		    {
                // Null when no neighbour carries ConType.Out, and then the result is null.
                Q_RasterObj_Base roNext = getConnectionDirectionOut();
                if (roNext != null)  // Ausgang gefunden
                {
                    // Test on status
                    while (roNext != null)
                    {
                        if (roNext.Prev == this)
                        {
                            return roNext;
                        }
                        // Stops when a Prev link is null, so a chain that never reaches this
                        // object gives null.
                        roNext = roNext.Prev;
                    }
                }

                return null;
            }
		}
		
		public bool HighLight
		{
			
			get
			{
				return m_highLight;
			}
			
			set
			{
				m_highLight = value;
			}
		}
		
		public int X
		{
			
			get
			{
				return m_rasterX;
			}
		}
		
		public int Y
		{
			
			get
			{
				return m_rasterY;
			}
		}
		
		
		
		public bool Checked
		{
			
			get
			{
				return m_checked;
			}
			
			set
			{
				m_checked = value;
			}
		}
		
		public Medium Medium
		{
			
			get
			{
				return m_medium;
			}
		}

        public int MediumIndex
        {

            get
            {
                return m_mediumIndex;
            }
        }

		public bool FixedHorz
		{
			
			get
			{
				return m_bfixedHorz;
			}
		}
		
		public bool FixedVert
		{
			
			get
			{
				return m_bfixedVert;
			}
		}


		/// <summary>
		/// Default bitmap: one fixed table entry in the RECHTS orientation, whatever this object's
		/// angle is; the subclasses index the table by their own subtype.
		/// </summary>
		public virtual Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[242].getBitmap(Angle.RECHTS);
		}

        public virtual string GetRealName()
        {
            return "";
		}


		public void setRasterPosition(int x, int y)
		{
			m_rasterX = x;
			m_rasterY = y;
		}

		
		/// <summary>
		/// Only this object's list changes, so the neighbour gets no entry pointing back. Nothing
		/// checks for duplicates: adding the same neighbour twice stores two entries.
		/// </summary>
		public void addHorzConnection(Q_RasterObj_Base ro, ConType conType)
		{
			RoAndDir roAndDir = new RoAndDir(ro, conType);
			
			m_listHorzConnectedRasterObj.Add(roAndDir);
		}
		
		
		public void addVertConnection(Q_RasterObj_Base ro, ConType conType)
		{
			RoAndDir roAndDir = new RoAndDir(ro, conType);
			
			m_listVertConnectedRasterObj.Add(roAndDir);
		}
		
		
		/// <summary>
		/// Appends to the caller's list without clearing it, so calling it on several objects
		/// gathers all their horizontal neighbours in one list.
		/// </summary>
		public void getHorzConnectedRasterObjList(ref ArrayList ar)
		{
			foreach (RoAndDir roAndDir in m_listHorzConnectedRasterObj)
			{
				ar.Add(roAndDir.m_ro);
			}
		}
		

		

        public void getVertConnectedRasterObjList(ref ArrayList ar)
        {
			foreach (RoAndDir roAndDir in m_listVertConnectedRasterObj) 
			{
				ar.Add(roAndDir.m_ro);
			}
		}

		/// <summary>
		/// The horizontal list is searched before the vertical one and the first entry for
		/// roConnected wins; an object that is not a neighbour gives ConType.None.
		/// </summary>
		public ConType getConnectionDirection(Q_RasterObj_Base roConnected)
		{
			foreach (RoAndDir roAndDir in m_listHorzConnectedRasterObj) 
			{
				if (roAndDir.m_ro == roConnected)
				{
					return roAndDir.m_conType;
				}
			}
										
			foreach (RoAndDir roAndDir in m_listVertConnectedRasterObj) 
			{
				if (roAndDir.m_ro == roConnected)
				{
					return roAndDir.m_conType;
				}
			}
			
			return ConType.None;

		}

		/// <summary>
		/// Returns the first neighbour tagged In, looking at horizontal entries first, or null when
		/// there is none.
		/// </summary>
		private Q_RasterObj_Base getConnectionDirectionIn()
		{
			foreach (RoAndDir roAndDir in m_listHorzConnectedRasterObj) 
			{
				if (roAndDir.m_conType == ConType.In)
				{
					return roAndDir.m_ro;
				}
			}
										
			foreach (RoAndDir roAndDir in m_listVertConnectedRasterObj) 
			{
				if (roAndDir.m_conType == ConType.In)
				{
					return roAndDir.m_ro;
				}
			}
			
			return null;

		}
		
		
		/// <summary>
		/// Same search as getConnectionDirectionIn but for ConType.Out; Next uses it as the start
		/// of its walk.
		/// </summary>
		private Q_RasterObj_Base getConnectionDirectionOut()
		{
			foreach (RoAndDir roAndDir in m_listHorzConnectedRasterObj) 
			{
				if (roAndDir.m_conType == ConType.Out)
				{
					return roAndDir.m_ro;
				}
			}
										
			foreach (RoAndDir roAndDir in m_listVertConnectedRasterObj) 
			{
				if (roAndDir.m_conType == ConType.Out)
				{
					return roAndDir.m_ro;
				}
			}
			
			return null;

		}
		
		/// <summary>
		/// Depends only on whether Prev has been set: no predecessor means In, any predecessor
		/// means Out.
		/// </summary>
		public ConType getConType()
		{
			if (m_Prev == null)
			{
				return ConType.In;
			}
			else
			{
				return ConType.Out;
			}
		} 

		//Verschieden bei allen Objekten
        public virtual string getTalrovelExportSymbolText(int X, int Y)
		{
			// The base class has no export line and returns null; each subclass here overrides it.
			return null;
		}
		

		public Medium getCPWMedium()
		{
			return this.Medium;
		}
		
        /// <summary>
        /// Maps the four Angle values to 0..3 in the order LINKS, UNTEN, RECHTS, OBEN; any other
        /// value gives -1.
        /// </summary>
        public int getCPWDirection()
        {
            switch (m_angle)
            {
                case Angle.LINKS: return 0;
                case Angle.UNTEN: return 1;
                case Angle.RECHTS: return 2;
                case Angle.OBEN: return 3;
                default: return -1;
            }
		}
		
		//Verschieden bei den Objekten entweder SymbolName oder SectionData 
		
		//Für SectionObjects (die "dicken" Objekte)
		
        public virtual string getCPWSymbolName()
        {
            // Empty by default; subclasses derive the name from their image type.
            return "";
        }

        /// <summary>
        /// Returns false with 0 and 0 when there is no section data. With section data it returns
        /// true and gives the stored length and angle count, or -1 and -1 when m_bLengthFromDrawing
        /// is set.
        /// </summary>
        public bool getCPWSectionData(out double dLength, out int nAngleCount)
        {
            if (m_sectionData != null)
            {
                if (!m_sectionData.m_bLengthFromDrawing)
                {
                    dLength = m_sectionData.m_dLength;
                    nAngleCount = m_sectionData.m_nAngleCount;
                }
                else
                {
                    dLength = -1;
                    nAngleCount = -1;
                }

                return true;
            }
            else
            {
                dLength = 0.0;
                nAngleCount = 0;
                return false;
            }
        }
		
        /// <summary>
        /// Builds symbol;X;Y;angle;medium and adds length and angle count only when section data
        /// exists. Example: symbol Abzweig at 3,4 with no section data gives "Abzweig;3;4;"
        /// followed by the angle and medium enum names.
        /// </summary>
        protected string generateNewExportString(string strSymbol, int X, int Y)
        {
            // The New Export Version
            if (m_sectionData != null)
            {
                // The double length goes through default string conversion, so its decimal
                // separator follows the current culture.
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium + ";" + m_sectionData.m_dLength + ";" + m_sectionData.m_nAngleCount;
            }
            else
            {
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
		}
		
		// Priority
		// ========
		
		public virtual bool getPriority()
		{
			return false;
		}
		
		// Interface
		// ==========
		
		public virtual bool isInterface()
		{
			return false; 
		}
		
		// EndObject
		//------------
		
		public virtual bool IsEndObject()
		{
			return false;
		}
		
		// Startobjects
		// ============
		
		public virtual bool IsBeginObject()
		{
			return false;
		}
		
		
		// Overloaded fpr all Knots
		// ========================
		
		public virtual bool IsKnot()
		{
			return false;
		}
		
		// Overloaded for Crosses 
		//========================
		
		public virtual void cutUnusedConnections()
		{
		}
		

		/// <summary>
		/// Sorts horizontal neighbours by expanded X: greater goes to roRight and smaller to
		/// roLeft. A neighbour with equal X is skipped, and when several lie on one side the last
		/// one in the list is kept. Both outputs are null if no neighbour fits.
		/// </summary>
		public void getHorzConnectedRos(out Q_RasterObj_Base roLeft, out Q_RasterObj_Base roRight)
		{
			roLeft = null;
			roRight = null;
			foreach (RoAndDir roAndDir in m_listHorzConnectedRasterObj) 
			{
				if (roAndDir.m_ro.ExpandedX > m_rasterExpandedX)
				{
					roRight = roAndDir.m_ro;
				}
				else if (roAndDir.m_ro.ExpandedX < m_rasterExpandedX)
				{
					roLeft = roAndDir.m_ro;
				}
			}
			return;

		}
		
		/// <summary>
		/// Same as getHorzConnectedRos on the Y axis: a smaller expanded Y counts as top and a
		/// greater one as bottom.
		/// </summary>
		public void getVertConnectedRos(out Q_RasterObj_Base roTop, out Q_RasterObj_Base roBottom)
		{
			roTop = null;
			roBottom = null;
			foreach (RoAndDir roAndDir in m_listVertConnectedRasterObj) 
			{
				if (roAndDir.m_ro.ExpandedY < m_rasterExpandedY)
				{
					roTop = roAndDir.m_ro;
				}
				else if (roAndDir.m_ro.ExpandedY > m_rasterExpandedY)
				{
					roBottom = roAndDir.m_ro;
				}
			}
			return;

		}

		
		/// <summary>
		/// Tells each neighbour to point at roNew instead of this object. This object's own lists
		/// and roNew's lists are left as they are.
		/// </summary>
		public void reconnectAllConnectedRos(Q_RasterObj_Base roNew)
		{
			foreach (RoAndDir roAndDir in m_listHorzConnectedRasterObj) 
			{
				roAndDir.m_ro.exchangeConnectedRo(this, roNew);
			}
										
			foreach (RoAndDir roAndDir in m_listVertConnectedRasterObj) 
			{
				roAndDir.m_ro.exchangeConnectedRo(this, roNew);
			}
			return;	
		}
				
		
		/// <summary>
		/// Rewrites every matching entry in place, so each entry keeps its ConType and its position
		/// in the list; entries for other objects are untouched.
		/// </summary>
		public void exchangeConnectedRo(Q_RasterObj_Base roOld, Q_RasterObj_Base roNew)
		{
			for (int index = 0; index < m_listHorzConnectedRasterObj.Count; index++)
			{
				RoAndDir roAndDir = (RoAndDir)m_listHorzConnectedRasterObj[index];
				
				if (roAndDir.m_ro == roOld)
				{
					roAndDir.m_ro = roNew;
				}
			}
			
			for (int index = 0; index < m_listVertConnectedRasterObj.Count; index++)
			{
				RoAndDir roAndDir = (RoAndDir)m_listVertConnectedRasterObj[index];
				
				if (roAndDir.m_ro == roOld)
				{
					roAndDir.m_ro = roNew;
				}
			}
		}

        /// <summary>
        /// The result depends only on m_medium. Example: an object with medium HZV turns into
        /// VL_Rohr_Verbraucherkreis.
        /// </summary>
        protected ImageSubType getNewImageSubTypePipe(ImageSubType oldImageSubType)
        {
            switch (m_medium)
            {
                case Medium.TWK:
                    return ImageSubType.TW_Rohr;
                case Medium.TWW:
                    return ImageSubType.TWW_Rohr;
                case Medium.TWZ:
                    return ImageSubType.TWZ_Rohr;
                case Medium.HZR:
                    return ImageSubType.RL_Rohr_Verbraucherkreis;
                case Medium.HZV:
                    return ImageSubType.VL_Rohr_Verbraucherkreis;
                case Medium.NGG:
                    return ImageSubType.NG_Rohr;
                case Medium.AWS:
                    return ImageSubType.AW_RohrFL;
                case Medium.AWL:
                    return ImageSubType.L_Rohr;
                // Any medium not listed falls back to TW_BEGIN.
                default:
                    return ImageSubType.TW_BEGIN;
            }

        }

        protected ImageSubType getImageSubTypeAngle(ImageSubType oldImageSubType)
        {
            switch (m_medium)
            {
                case Medium.TWK:
                    return ImageSubType.TW_Winkel;
                case Medium.TWW:
                    return ImageSubType.TWW_Winkel;
                case Medium.TWZ:
                    return ImageSubType.TWZ_Winkel;
                case Medium.HZR:
                    return ImageSubType.RL_Winkel;
                case Medium.HZV:
                    return ImageSubType.VL_Winkel;
                case Medium.NGG:
                    return ImageSubType.NG_Winkel;
                case Medium.AWL:
                case Medium.AWS:
                    // AWL and AWS share one angle subtype.
                    return ImageSubType.AW_Winkel2x45;
                default:
                    return ImageSubType.TW_BEGIN;
            }

		}

		
		
		/// <summary>
		/// Chooses the branch subtype for the medium. AWL and AWS keep their current subtype except
		/// that four-way ones drop to a three-way one; for example AW_Kreuz becomes AW_Abzweig,
		/// while an unlisted AW subtype is returned unchanged.
		/// </summary>
		protected ImageSubType getImageSubTypeT(ImageSubType oldImageSubType)
		{
			
			switch (m_medium)
			{
				case Medium.TWK:
					return ImageSubType.TW_Abzweig;
				case Medium.TWW:
					return ImageSubType.TWW_Abzweig;
				case Medium.TWZ:
					return ImageSubType.TWZ_Abzweig;
				case Medium.HZR:
					return ImageSubType.RL_Abzweig;
				case Medium.HZV:
					return ImageSubType.VL_Abzweig;
				case Medium.NGG:
					return ImageSubType.NG_Abzweig;
				case Medium.AWL:
				case Medium.AWS:
					switch (oldImageSubType)
					{
						case ImageSubType.AW_AnbindungLueftung3: return ImageSubType.AW_AnbindungLueftung2;
						case ImageSubType.AW_Anbindung90Lueftung3: return ImageSubType.AW_Anbindung90Lueftung2;
						case ImageSubType.AW_Kreuz: return ImageSubType.AW_Abzweig;
                        case ImageSubType.AW_KreuzFL: return ImageSubType.AW_Abzweig45;
						default: return oldImageSubType;
					}
				default:
					return ImageSubType.TW_BEGIN;
			}
			
		}

	}
	
	
	/// <summary>
	/// Raster object drawn and exported from a single ImageSubType.
	/// </summary>
	public class Q_RasterObj_Angle : Q_RasterObj_Base
	{
		ImageSubType m_imgSubType;
		
		public Q_RasterObj_Angle(ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
		{
			m_imgSubType = subType;
		}


		public override Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
		}
		
		public override string getTalrovelExportSymbolText(int X, int Y)
		{
			
		    string strSymbol = getCPWSymbolName();

            // The old format is the same as the no-section branch of generateNewExportString, so
            // both versions match unless section data is set.
            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
		}
		
		/// <summary>
		/// Drops everything up to and including the first underscore of the enum name; TW_Winkel
		/// becomes Winkel. With no underscore, IndexOf gives -1, so Remove(0, 0) keeps the whole
		/// name.
		/// </summary>
		public override string getCPWSymbolName()
		{
			string strSymbol = m_imgSubType.ToString();
			
			strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);
			
			return strSymbol;
		
		}
	}
	
	/// <summary>
	/// Raster object for an armature; it also exposes its subtype and a display name from the
	/// preview table.
	/// </summary>
	public class Q_RasterObj_Armature : Q_RasterObj_Base
	{
        ImageSubType m_imgSubType;


        public Q_RasterObj_Armature (ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_imgSubType = subType;
        }
        

		public override Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
		}

        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgSubType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }

        public override string getTalrovelExportSymbolText(int X, int Y)
        {
            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
        }

        public ImageSubType getImageSubType()
        {
            return m_imgSubType;
        }

        /// <summary>
        /// Reads the name stored on the preview table entry for this subtype, not the enum name.
        /// </summary>
        public override string GetRealName()
        {
            return MyGlobals.g_PreviewImage[(int)m_imgSubType].m_strRealName;
        }
    }
	
	
	/// <summary>
	/// Armature variant that reports itself as an end object.
	/// </summary>
	public class Q_RasterObj_ArmatureEnd : Q_RasterObj_Base
	{
        ImageSubType m_imgSubType;


        public Q_RasterObj_ArmatureEnd(ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_imgSubType = subType;
        }
        
		public override Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
			
		}
		
		
        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgSubType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }

        public override string getTalrovelExportSymbolText(int X, int Y)
		{
			
            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
		}

		public ImageSubType getImageSubType()
		{
			return m_imgSubType;
		}
		
		public override bool IsEndObject()
		{
			return true;
		}
	}
	
	/// <summary>
	/// Raster object for a back element, drawn and exported from its subtype.
	/// </summary>
	public class Q_RasterObj_Back : Q_RasterObj_Base
	{
        ImageSubType m_imgSubType;

        
        public Q_RasterObj_Back(ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_imgSubType = subType;
        }
        

		public override Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
			
		}
		
        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgSubType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }

        public override string getTalrovelExportSymbolText(int X, int Y)
		{
			
            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
		}	
	}

	
    /// <summary>
    /// One neighbour entry. m_ro is a public mutable field so that exchangeConnectedRo can retarget
    /// an entry without changing its ConType.
    /// </summary>
    class RoAndDir
    {
        public Q_RasterObj_Base m_ro;
        public ConType m_conType;

        public RoAndDir(Q_RasterObj_Base ro, ConType conType)
        {
            m_ro = ro;
            m_conType = conType;
        }
    }


    /// <summary>
    /// End object typed by ImageType rather than ImageSubType. It is the only class here that
    /// stores section data, which turns on the longer new-format export.
    /// </summary>
    public class Q_RasterObj_Consumer : Q_RasterObj_Base
    {
        ImageType m_imgType;


        public Q_RasterObj_Consumer(ImageType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert,
            SectionData secData, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_imgType = subType;
            m_sectionData = secData;
        }


        /// <summary>
        /// The bitmap is chosen by medium alone, not by m_imgType. The six listed media each have a
        /// fixed table entry, and any other medium, such as TWZ or AWL, uses the default entry.
        /// </summary>
        public override Bitmap GetPreviewImage()
        {
            switch (m_medium)
            {
                case Medium.NGG:
                    return MyGlobals.g_PreviewImage[225].getBitmap(m_angle);
                case Medium.HZR:
                    return MyGlobals.g_PreviewImage[200].getBitmap(m_angle);
                case Medium.TWW:
                    return MyGlobals.g_PreviewImage[45].getBitmap(m_angle);
                case Medium.TWK:
                    return MyGlobals.g_PreviewImage[1].getBitmap(m_angle);
                case Medium.AWS:
                    return MyGlobals.g_PreviewImage[127].getBitmap(m_angle);
                case Medium.HZV:
                    return MyGlobals.g_PreviewImage[175].getBitmap(m_angle);
                default:
                    return MyGlobals.g_PreviewImage[237].getBitmap(m_angle);
            }
        }

        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }

        public override string getTalrovelExportSymbolText(int X, int Y)
        {

            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
        }

        public override bool IsEndObject()
        {
            return true;
        }

    }
    
    
    /// <summary>
    /// Knot whose shape can be reduced by cutUnusedConnections to a pipe, angle or branch,
    /// depending on which neighbours are root-connected.
    /// </summary>
    public class Q_RasterObj_Cross : Q_RasterObj_Base
	{
		ImageSubType m_imgSubType;
		
		public Q_RasterObj_Cross(ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
		{
			m_imgSubType = subType;
		}


		public override Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
		}
		
        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgSubType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }

        public override string getTalrovelExportSymbolText(int X, int Y)
        {

            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
        }
		
		
		public override bool IsKnot()
		{
			return true;
		}
		
		
		/// <summary>
		/// Builds a 4-bit mask of root-connected neighbours and reshapes the cross to match. This
		/// needs the expanded positions and the neighbours' RootConnected flags to be set first.
		/// </summary>
		public override void cutUnusedConnections()
		{
			Q_RasterObj_Base roLeft;
			Q_RasterObj_Base roRight;
			
			getHorzConnectedRos(out roLeft, out roRight);

			Q_RasterObj_Base roTop;
			Q_RasterObj_Base roBottom;
			
			getVertConnectedRos(out roTop, out roBottom);
			
			// Bit values: roRight is 1, roLeft 2, roBottom 4 and roTop 8. A missing neighbour, or
			// one that is not root-connected, adds nothing.
			int intConnection = 0;
			
			if (roRight != null)
			{
				if (roRight.RootConnected)
				{
					intConnection |= 1;
				}
			}
			
			if (roLeft != null)
			{
				if (roLeft.RootConnected)
				{
					intConnection |= 2;
				}
			}
			
			if (roBottom != null)
			{
				if (roBottom.RootConnected)
				{
					intConnection |= 4;
				}
			}
			
			if (roTop != null)
			{
				if (roTop.RootConnected)
				{
					intConnection |= 8;
				}
			}

			
			// Two opposite sides become a pipe (3 or 12), two adjacent sides an angle (5, 6, 9,
			// 10), and three sides a branch (7, 11, 13, 14). Example: right plus top gives 1|8 =
			// 9, so an angle at LINKS. A mask of 0, one side, or 15 leaves the cross unchanged.
			switch (intConnection)
			{
					case 3:
						changeImageSubTypeToPipe(Angle.RECHTS);
						break;
				    case 10:
						changeImageSubTypeToAngle(Angle.OBEN);
						break;
				    case 12:
						changeImageSubTypeToPipe(Angle.OBEN);
						break;
				    case 9:
						changeImageSubTypeToAngle(Angle.LINKS);
						break;
				    case 5:
						changeImageSubTypeToAngle(Angle.UNTEN);
						break;
						
						
					case 7:
						changeImageSubTypeToT(Angle.LINKS);
						break;
				    case 11:
						changeImageSubTypeToT(Angle.RECHTS);
						break;
				    case 13:
						changeImageSubTypeToT(Angle.OBEN);
						break;
				    case 14:
						changeImageSubTypeToT(Angle.UNTEN);
						break;
						
					case 6:
						changeImageSubTypeToAngle(Angle.RECHTS);
						break;
			}
				
				
			return;
		}
		
		/// <summary>
		/// Changes both the subtype and the angle, so later GetPreviewImage and export calls show
		/// the new shape.
		/// </summary>
		private void changeImageSubTypeToPipe(Angle newAngle)
		{
			m_imgSubType = getNewImageSubTypePipe(m_imgSubType);
			m_angle = newAngle;
		}
		
		
		private void changeImageSubTypeToAngle(Angle newAngle)
		{
			m_imgSubType = getImageSubTypeAngle(m_imgSubType);
			m_angle = newAngle;
		}
		
		
		private void changeImageSubTypeToT(Angle newAngle)
		{
			m_imgSubType = getImageSubTypeT(m_imgSubType);
			m_angle = newAngle;
		}

	}
	
    /// <summary>
    /// Interface object that records which edge it sits on and a priority flag, and reports true
    /// from isInterface.
    /// </summary>
    public class Q_RasterObj_Interface : Q_RasterObj_Base
    {
        ImageSubType m_imgSubType;
        char         m_szPosition;
        bool         m_priority;

        public Q_RasterObj_Interface(ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert,
            PosX posX, PosY posY, bool priority, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_imgSubType = subType;
            m_priority = priority;

			// posX is tested before posY, so an object at posRightMax that is also at posTop gets
			// 'R'. '?' marks a position that matches none of the four checks.
			if (posX == PosX.posRightMax)
			{
				m_szPosition = 'R';
			}
			else if (posX == PosX.posLeftMax)
			{
				m_szPosition = 'L';
			}
			else if (posY == PosY.posBottom)
			{
				m_szPosition = 'B';
			}
			else if (posY == PosY.posTop)
			{
				m_szPosition = 'T';
			}
			else
			{
				m_szPosition = '?';
			}

        }

        public char Position
        {
            get
            {
                return m_szPosition;
            }

        }


        public override Bitmap GetPreviewImage()
        {
            return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
        }

        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgSubType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }

        public override string getTalrovelExportSymbolText(int X, int Y)
        {

            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
        }
		
		// Priority
		// ========
		public override bool getPriority()
		{
			return m_priority;
		}
		
		// Interface
		// ==========
             
        public override bool isInterface()
        {
			return true;
		}


	}
	
	
	
	/// <summary>
	/// Straight pipe segment, drawn and exported from its subtype.
	/// </summary>
	public class Q_RasterObj_Pipe : Q_RasterObj_Base
	{
        ImageSubType m_imgSubType;


        public Q_RasterObj_Pipe(ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_imgSubType = subType;
        }
        

		public override Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
		}

        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgSubType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }

        public override string getTalrovelExportSymbolText(int X, int Y)
        {
            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
        }

    }
    
    
    

    /// <summary>
    /// Start object of a path: IsBeginObject returns true, and its subtype can be read back.
    /// </summary>
    public class Q_RasterObj_Root : Q_RasterObj_Base
    {
        ImageSubType m_imgSubType;
        

        public Q_RasterObj_Root(ImageSubType subType, Medium medium, int mediumIndex, Angle angle, bool bfixedHorz, bool bfixedVert, string strHelp) :
			base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_imgSubType = subType;
        }
		

		public override Bitmap GetPreviewImage()
		{
			return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
		}

        public override string getCPWSymbolName()
        {
            string strSymbol = m_imgSubType.ToString();

            strSymbol = strSymbol.Remove(0, strSymbol.IndexOf('_') + 1);

            return strSymbol;

        }


        public override string getTalrovelExportSymbolText(int X, int Y)
        {

            string strSymbol = getCPWSymbolName();

            if (MyGlobals.g_newExportVersion == false)
            {
                // The Old Export Version
                return strSymbol + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle + ";" + this.Medium;
            }
            else
            {
                // The New Export Version
                return generateNewExportString(strSymbol, X, Y);
            }
        }

		public ImageSubType getImageSubType()
		{
			return m_imgSubType;
		}
		
		public override bool IsBeginObject()
		{
			return true;
		}
	}
	
}
