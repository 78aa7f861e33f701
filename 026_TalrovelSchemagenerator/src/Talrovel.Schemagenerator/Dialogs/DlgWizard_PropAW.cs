/*
 * Mirrors the wizard's option controls into a DlgWizard_PropAW_Data object and, on every change,
 * passes that object to slot 1 of the strand collection handler's data array, rebuilds a quader
 * array for Modul.AW and hands it to the preview control in panelPreview. m_bIgnoreEvents is
 * raised whenever controls are written from code, so their CheckedChanged events do not rebuild
 * the preview for each intermediate value. No preview is built until setPreviewStrandCollection
 * has supplied a handler. Dragging with the left button over the preview scrolls panelPreview.
 */
using System;
using System.Windows.Forms;

using Talrovel.ClassicPipeWork;
using Talrovel.UniversalPipeWork;

namespace Talrovel.Schemagenerator
{
    public partial class DlgWizard_PropAW : UserControl, I_CtrExpandedQuaderParent
    {
        /// <summary>
        /// The object the DataPropAW getter refreshes in place and returns.
        /// </summary>
        public DlgWizard_PropAW_Data m_dataProp;
        /// <summary>
        /// Lets Load apply the manufacturer defaults for coupling and fire protection only on the
        /// first load.
        /// </summary>
        public bool m_bFirstStart;
        private bool m_bIgnoreEvents;
        private Q_ExpandedQuaderArray m_eqa;
        private Handler_StrandCollection m_handlerStrandCollection;
        private Q_CtrExpandedQuaderArray m_ctr_eqa;
        /// <summary>
        /// Last cursor position in screen coordinates, since it is read from Cursor.Position, not
        /// from the event arguments.
        /// </summary>
        private int         m_MousePosX;
        private int         m_MousePosY;
        /// <summary>
        /// True while a left-button drag is under way: set on the first move with the button held,
        /// cleared on the first move without it.
        /// </summary>
        private bool        m_bMouseDown;

        public DlgWizard_PropAW()
        {
            // Stays true until the preview control exists, so CheckedChanged raised while the
            // designer sets Checked values does nothing.
            m_bIgnoreEvents = true;
            m_bFirstStart = true;
            m_bMouseDown = false;
            m_handlerStrandCollection = null;
            
            InitializeComponent();

            helpProvider1.HelpNamespace = MyGlobals.g_strHelpPath;
            
            m_dataProp = new DlgWizard_PropAW_Data();

            // The preview control is given this control as its parent.
            m_ctr_eqa = new Q_CtrExpandedQuaderArray(this);
            panelPreview.Controls.Add(m_ctr_eqa);

            m_bIgnoreEvents = false;
        }

        /// <summary>
        /// Only stores the handler; the preview is built on the next control change or on Load.
        /// </summary>
        public void setPreviewStrandCollection(Handler_StrandCollection handlerStrandCollection)
        {
            m_handlerStrandCollection = handlerStrandCollection;
        }

        private void DlgWizard_PropAW_Load(object sender, EventArgs e)
        {
            // Writes the stored options into the controls with events suppressed, then rebuilds
            // the preview once.
            m_bIgnoreEvents = true;

            DataPropAW = m_dataProp;

            m_bIgnoreEvents = false;

            anyControlChanged();

            if (m_bFirstStart)
            {
                // For "GEB" both boxes are checked, otherwise both cleared, overriding the stored
                // data; each box whose state actually changes raises CheckedChanged and rebuilds
                // the preview again.
                if (MyGlobals.g_strManufacturer == "GEB")
                {
                    checkBoxPipeCoupling.Checked = true;
                    checkBoxFireProtection.Checked = true;
                }
                else
                {
                    checkBoxPipeCoupling.Checked = false;
                    checkBoxFireProtection.Checked = false;
                }

                m_bFirstStart = false;
            }

        }

        /// <summary>
        /// The getter returns the same m_dataProp instance it updates. If neither radio button of a
        /// pair is checked, the matching field keeps its earlier value.
        /// </summary>
        public DlgWizard_PropAW_Data DataPropAW
        {
            get
            {
                if (radioallocTop.Checked)
                {
                    m_dataProp.m_Allocation = Allocation.allocTop;
                }
                if (radioallocBottom.Checked)
                {
                    m_dataProp.m_Allocation = Allocation.allocBottom;
                }

                m_dataProp.m_bOnlyConnection = checkBoxOnlyConnection.Checked;

                if (radiobranch45.Checked)
                {
                    m_dataProp.m_Branch = Branch.branch45;
                }
                if (radiobranch885.Checked)
                {
                    m_dataProp.m_Branch = Branch.branch885;
                }

                m_dataProp.m_bUseDoubleBranch = checkBoxUseDoubleBranch.Checked;

                m_dataProp.m_bGroundConnection = checkBoxGroundConnection.Checked;
                m_dataProp.m_bFireProtection = checkBoxFireProtection.Checked;
                m_dataProp.m_bPipeCoupling = checkBoxPipeCoupling.Checked;

                return m_dataProp;
            }
            set
            {
                m_bIgnoreEvents = true;

                // An allocation or branch value matching no case leaves the radio buttons as they
                // are; checking one radio button unchecks its sibling in the same group box.
                switch (value.m_Allocation)
                {
                    case Allocation.allocTop: {radioallocTop.Checked = true;} break;
                    case Allocation.allocBottom: {radioallocBottom.Checked = true;} break;
                }
                checkBoxOnlyConnection.Checked = value.m_bOnlyConnection;

                switch (value.m_Branch)
                {
                    case Branch.branch45:   {radiobranch45.Checked = true;} break;
                    case Branch.branch885:  {radiobranch885.Checked = true;} break;
                    
                }
                checkBoxUseDoubleBranch.Checked = value.m_bUseDoubleBranch;

                checkBoxGroundConnection.Checked = value.m_bGroundConnection;
                checkBoxFireProtection.Checked = value.m_bFireProtection;
                checkBoxPipeCoupling.Checked = value.m_bPipeCoupling;

                m_bIgnoreEvents = false;
            }
        }

