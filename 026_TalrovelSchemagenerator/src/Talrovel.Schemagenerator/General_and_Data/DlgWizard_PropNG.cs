/*
 * Edits an allocation choice (top or bottom) and a connection-only flag, and redraws a preview
 * when either changes. Each control's CheckedChanged handler calls anyControlChanged, which reads
 * the controls into m_dataProp through the DataPropNG getter, stores it in the strand handler's
 * property array, rebuilds an expanded quader array with Modul.NG and hands it to the preview
 * control. m_bIgnoreEvents stops this chain while code sets the controls.
 * setPreviewStrandCollection must be called first for any preview to appear, and mouse moves
 * forwarded from the preview drag-scroll the panel.
 */
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
    public partial class DlgWizard_PropNG : UserControl,I_CtrExpandedQuaderParent
    {
        public DlgWizard_PropNG_Data m_dataProp;
        #region Data

        /// <summary>
        /// True while code sets the controls, so anyControlChanged does nothing for those
        /// intermediate states.
        /// </summary>
        bool m_bIgnoreEvents;
        Q_ExpandedQuaderArray m_eqa;
        Handler_StrandCollection m_handlerStrandCollection;
        private Q_CtrExpandedQuaderArray m_ctr_eqa;
        private GroupBox groupBoxPreview;
        private Panel panelPreview;
        private RadioButton radioallocTop;
        private RadioButton radioallocBottom;
        private CheckBox checkBoxOnlyConnection;
        private GroupBox groupBoxAllocation;

        //für Mausschieben
        private int m_MousePosX;
        private int m_MousePosY;
        private bool m_bMouseDown;
        private HelpProvider helpProvider1;

        #endregion

        #region Construction / Destruction

        public DlgWizard_PropNG()
        {
            // Set before InitializeComponent because the designer checks radioallocBottom, which
            // fires CheckedChanged; the getter would then write into m_dataProp while it is still
            // null.
            m_bIgnoreEvents = true;
            m_bMouseDown = false;
            m_handlerStrandCollection = null;
            InitializeComponent();
            helpProvider1.HelpNamespace = MyGlobals.g_strHelpPath;
            m_dataProp = new DlgWizard_PropNG_Data();
            // The preview control receives this control as its parent and lives inside
            // panelPreview, which scrolls it.
            m_ctr_eqa = new Q_CtrExpandedQuaderArray(this);
            this.panelPreview.Controls.Add(m_ctr_eqa);
            m_bIgnoreEvents = false;
        }

        public void setPreviewStrandCollection(Handler_StrandCollection handlerStrandCollection)
        {
            // Only stores the handler; the preview is built on Load or the next control change.
            m_handlerStrandCollection = handlerStrandCollection;
        }

        #endregion

        private void DlgWizard_PropNG_Load(object sender, System.EventArgs e)
        {
            m_bIgnoreEvents = true;
            // Pushes the stored data into the controls with events suppressed, then one
            // anyControlChanged call reads them back and builds the first preview.
            DataPropNG = m_dataProp;
            m_bIgnoreEvents = false;
            anyControlChanged();
        }

        public DlgWizard_PropNG_Data DataPropNG
        {
            get
            {
                // If neither radio is checked, m_Allocation keeps its previous value.
                if (radioallocTop.Checked) {
                    m_dataProp.m_Allocation = Allocation.allocTop;
                }
                if (radioallocBottom.Checked) {
                    m_dataProp.m_Allocation = Allocation.allocBottom;                   
                }
                m_dataProp.m_bOnlyConnection = checkBoxOnlyConnection.Checked;
                return m_dataProp;
            }

            set
            {
                m_bIgnoreEvents = true;
                // An Allocation value matching neither case leaves both radios as they are; the
                // setter never writes m_dataProp, the getter refreshes it.
                switch(value.m_Allocation) {
                    case Allocation.allocTop:
                        radioallocTop.Checked = true;
                        break;
                    case Allocation.allocBottom:
                        radioallocBottom.Checked = true;
                        break;                    
                }
                checkBoxOnlyConnection.Checked = value.m_bOnlyConnection;
                m_bIgnoreEvents = false;
            }
        }


        public void createPreviewExpandedQuader_Array()
        {
            // Without a handler, m_eqa keeps its previous array, which is null until one is built.
            if(m_handlerStrandCollection != null) {

                Quader_Array qa;
                m_handlerStrandCollection.buildQuaderArray(out qa, Modul.NG);

                m_eqa = new Q_ExpandedQuaderArray(qa);
            }
        }

        private void anyControlChanged()
        {
            if (!m_bIgnoreEvents) {
                m_dataProp = DataPropNG;
                if(m_handlerStrandCollection != null) {
                    // The current data goes into the handler's array before the quader array is
                    // rebuilt from it.
                    m_handlerStrandCollection.m_dataPropArray[3] = m_dataProp;
                    createPreviewExpandedQuader_Array();
                    m_ctr_eqa.SetNewExpandedQuaderArray(m_eqa);
                }
            }
        }

        private void radioallocTop_CheckedChanged(object sender, System.EventArgs e)
        {
            anyControlChanged();
        }

        private void radioallocBottom_CheckedChanged(object sender, System.EventArgs e)
        {
            anyControlChanged();
        }

        private void radioallocOnlyConnection_CheckedChanged(object sender, System.EventArgs e)
        {
            anyControlChanged();
        }

        /// <summary>
        /// First left-button move records the screen cursor position and shows a hand cursor; each
        /// later move shifts the scrollbars 20 against the drag and records the new position. For
        /// example, with Minimum 0 and Value 30, dragging right gives 10, and a further right drag
        /// is skipped because -10 is below Minimum.
        /// </summary>
        public void ReceiveMouseMoveFromCtrExpandedQuaderParent(MouseEventArgs e)
        {
            int iStep = 20;
            if (e.Button == MouseButtons.Left) {

                if (!m_bMouseDown) {
                    panelPreview.Cursor = Cursors.Hand;
                    m_MousePosX = System.Windows.Forms.Cursor.Position.X;
                    m_MousePosY = System.Windows.Forms.Cursor.Position.Y;
                    m_bMouseDown = true;
                }
                else {
                    if (System.Windows.Forms.Cursor.Position.X > m_MousePosX) {
                        if (panelPreview.HorizontalScroll.Value - iStep >= panelPreview.HorizontalScroll.Minimum)
                            panelPreview.HorizontalScroll.Value -= iStep;
                    }
                    else if (System.Windows.Forms.Cursor.Position.X < m_MousePosX) {
                        if (panelPreview.HorizontalScroll.Value + iStep <= panelPreview.HorizontalScroll.Maximum)
                            panelPreview.HorizontalScroll.Value += iStep;
                    }

                    if (System.Windows.Forms.Cursor.Position.Y > m_MousePosY) {
                        if (panelPreview.VerticalScroll.Value - iStep >= panelPreview.VerticalScroll.Minimum)
                            panelPreview.VerticalScroll.Value -= iStep;
                    }
                    else if (System.Windows.Forms.Cursor.Position.Y < m_MousePosY) {
                        if (panelPreview.VerticalScroll.Value + iStep <= panelPreview.VerticalScroll.Maximum)
                            panelPreview.VerticalScroll.Value += iStep;
                    }
                    m_MousePosX = System.Windows.Forms.Cursor.Position.X;
                    m_MousePosY = System.Windows.Forms.Cursor.Position.Y;
                }
            }
            else {
                // Any move without the left button ends the drag, so the next press starts from a
                // fresh position.
                panelPreview.Cursor = Cursors.Default;
                m_bMouseDown = false;
            }
        }

        private void checkBoxOnlyConnection_CheckedChanged(object sender, System.EventArgs e)
        {
            anyControlChanged();
        }
    }

}
