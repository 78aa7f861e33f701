namespace Talrovel.Schemagenerator
{
    using System.Windows.Forms;
    /// <summary>
    /// Base of all quaders. Widths start at -1, and Assemble must be overridden. The width pass and
    /// the real pass share this one instance and are told apart by
    /// m_bOnlyInitQuaderWidthMinWhileAssemble.
    /// </summary>
    public class Quader_Base
    {
        /// <summary>
        ///  Rasterhöhe des Quaders
        /// </summary>
        public int m_nQuaderHeight;

        /// <summary>
        /// Container in dem die vom View zu erstellenen Symbole im realen Raster
        /// abgelegt ddas später in den View geschrieben werden
        /// </summary>
        public Q_RasterContainer m_rc;

        /// <summary>
        /// Daten des Wizards.
        /// mit dieser können der Einstiegsquader und der Ausstiegsquader initialisiert und konstruiert
        /// werden
        /// </summary>
        public DlgWizard_Prop_Data_Base m_propData;

        /// <summary>
        /// Quader zur Konstruktion und Ermittlung der Quaderbreite wird zu beginn assembliert ohne
        /// Höherausdehung. ebenso werden alle nachfolgenden Quader damit ohne Höherausdehung assembliert
        /// Ziel ist die Kenntnis und die Ermittlung der Breite. Die Reihenfolge aller Quader ist demnach zu halten
        /// und kann zur Dimensionierung der aktuellen Quaderbreite herangezogen werden
        /// </summary>
        public Quader_Base m_prevQuader;

        /// <summary>
        /// im Gegensatz zum Vorgänger-Quader wird dieser wenn keine Höherausdehung nötig ist, der Vorgänger-Quader erneut nach
        /// Eintittsquader von links (start) nach rechts (end) assembliert und umgekehrt dazu der es wird erneut vom von rechts nach links assembliert
        /// Ziel: die Höherausdehung ist die größte anzunehmende Tiefe in y (m_nQuaderHeight) oder 
        /// die  Breite (linke Seite)
        /// Sobald die Qudaerbreiten festgestellt sind wird erneut vorwärts und rückwärts assembliert
        /// Es muß darauf geachtet werden, daß m_bOnlyInitQuaderWidthMinWhileAssemble = false wird
        /// </summary>
        public bool m_bLast;

        /// <summary>
        /// flag für hygeinelinie
        /// </summary>
        public Hyg m_hygFlagTW;
        public Hyg m_hygFlagTWW;
        public Circ m_circFlag;

        /// <summary>
        /// Breite in der die Left-Objkte aufgelistet werden
        /// </summary>
        public int m_nWidthL;

        /// <summary>
        /// Breite in der die Right-Objkte aufgelistet werden
        /// </summary>
        public int m_nWidthR;

        /// <summary>
        /// Minimal errechnete Breiten links und rechts
        /// </summary>
        public int m_nMinWidthL;
        public int m_nMinWidthR;

        /// <summary>
        /// HelpString immer am Schluß eines Quaders concat
        /// zur besseren Lokalisierung von Fehlern in der momentanen Quaderlage
        /// </summary>
        private string m_strHelpString;

        /// <summary>
        ///  ist im Prinzip die Initialisierungsinformation bool m_bLast
        /// ist diese Variable = true wird der Quader nur zur Breitenermittlung und Initialisierung
        /// konstruiert
        /// Es darf erst beim letzen Quadern auf die Frage der Breiten eingegangen werden,
        /// da immer von="links" nach "rechts" assembliert werden muß, 
        /// dann muß  (m_bLast = false) Es darf nicht mehr positiv berechnet werden kann.
        /// </summary>
        public bool m_bOnlyInitQuaderWidthMinWhileAssemble;

        public string m_strDecText;

        // vergabe der Ventile, etc
        public bool m_bTWKLeft;

        public bool m_bTWKRight;

        public bool m_bTWWLeft;

        public bool m_bTWWRight;

        public Q_RasterContainer RC
        {
            get
            {
                return m_rc;
            }
        }

        public bool hasFlag(Flag flg, int nValue)
        {
            // Every bit of flg must be set in nValue: with nValue 6 and flg 2 the result is true,
            // and with flg 3 it is false. A flag of 0 is always true.
            int nFlg = (int)flg;
            if ((nValue & nFlg) == nFlg)
                return true;
            return false;
        }

        public bool hasMedium(int MediumFlag, Medium medium)
        {
            // This only works if Medium values are single bits or bit masks, like the flag check
            // above.
            int nFlg = (int)medium;
            if ((MediumFlag & nFlg) == nFlg)
                return true;
            return false;
        }

        public Hyg HygFlagTW
        {
            set
            {
                m_hygFlagTW = value;
            }
            get
            {
                return m_hygFlagTW;
            }
        }

        public Hyg HygFlagTWW
        {
            set
            {
                m_hygFlagTWW = value;
            }
            get
            {
                return m_hygFlagTWW;
            }
        }

        public Circ CircFlag
        {
            set
            {
                m_circFlag = value;
            }
            get
            {
                return m_circFlag;
            }
        }

        public string HelpString
        {
            set
            {
                // Setting appends with a leading space and never replaces: starting from "Init",
                // setting "X" then "Y" gives "Init X Y".
                m_strHelpString += ' ' + value;
            }
            get
            {
                return m_strHelpString;
            }
        }

        public void setLast(bool bLast)
        {
            m_bLast = bLast;
        }

        public Quader_Base(Quader_Base prevQuader, bool bLast)
        {
            m_prevQuader = prevQuader;
            m_bLast = bLast;
            // -1 marks the widths as not yet set. TestAssemble fails the real pass until
            // SetQuaderWidthAdapted supplies two positive values.
            m_nWidthR = -1;
            m_nWidthL = -1;
            m_nMinWidthR = 1;
            m_nMinWidthL = 1;
            m_bOnlyInitQuaderWidthMinWhileAssemble = false;
            m_hygFlagTW = Hyg.NONE;
            m_hygFlagTWW = Hyg.NONE;
            m_circFlag = Circ.NONE;
            m_strHelpString = "Init";
            m_strDecText = "";
            m_bTWKLeft = false;
            m_bTWKRight = false;
            m_bTWWLeft = false;
            m_bTWWRight = false;
        }

        /// <summary>
        /// // ersetze für m_bTWKLeft, m_bTWKRight, m_bTWWLeft, m_bTWWRight die Wert mit der Kombination mMinWidthLeft und m_nMinWidthRight
        /// </summary>
        public void setQuderMinWidths(int nMinWidthL, int nMinWidthR, int nMaxWidth)
        {
            // At most one side is raised. If the left is below the floor, only the left changes,
            // so (1, 1, 2) gives 2 and 1. The right is raised only when the left already meets the
            // floor.
            if (nMinWidthL < nMaxWidth)
            {
                nMinWidthL = nMaxWidth;
            }
            else if (nMinWidthR < nMaxWidth)
            {
                nMinWidthR = nMaxWidth;
            }
            m_nMinWidthL = nMinWidthL;
            m_nMinWidthR = nMinWidthR;
        }

        public virtual void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // The base only shows a message box, so derived classes must override this.
            MessageBox.Show("SetPropData nich von Basisklasse aufrufen");
        }

        /// <summary>
        /// wird am Anfang der Assemble() Funktion von der abgeleiteten  Klasse aufgerufen,
        /// Nur m_bOnlyInitQuaderWidthMinWhileAssemble =false wird True zurückgegeben der Rest False
        /// </summary>
        public bool TestAssemble()
        {
            // In the width-only pass this always passes. Otherwise both widths must be above 0, or
            // a message box appears and false is returned.
            if (!m_bOnlyInitQuaderWidthMinWhileAssemble)
            {
                if (m_nWidthR > 0 && m_nWidthL > 0)
                    return true;

                MessageBox.Show("Vor Aufruf der Funktion: void Assemble (m_bOnlyInitQuaderWidthMinWhileAssemble=false), muss  SetQuaderWidthAdapted() ausgeführt werden");
                return false;
            }
            return true;
        }

        /// <summary>
        /// muß von der abgeleiteten Klasse überschrieben werden,
        /// wird am ersten aufrufen müssen vorher SetPropData() mit Vorgabestruktur definiert worden sein
        /// </summary>
        public virtual bool Assemble()
        {
            // Reaching the base implementation shows an error box and returns false.
            MessageBox.Show("Fehler: Aufruf von Assemble() aus der Basisklasse Quader_Base, funktion muss von der abgeleiteten Klasse überschrtieben werden");
            return false;
        }

        /// <summary>
        /// ermittelt die Breite, ist ein überschreiben der Funtkion nicht nötig,
        /// da überschwiebene Assemble() immer am Anfang TestAssemble() aufrufen muß
        /// und bei m_bOnlyInitQuaderWidthMinWhileAssemble=true nur die Breiten anhand der errechnungsmethode
        /// ermittelt.
        /// </summary>
        public virtual void GetQuaderWidthMin(ref int nMinWidthL, ref int nMinWidthR)
        {
            // The flag is true only while this Assemble call runs. Assemble's result is ignored,
            // and whatever minimum widths it left are returned.
            m_bOnlyInitQuaderWidthMinWhileAssemble = true;
            this.Assemble();
            m_bOnlyInitQuaderWidthMinWhileAssemble = false;

            nMinWidthL = m_nMinWidthL;
            nMinWidthR = m_nMinWidthR;
        }

        /// <summary>
        /// setzt die Quaderbrereite vorher mit SetQuaderWidthAdapted() in Tiefe Level 1
        /// </summary>
        public virtual void SetQuaderWidthAdapted(int bWidthL, int bWidthR)
        {
            // Values are not checked, so zero or negative widths only show up when TestAssemble
            // rejects them.
            m_nWidthL = bWidthL;
            m_nWidthR = bWidthR;
        }

        /// <summary>
        /// setzt die Quaderhöhe,
        /// muß am beginn von Assemble() vorher ausgeführt werden
        /// </summary>
        public void SetQuaderHeight(int nQuaderHeight)
        {
            m_nQuaderHeight = nQuaderHeight;
        }

        public virtual string getToolTip()
        {
            return ToString();
        }

        public virtual char getType()
        {
            return 'B';
        }
    }
}