        /// <summary>
        /// With no handler, m_eqa keeps its previous value, which is null before the first build.
        /// </summary>
        public void createPreviewExpandedQuader_Array()
        {
            if (m_handlerStrandCollection != null)
            {
                Quader_Array qa;

                m_handlerStrandCollection.buildQuaderArray(out qa, Modul.AW);
                m_eqa = new Q_ExpandedQuaderArray(qa);
            }
        }

        /// <summary>
        /// Switching a radio button raises CheckedChanged on both buttons of the pair, so this can
        /// run twice for one click.
        /// </summary>
        private void anyControlChanged()
        {
            if (!m_bIgnoreEvents)
            {
                m_dataProp = DataPropAW;

                if (m_handlerStrandCollection != null)
                {
                    // The handler receives the current options before buildQuaderArray is called.
                    m_handlerStrandCollection.m_dataPropArray[1] = m_dataProp;

                    createPreviewExpandedQuader_Array();
                    m_ctr_eqa.SetNewExpandedQuaderArray(m_eqa);
                }
            }
        }

        private void radioallocTop_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioallocBottom_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioallocOnlyConnection_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radiobranch885_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radiobranch45_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void checkBoxUseDoubleBranch_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void checkBoxGroundConnection_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void checkBoxFireProtection_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void checkBoxPipeCoupling_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        /// <summary>
        /// Scrolls panelPreview by a fixed 20 per move, ignoring how far the cursor went. The
        /// direction is inverted so the content follows the cursor: with HorizontalScroll.Value at
        /// 100, a move to the right gives 80, while at 10 the step would fall below Minimum 0 and
        /// nothing scrolls.
        /// </summary>
        public void ReceiveMouseMoveFromCtrExpandedQuaderParent(System.Windows.Forms.MouseEventArgs e)
        {
            int step = 20;

            if (e.Button == MouseButtons.Left)
            {
                if (m_bMouseDown == false)
                {
                    panelPreview.Cursor = Cursors.Hand;

                    m_MousePosX = System.Windows.Forms.Cursor.Position.X;
                    m_MousePosY = System.Windows.Forms.Cursor.Position.Y;

                    m_bMouseDown = true;
                }

                if (System.Windows.Forms.Cursor.Position.X > m_MousePosX)
                {
                    if (panelPreview.HorizontalScroll.Value - step >= panelPreview.HorizontalScroll.Minimum)
                    {
                        panelPreview.HorizontalScroll.Value -= step;
                    }
                }
                else if (System.Windows.Forms.Cursor.Position.X < m_MousePosX)
                {
                    if (panelPreview.HorizontalScroll.Value + step <= panelPreview.HorizontalScroll.Maximum)
                    {
                        panelPreview.HorizontalScroll.Value += step;
                    }
                }

                if (System.Windows.Forms.Cursor.Position.Y > m_MousePosY)
                {
                    if (panelPreview.VerticalScroll.Value - step >= panelPreview.VerticalScroll.Minimum)
                    {
                        panelPreview.VerticalScroll.Value -= step;
                    }
                }
                else if (System.Windows.Forms.Cursor.Position.Y < m_MousePosY)
                {
                    if (panelPreview.VerticalScroll.Value + step <= panelPreview.VerticalScroll.Maximum)
                    {
                        panelPreview.VerticalScroll.Value += step;
                    }
                }

                // Stores the new position so the next move is compared with this one.
                m_MousePosX = System.Windows.Forms.Cursor.Position.X;
                m_MousePosY = System.Windows.Forms.Cursor.Position.Y;
            }
            else
            {
                panelPreview.Cursor = Cursors.Default;
                m_bMouseDown = false;
            }
        }

        /// <summary>
        /// Mouse moves over the panel itself are routed through the same drag handling as those
        /// coming from the preview control.
        /// </summary>
        private void panelPreview_MouseMove(object sender, MouseEventArgs e)
        {
            ReceiveMouseMoveFromCtrExpandedQuaderParent(e);
        }

        private void checkBoxOnlyConnection_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }
    }
}
