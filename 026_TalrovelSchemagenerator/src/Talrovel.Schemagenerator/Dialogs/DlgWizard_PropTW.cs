/*
 * A WinForms user control for editing one DlgWizard_PropTW_Data object. The user sets allocation,
 * access side, circulation mode, loop and tee options and fitting types for several strand
 * sections, and the control draws a live preview. Almost every change handler funnels into
 * anyControlChanged. That method enforces the dependencies between options by disabling, forcing
 * or resetting choices. Unless m_bIgnoreEvents is set, it then reads every control back through
 * the DataPropTW getter, stores the result in slot 0 of the strand collection's property array and
 * rebuilds the preview. Combo box items are cbImage wrappers whose display text comes from
 * MyGlobals.g_PreviewImage by subtype, so both the getter and the setter map between subtype and
 * that text. The hosted preview control reports mouse moves back through
 * I_CtrExpandedQuaderParent, and a left-button drag scrolls the preview panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Talrovel.Schemagenerator
{
    /// <summary>
    /// Implements I_CtrExpandedQuaderParent so the preview control created in the constructor can
    /// hand its mouse moves back here for drag scrolling.
    /// </summary>
    public class DlgWizard_PropTW : UserControl, I_CtrExpandedQuaderParent
    {
        private System.ComponentModel.IContainer components;
        private RadioButton radioallocTop;
        private RadioButton radioallocBottom;
        private ComboBox cbStrandArmaTWZ;
        private ComboBox cbStrandArmaTWW;
        private ComboBox cbStrandArmaTW;
        private RadioButton radioAccessMid;
        private RadioButton radioAccessLeft;
        private RadioButton radioAccessRight;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private ComboBox comboBox7;
        private ComboBox comboBox8;
        private ComboBox comboBox9;
        private ComboBox comboBox10;
        private ComboBox comboBox11;
        private ComboBox comboBox12;
        private Panel panelPreview;
        private GroupBox groupBoxPreview;
        private CheckBox checkBoxOnlyConnection;
        private HelpProvider helpProvider1;
        private CheckBox checkBoxUseCircTW;
        private CheckBox chlastStrandArm;
        private TabControl tabControl1;
        private TabPage tabPage3;
        private TabPage tabPage5;
        private CheckBox cbBypass;
        /// <summary>
        /// The one data instance this control edits. The DataPropTW setter never replaces this
        /// reference; it only copies values into the controls. The next getter call writes the
        /// controls into this same instance and returns it.
        /// </summary>
        public DlgWizard_PropTW_Data m_dataProp;
        /// <summary>
        /// While true, anyControlChanged still applies its enable and reset rules but skips reading
        /// the controls back into m_dataProp and refreshing the preview. Both the constructor and
        /// the DataPropTW setter raise it.
        /// </summary>
        private bool m_bIgnoreEvents;
        /// <summary>
        /// Preview array rebuilt by createPreviewExpandedQuader_Array. It stays null until a strand
        /// collection handler has been set and a change has been processed.
        /// </summary>
        private Q_ExpandedQuaderArray m_eqa;
        /// <summary>
        /// Preview control hosted inside panelPreview. It is given this control as its parent so it
        /// can forward mouse moves.
        /// </summary>
        private Q_CtrExpandedQuaderArray m_ctr_eqa;
        /// <summary>
        /// Null until setPreviewStrandCollection is called. While it is null, changes update
        /// m_dataProp only and no preview array is built.
        /// </summary>
        private Handler_StrandCollection m_handlerStrandCollection;
        private ImageList imageList1;
        private ComboBox cbAccessTWW1;
        private ComboBox cbAccessTWW3;
        private ComboBox cbAccessTWW2;
        private ComboBox cbAccessTWZ2;
        private TabPage tabPage6;
        private Panel panel1;
        private Label label3;
        private Panel panel2;
        private Label label1;
        private Panel panel3;
        private ComboBox cbTeeTW;
        private Label label2;
        private CheckBox checkBoxTW_Loop;
        private Label label5;
        private ComboBox cbAccessTW1;
        private ComboBox cbAccessTW3;
        private ComboBox cbAccessTW2;
        private Panel panel4;
        private Panel panel5;
        private Label label8;
        private Label label7;
        private Panel panel6;
        private Label label9;
        private Panel panel7;
        private Label label6;
        private Panel panel8;
        private Button BtnHelpBypass;
        private RadioButton radioStatic;
        private RadioButton radioDynamic;
        private Label labelWarningTWK;
        private TabPage tabPage4;
        private Label labelWarningTWW;
        private Label label4;
        private CheckBox checkBoxTWW_Loop;
        private ComboBox cbTeeTWW;
        private RadioButton radioCirc6;
        private RadioButton radioCirc5;
        private RadioButton radioCirc4;
        private RadioButton radioCirc1;
        private RadioButton radioCirc2;
        private RadioButton radioCirc3;
        private ComboBox cbVAV_TW;
        private Label label10;
        private ComboBox cbVAV_TWW;
        private Label label11;
        private RadioButton radioallocThermischEntkoppelt;

        public DlgWizard_PropTW()
        {
            // Raised before the controls are created and filled. Change events fired while the
            // combo boxes are still empty then never reach the DataPropTW getter, whose casts need
            // a selected item in every box.
            m_bIgnoreEvents = true;
            m_handlerStrandCollection = null;
            
            InitializeComponent();
            helpProvider1.HelpNamespace = MyGlobals.g_strHelpPath;
            
            // With inliner support switched off globally, both inliner circulation choices start
            // disabled. anyControlChanged re-enables them only when this global flag is set.
            if (!MyGlobals.g_bInlinerEnable)
            {
                radioCirc4.Enabled = false;
                radioCirc6.Enabled = false;
            }

            // Must exist before fillComboBoxes runs, because that method preselects every combo
            // box from this object's default values.
            m_dataProp = new DlgWizard_PropTW_Data();
            
            // Passing this as parent is what lets the preview control call
            // ReceiveMouseMoveFromCtrExpandedQuaderParent during a drag.
            m_ctr_eqa = new Q_CtrExpandedQuaderArray(this);
            panelPreview.Controls.Add(m_ctr_eqa);

            // Runs while m_bIgnoreEvents is still true, so the SelectedIndexChanged events caused
            // by the preselection only apply the control rules.
            fillComboBoxes();

            // From here on, change events write the controls back into m_dataProp and refresh the
            // preview.
            m_bIgnoreEvents = false;
        }

        /// <summary>
        /// Stores the strand collection used for previews but builds nothing itself. The first
        /// preview appears on the next anyControlChanged pass, for example the one in the Load
        /// handler.
        /// </summary>
        public void setPreviewStrandCollection(Handler_StrandCollection handlerStrandCollection)
        {
            m_handlerStrandCollection = handlerStrandCollection;
        }

        /// <summary>
        /// Pushes the current data into the controls with events suppressed, then runs
        /// anyControlChanged once with the flag cleared. A strand collection set before the control
        /// loads therefore gets its first preview here, after all dependency rules have been
        /// applied.
        /// </summary>
        private void DlgWizard_PropTW_Load(object sender, EventArgs e)
        {
            m_bIgnoreEvents = true;
            DataPropTW = m_dataProp;
            m_bIgnoreEvents = false;

            // Runs with m_bIgnoreEvents false, so this pass also writes the controls into
            // m_dataProp and, if a handler is set, builds the preview.
            anyControlChanged();

            //scroll Autoscroll panelPreview aktiviert ist und der relevante bereich im relevanten bereich startet
            panelPreview.HorizontalScroll.Value = 541;
            // Both scroll values are assigned directly. ScrollProperties.Value throws when a value
            // lies outside Minimum..Maximum, so the preview content must be large enough for them.
            panelPreview.VerticalScroll.Value = 355;
        }

        /// <summary>
        /// Reading collects every control into m_dataProp and returns that instance. Writing copies
        /// a data object into the controls without changing which instance m_dataProp refers to.
        /// </summary>
        public DlgWizard_PropTW_Data DataPropTW
        {
            get
            {
                // Each group is read with separate ifs. Radio buttons in one container exclude
                // each other, so at most one matches; if none is checked, the previous value in
                // m_dataProp stays.
                if (radioallocTop.Checked == true)
                    m_dataProp.m_Allocation = Allocation.allocTop;
                if (radioallocBottom.Checked == true)
                    m_dataProp.m_Allocation = Allocation.allocBottom;
                if (radioallocThermischEntkoppelt.Checked == true)
                    m_dataProp.m_Allocation = Allocation.thermischEntkoppelt;

                m_dataProp.m_bOnlyConnection = checkBoxOnlyConnection.Checked;

                if (radioAccessLeft.Checked == true)
                    m_dataProp.m_Access = Access.accessLeft;
                if (radioAccessRight.Checked == true)
                    m_dataProp.m_Access = Access.accessRight;
                if (radioAccessMid.Checked == true)
                    m_dataProp.m_Access = Access.accessMid;
                
                m_dataProp.m_bTW_Loop = checkBoxTW_Loop.Checked;
                m_dataProp.m_bTWW_Loop = checkBoxTWW_Loop.Checked;

                // The six circulation radios all sit on tabPage4 and exclude each other.
                // radioCirc1 to radioCirc6 map in order to None, StrandConnected, FlatConnected,
                // Inliner, UseCircTWW and UseCircTWW_IL, and the setter uses the same mapping.
                if (radioCirc1.Checked == true)
                    m_dataProp.m_bCircType = CircType.None;
                if (radioCirc2.Checked == true)
                    m_dataProp.m_bCircType = CircType.StrandConnected;
                if (radioCirc3.Checked == true)
                    m_dataProp.m_bCircType = CircType.FlatConnected;
                if (radioCirc4.Checked == true)
                    m_dataProp.m_bCircType = CircType.Inliner;
                if (radioCirc5.Checked == true)
                    m_dataProp.m_bCircType = CircType.UseCircTWW;
                if (radioCirc6.Checked == true)
                    m_dataProp.m_bCircType = CircType.UseCircTWW_IL;

                m_dataProp.m_bUseCircTW = checkBoxUseCircTW.Checked;

                // The two radios collapse into one bool. Any state other than radioDynamic
                // checked, including neither radio checked, is stored as false.
                if (radioDynamic.Checked == true)
                    m_dataProp.m_bDynamicStroemungsteilerTW = true;
                else
                    m_dataProp.m_bDynamicStroemungsteilerTW =false;

                m_dataProp.m_bLastStrandArm = chlastStrandArm.Checked;
                m_dataProp.m_bBypass = cbBypass.Checked;

                // Each combo box must have a selected cbImage. A box without a selection yields
                // null from the cast, and the .Image access then throws NullReferenceException.
                m_dataProp.m_TW1 = ((cbImage)cbAccessTW1.SelectedItem).Image;
                m_dataProp.m_TW2 = ((cbImage)cbAccessTW2.SelectedItem).Image;
                m_dataProp.m_TW3 = ((cbImage)cbAccessTW3.SelectedItem).Image;
                m_dataProp.m_TWW1 = ((cbImage)cbAccessTWW1.SelectedItem).Image;
                m_dataProp.m_TWW2 = ((cbImage)cbAccessTWW2.SelectedItem).Image;
                m_dataProp.m_TWW3 = ((cbImage)cbAccessTWW3.SelectedItem).Image;
                m_dataProp.m_TWZ2 = ((cbImage)cbAccessTWZ2.SelectedItem).Image;
                m_dataProp.m_StrandArmaTW = ((cbImage)cbStrandArmaTW.SelectedItem).Image;
                m_dataProp.m_StrandArmaTWW = ((cbImage)cbStrandArmaTWW.SelectedItem).Image;
                m_dataProp.m_StrandArmaTWZ = ((cbImage)cbStrandArmaTWZ.SelectedItem).Image;

                m_dataProp.m_TeeTW = ((cbImage)cbTeeTW.SelectedItem).Image;
                m_dataProp.m_TeeTWW = ((cbImage)cbTeeTWW.SelectedItem).Image;
                m_dataProp.m_VAVTW = ((cbImage)cbVAV_TW.SelectedItem).Image;
                m_dataProp.m_VAVTWW = ((cbImage)cbVAV_TWW.SelectedItem).Image;
   
                // Returns the same object it just wrote into, so callers holding an earlier
                // reference see these values too.
                return m_dataProp;
            }
            set
            {
                // Raised so the change handlers triggered below only apply the control rules and
                // do not read half-applied controls back into m_dataProp.
                m_bIgnoreEvents = true;

                // An enum value outside the listed cases leaves that radio group as it was. The
                // same holds for the access and circulation switches below.
                switch (value.m_Allocation)
                {
                    case Allocation.allocTop:
                        radioallocTop.Checked = true;
                        break;
                    case Allocation.allocBottom:
                        radioallocBottom.Checked = true;
                        break;
                    case Allocation.thermischEntkoppelt:
                        radioallocThermischEntkoppelt.Checked = true;
                        break;
                }

                switch (value.m_Access)
                {
                    case Access.accessLeft:
                        radioAccessLeft.Checked = true;
                        break;
                    case Access.accessRight:
                        radioAccessRight.Checked = true;
                        break;
                    case Access.accessMid:
                        radioAccessMid.Checked = true;
                        break;
                }

                checkBoxOnlyConnection.Checked = value.m_bOnlyConnection;
                checkBoxTW_Loop.Checked=value.m_bTW_Loop;
                checkBoxTWW_Loop.Checked=value.m_bTWW_Loop;

                switch (value.m_bCircType)
                {
                    case CircType.None:
                        radioCirc1.Checked = true;
                        break;
                    case CircType.StrandConnected:
                        radioCirc2.Checked = true;
                        break;
                    case CircType.FlatConnected:
                        radioCirc3.Checked = true;
                        break;
                    case CircType.Inliner:
                        radioCirc4.Checked = true;
                        break;
                    case CircType.UseCircTWW:
                        radioCirc5.Checked = true;
                        break;
                    case CircType.UseCircTWW_IL:
                        radioCirc6.Checked = true;
                        break;
                }

                checkBoxUseCircTW.Checked = value.m_bUseCircTW;

                // Both radios are set explicitly so the pair matches the bool even if neither was
                // checked before.
                if (value.m_bDynamicStroemungsteilerTW == true)
                {
                    radioDynamic.Checked = true;
                    radioStatic.Checked = false;
                }
                else
                {
                    radioStatic.Checked = true;
                    radioDynamic.Checked = false;
                }

                cbBypass.Checked = value.m_bBypass;
                chlastStrandArm.Checked = value.m_bLastStrandArm;

                // Setting Text to a name that matches an item selects that item, because
                // cbImage.ToString returns the same g_PreviewImage name. Each enum value is used
                // as an index, so it must lie inside g_PreviewImage.
                cbAccessTW1.Text = MyGlobals.g_PreviewImage[(int)value.m_TW1].m_strRealName;
                cbAccessTW2.Text = MyGlobals.g_PreviewImage[(int)value.m_TW2].m_strRealName;
                cbAccessTW3.Text = MyGlobals.g_PreviewImage[(int)value.m_TW3].m_strRealName;
                cbAccessTWW1.Text = MyGlobals.g_PreviewImage[(int)value.m_TWW1].m_strRealName;
                cbAccessTWW2.Text = MyGlobals.g_PreviewImage[(int)value.m_TWW2].m_strRealName;
                cbAccessTWW3.Text = MyGlobals.g_PreviewImage[(int)value.m_TWW3].m_strRealName;
                cbAccessTWZ2.Text = MyGlobals.g_PreviewImage[(int)value.m_TWZ2].m_strRealName;
                cbStrandArmaTW.Text = MyGlobals.g_PreviewImage[(int) value.m_StrandArmaTW].m_strRealName;
                cbStrandArmaTWW.Text = MyGlobals.g_PreviewImage[(int) value.m_StrandArmaTWW].m_strRealName;
                cbStrandArmaTWZ.Text = MyGlobals.g_PreviewImage[(int) value.m_StrandArmaTWZ].m_strRealName;
                cbTeeTW.Text = MyGlobals.g_PreviewImage[(int)value.m_TeeTW].m_strRealName;
                cbTeeTWW.Text = MyGlobals.g_PreviewImage[(int)value.m_TeeTWW].m_strRealName;
                cbVAV_TW.Text= MyGlobals.g_PreviewImage[(int)value.m_VAVTW].m_strRealName;
                cbVAV_TWW.Text = MyGlobals.g_PreviewImage[(int)value.m_VAVTWW].m_strRealName;
              
                // Cleared unconditionally rather than restored, so a caller that raised the flag
                // before assigning finds it false afterwards.
                m_bIgnoreEvents = false;
            }
        }

        /// <summary>
        /// Asks the strand collection to build its quader array for Modul.TW and wraps it in a new
        /// expanded array for the preview. With no handler set, m_eqa keeps its previous value.
        /// </summary>
        public void createPreviewExpandedQuader_Array()
        {
            if (m_handlerStrandCollection != null)
            {
                Quader_Array qa_of_strCollection;
                m_handlerStrandCollection.buildQuaderArray(out qa_of_strCollection, Modul.TW);
                m_eqa = new Q_ExpandedQuaderArray(qa_of_strCollection);
            }
        }

        /// <summary>
        /// The central rule engine, called by nearly every change handler and once on Load. It
        /// enables, disables, forces or resets dependent controls, then optionally pushes the state
        /// to data and preview. Setting Checked or Text here raises further change events, so the
        /// method often runs again nested inside itself until the controls stop changing.
        /// </summary>
        private void anyControlChanged()
        {
            // While this flag is raised, the handlers for the access radios,
            // checkBoxOnlyConnection and radioCirc3 skip their own anyControlChanged call as this
            // block flips them. Controls changed later in this method are not guarded and re-enter
            // through their handlers.
            m_StopReentrance = true;
            // With radioallocThermischEntkoppelt, mid access and only-connection are forced off
            // and disabled. If radioCirc3 is also checked, left access is moved to right and
            // disabled as well. Example: ThermischEntkoppelt with Mid checked ends with Right
            // checked and Mid greyed out.
            if (radioallocThermischEntkoppelt.Checked == true)
            {
                if (radioAccessMid.Checked == true)
                {
                    radioAccessMid.Checked = false;
                    radioAccessRight.Checked = true;
                }

                if (checkBoxOnlyConnection.Checked == true)
                {
                    checkBoxOnlyConnection.Checked = false;
                }

                if (radioCirc3.Checked == true)
                {
                    if (radioAccessLeft.Checked == true)
                    {
                        radioAccessLeft.Checked = false;
                        radioAccessRight.Checked = true;
                    }
                    radioAccessLeft.Enabled = false;
                }
                else
                {
                    radioAccessLeft.Enabled = true;
                }

                radioAccessMid.Enabled = false;
                checkBoxOnlyConnection.Enabled = false;
            }
            else
            {
                radioAccessMid.Enabled = true;
                checkBoxOnlyConnection.Enabled = true;
                radioAccessLeft.Enabled = true;
            }
            m_StopReentrance = false;

            // The circulation checkbox forces the TW loop on and locks it, and it unlocks the
            // static/dynamic choice. Without it the loop is free and static/dynamic are disabled.
            // Setting checkBoxTW_Loop.Checked fires its handler, which calls this method again.
            if (checkBoxUseCircTW.Checked == true)
            {
                checkBoxTW_Loop.Enabled = false;
                checkBoxTW_Loop.Checked = true;
                radioStatic.Enabled = true;
                radioDynamic.Enabled = true;
            }
            else
            {
                checkBoxTW_Loop.Enabled = true;
                radioStatic.Enabled = false;
                radioDynamic.Enabled = false;
            }

            // With top allocation, a cbTeeTW showing the name at index 10 is switched to index 9.
            // Otherwise, a cbTeeTWW showing index 52 is switched to index 51. Because of the else
            // if, only one box changes per pass. The Text change fires SelectedIndexChanged, and
            // the nested pass then checks the other box.
            if (radioallocTop.Checked == true)
            {
                bool allowMessageTW = false;
                if (cbTeeTW.Text == MyGlobals.g_PreviewImage[10].m_strRealName)
                {
                    allowMessageTW = true;
                    cbTeeTW.Text = MyGlobals.g_PreviewImage[9].m_strRealName;
                }
                else if (cbTeeTWW.Text == MyGlobals.g_PreviewImage[52].m_strRealName)
                {
                    allowMessageTW = true;
                    cbTeeTWW.Text = MyGlobals.g_PreviewImage[51].m_strRealName;
                }

                // The message is shown once per box that was reset, so a pass that resets a box
                // may be followed by a second message from the nested pass.
                if (allowMessageTW == true)
                {
                    string strMB = string.Format(@"Die Auswahl ""{0}"" ist bei der Variante Objektanschluss von Oben nicht möglich und wurde auf die Auswahl ""{1}"" zurückgesetzt", ResString.X_DoppelDose, ResString.X_Abzweig);
                    MessageBox.Show(strMB);
                }

            }

            // Top allocation combined with the circulation checkbox makes checkBoxOnlyConnection
            // unavailable and clears it if it was checked.
            if (radioallocTop.Checked == true && checkBoxUseCircTW.Checked == true)
            {
                checkBoxOnlyConnection.Enabled = false;
                if(checkBoxOnlyConnection.Checked==true)
                    checkBoxOnlyConnection.Checked=false;
            }
            else
            {
                checkBoxOnlyConnection.Enabled = true;
            }

            // Top allocation excludes the two inliner modes, radioCirc4 and radioCirc6. A checked
            // one falls back to radioCirc1, and both are disabled. Outside top allocation they
            // return only when inliner support is enabled globally.
            if (radioallocTop.Checked == true)
            {
                if (radioCirc6.Checked)
                {
                    radioCirc6.Checked = false;
                    radioCirc1.Checked = true;
                }
                if (radioCirc4.Checked)
                {
                    radioCirc4.Checked = false;
                    radioCirc1.Checked = true;
                }
                radioCirc6.Enabled = false;
                radioCirc4.Enabled = false;
            }
            else
            {
                if (MyGlobals.g_bInlinerEnable == true)
                {
                    radioCirc6.Enabled = true;
                    radioCirc4.Enabled = true;
                }
            }
            
            if (radioCirc1.Checked == false)
            {
                checkBoxTWW_Loop.Enabled = false;
            }
            else
            {
                checkBoxTWW_Loop.Enabled = true;
            }

            // radioCirc5, radioCirc6, or radioCirc3 together with radioallocThermischEntkoppelt,
            // force the TWW loop on and lock it.
            if (radioCirc5.Checked == true || radioCirc6.Checked == true || (radioCirc3.Checked == true && radioallocThermischEntkoppelt.Checked == true))
            {
                checkBoxTWW_Loop.Checked = true;
                checkBoxTWW_Loop.Enabled = false;
            }
            else
            {
                checkBoxTWW_Loop.Enabled = true;
            }

            // The tee combo boxes are usable only while at least one loop checkbox is checked;
            // both are enabled or disabled together.
            if (checkBoxTW_Loop.Checked == true || checkBoxTWW_Loop.Checked == true)
            {
                cbTeeTWW.Enabled = true;
                cbTeeTW.Enabled = true;
            }
            else
            {
                cbTeeTWW.Enabled = false;
                cbTeeTW.Enabled = false;
            }

            // radioCirc5 and radioCirc6 lock all three TWW access boxes. With radioCirc3 they stay
            // usable, but TWW2 or TWW3 showing the name at index 69 is switched to the name at
            // index 57.
            if (radioCirc5.Checked == true || radioCirc6.Checked == true)
            {
                cbAccessTWW1.Enabled = false;
                cbAccessTWW2.Enabled = false;
                cbAccessTWW3.Enabled = false;
            }
            else if (radioCirc3.Checked == true)
            {
                cbAccessTWW1.Enabled = true;
                cbAccessTWW2.Enabled = true;
                cbAccessTWW3.Enabled = true;

                if (cbAccessTWW2.Text == MyGlobals.g_PreviewImage[69].m_strRealName)
                    cbAccessTWW2.Text = MyGlobals.g_PreviewImage[57].m_strRealName;

                if (cbAccessTWW3.Text == MyGlobals.g_PreviewImage[69].m_strRealName)
                    cbAccessTWW3.Text = MyGlobals.g_PreviewImage[57].m_strRealName;
            }
            else
            {
                cbAccessTWW1.Enabled = true;
                cbAccessTWW2.Enabled = true;
                cbAccessTWW3.Enabled = true;
            }

            // The circulation checkbox locks all three TW access boxes; unchecking it unlocks them
            // again.
            if (checkBoxUseCircTW.Checked == true)
            {
                cbAccessTW1.Enabled = false;
                cbAccessTW2.Enabled = false;
                cbAccessTW3.Enabled = false;
            }
            else
            {
                cbAccessTW1.Enabled = true;
                cbAccessTW2.Enabled = true;
                cbAccessTW3.Enabled = true;
            }

            // Skipped while the setter or constructor is filling controls. Otherwise the controls
            // are read into m_dataProp and, if a handler exists, the preview is rebuilt.
            if (!m_bIgnoreEvents)
            {
                m_dataProp = DataPropTW;
                if (m_handlerStrandCollection != null)
                {
                    // The data is written into slot 0 of the handler's property array before the
                    // array is built, so the new preview reflects this change.
                    m_handlerStrandCollection.m_dataPropArray[0] = m_dataProp;
                    createPreviewExpandedQuader_Array();
                    m_ctr_eqa.SetNewExpandedQuaderArray(m_eqa);
                }
            }

            // Runs after the data push. With radioCirc3, if both cbStrandArmaTWZ and cbAccessTWZ2
            // hold one of the two strang valve subtypes, cbStrandArmaTWZ is switched to the name
            // at index 107. That switch fires its handler, and the nested pass pushes the
            // corrected data again.
            if (radioCirc3.Checked == true)
            {
                cbImage strangArma = (cbImage)cbStrandArmaTWZ.SelectedItem;
                cbImage accessTWZ = (cbImage)cbAccessTWZ2.SelectedItem;
                // Either box can still be empty while the constructor fills them, so both items
                // are checked for null before isEqual is called.
                if (strangArma != null && accessTWZ != null)
                {
                    if ((strangArma.isEqual(ImageSubType.TWZ_StrangStockwerksVentil) == true) || (strangArma.isEqual(ImageSubType.TWZ_StrangRegAutoVentil) == true))
                    {
                        bool repair = false;
                        if ((accessTWZ.isEqual(ImageSubType.TWZ_StrangStockwerksVentil) == true) || (accessTWZ.isEqual(ImageSubType.TWZ_StrangRegAutoVentil) == true))
                            repair = true;
                        
                        if (repair == true)
                            cbStrandArmaTWZ.Text = MyGlobals.g_PreviewImage[107].m_strRealName;
                    }
                }
            }

            // Both warning labels are shown with a border whenever top allocation meets any
            // circulation option (checkbox, radioCirc5 or radioCirc6). Otherwise both are blanked
            // and unframed. The TWW label copies the TWK text.
            if (radioallocTop.Checked == true && (checkBoxUseCircTW.Checked == true || radioCirc5.Checked == true || radioCirc6.Checked))
            {
                labelWarningTWK.BorderStyle = BorderStyle.FixedSingle;
                labelWarningTWK.Text = "Achtung:\nVereinfachte Darstellung\nder Strömungsteiler in\nder oberen Verteilung";
                labelWarningTWW.BorderStyle = BorderStyle.FixedSingle;
                labelWarningTWW.Text = labelWarningTWK.Text;
            }
            else
            {
                labelWarningTWK.BorderStyle = BorderStyle.None;
                labelWarningTWK.Text = "";

                labelWarningTWW.BorderStyle = BorderStyle.None;
                labelWarningTWW.Text = "";
            }
        }

        /// <summary>
        /// Adds a fixed list of cbImage items to each box; the order of Add calls is the dropdown
        /// order. Each box is then preselected by setting Text to the name of m_dataProp's default
        /// subtype. A default that is not among a box's items matches no entry.
        /// </summary>
        private void fillComboBoxes()
        {
            cbTeeTW.Items.Add(new cbImage(ImageSubType.TW_SpuelAbzweig));
            cbTeeTW.Items.Add(new cbImage(ImageSubType.TW_Abzweig));
            cbTeeTW.Items.Add(new cbImage(ImageSubType.TW_DoppelDose));
            cbTeeTW.Text=MyGlobals.g_PreviewImage[(int)m_dataProp.m_TeeTW].m_strRealName;

            cbTeeTWW.Items.Add(new cbImage(ImageSubType.TWW_SpuelAbzweig));
            cbTeeTWW.Items.Add(new cbImage(ImageSubType.TWW_Abzweig));
            cbTeeTWW.Items.Add(new cbImage(ImageSubType.TWW_DoppelDose));
            cbTeeTWW.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TeeTWW].m_strRealName;

            cbVAV_TW.Items.Add(new cbImage(ImageSubType.TW_SpuelAbzweigVentil));
            cbVAV_TW.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrVentil));
            cbVAV_TW.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_VAVTW].m_strRealName;

            cbVAV_TWW.Items.Add(new cbImage(ImageSubType.TWW_SpuelAbzweigVentil));
            cbVAV_TWW.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrVentil));
            cbVAV_TWW.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_VAVTWW].m_strRealName;

            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_Anschlussteil));
            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_Rohr));
            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_Nutzungseinheit));
            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_Ventil));
            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_SpuelAbzweigVentil));
            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_KFRVentil));
            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrVentil));
            cbAccessTW1.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrHahn));
            cbAccessTW1.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TW1].m_strRealName;

            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_Rohr));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_DruckminderVentil));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_Zaehler));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_SpuelAbzweigVentil));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_Anschlussteil));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_Nutzungseinheit));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_Ventil));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_KFRVentil));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrVentil));
            cbAccessTW2.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrHahn));
            cbAccessTW2.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TW2].m_strRealName;

            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_Rohr));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_Zaehler));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_Ventil));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_SpuelAbzweigVentil));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_KFRVentil));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrVentil));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrHahn));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_DruckminderVentil));
            cbAccessTW3.Items.Add(new cbImage(ImageSubType.TW_Filter));
            cbAccessTW3.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TW3].m_strRealName;

            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_Anschlussteil));
            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_Rohr));
            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_Ventil));
            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_Nutzungseinheit));
            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_SpuelAbzweigVentil));
            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_KFRVentil));
            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrVentil));
            cbAccessTWW1.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrHahn));
            cbAccessTWW1.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TWW1].m_strRealName;

            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_Rohr));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_DruckminderVentil));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_Zaehler));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_SpuelAbzweigVentil));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_Anschlussteil));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_Nutzungseinheit));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_Ventil));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_KFRVentil));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrVentil));
            cbAccessTWW2.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrHahn));
            cbAccessTWW2.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TWW2].m_strRealName;

            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_Rohr));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_Zaehler));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_Ventil));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_SpuelAbzweigVentil));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_KFRVentil));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrVentil));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrHahn));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_DruckminderVentil));
            cbAccessTWW3.Items.Add(new cbImage(ImageSubType.TWW_Filter));
            cbAccessTWW3.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TWW3].m_strRealName;

            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_Rohr));
            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_Ventil));
            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_KFRVentil));
            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_StrangRegulationsVentil));
            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_StrangRegAutoVentil));
            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_StrangStockwerksVentil));
            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_KugelAbsperrVentil));
            cbAccessTWZ2.Items.Add(new cbImage(ImageSubType.TWZ_KugelAbsperrHahn));
            cbAccessTWZ2.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_TWZ2].m_strRealName;

            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_Rohr));
            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_Ventil));
            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_KFRVentil));
            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_KugelAbsperrVentil));
            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_RohrUnterbrecher));
            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_Rueckflussverh));
            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_Unterbrechung));
            cbStrandArmaTW.Items.Add(new cbImage(ImageSubType.TW_Ventil_Entleerung));
            cbStrandArmaTW.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_StrandArmaTW].m_strRealName;

            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_Rohr));
            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_Ventil));
            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_KFRVentil));
            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_KugelAbsperrVentil));
            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_RohrUnterbrecher));
            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_Rueckflussverh));
            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_Unterbrechung));
            cbStrandArmaTWW.Items.Add(new cbImage(ImageSubType.TWW_Ventil_Entleerung));
            cbStrandArmaTWW.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_StrandArmaTWW].m_strRealName;

            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_Rohr));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_Ventil));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_KFRVentil));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_KugelAbsperrVentil));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_RohrUnterbrecher));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_Rueckflussverh));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_StrangRegulationsVentil));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_StrangRegAutoVentil));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_StrangStockwerksVentil));
            cbStrandArmaTWZ.Items.Add(new cbImage(ImageSubType.TWZ_Unterbrechung));
            cbStrandArmaTWZ.Text = MyGlobals.g_PreviewImage[(int)m_dataProp.m_StrandArmaTWZ].m_strRealName;
        }

        /// <summary>
        /// Runs whenever radioallocTop changes state. If radioCirc5 or radioCirc6 is active, the
        /// circulation checkbox is on and bottom is checked at that moment, a message is shown and
        /// the selection is forced back to top. Otherwise the rules run normally.
        /// </summary>
        private void radioallocTop_CheckedChanged(object sender, EventArgs e)
        {
            if (radioCirc5.Checked == true || radioCirc6.Checked == true)
            {
                if (checkBoxUseCircTW.Checked == true && radioallocBottom.Checked == true)
                {
                    MessageBox.Show(ResString.ZMB_HygCombo1);
                    // Setting these states raises the allocation handlers again; in that nested
                    // call bottom is no longer checked, so it goes straight to anyControlChanged.
                    radioallocTop.Checked = true;
                    radioallocBottom.Checked = false;
                }
                else
                {

                    anyControlChanged();
                }
            }
            else
            {

                anyControlChanged();
            }
        }

        private void radioallocBottom_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioallocOnlyConnection_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        /// <summary>
        /// Guarded by m_StopReentrance so the access flips made inside anyControlChanged do not
        /// start a nested pass midway through its first block.
        /// </summary>
        private void radioAccessRight_CheckedChanged(object sender, EventArgs e)
        {
            if (m_StopReentrance == false)
                anyControlChanged();
        }

        private void radioAccessLeft_CheckedChanged(object sender, EventArgs e)
        {
            if (m_StopReentrance == false)
                anyControlChanged();
        }
        private void radioAccessMid_CheckedChanged(object sender, EventArgs e)
        {
            if (m_StopReentrance == false)
                anyControlChanged();
        }

        /// <summary>
        /// Turning the circulation checkbox on with bottom allocation and radioCirc5 or radioCirc6
        /// is refused for the circulation mode instead: a message is shown and radioCirc2 is
        /// selected. The rules then run, and for the one manufacturer code compared here cbTeeTW is
        /// set to the name at index 11.
        /// </summary>
        private void checkBoxUseCircTW_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUseCircTW.Checked == true)
            {
                if (radioallocBottom.Checked == true)
                {
                    if (radioCirc5.Checked == true || radioCirc6.Checked == true)
                    {
                        MessageBox.Show(ResString.ZMB_HygCombo2);
                        radioCirc5.Checked = false;
                        radioCirc6.Checked = false;
                        radioCirc2.Checked = true;
                    }
                }
            }
            anyControlChanged();
            // Placed after anyControlChanged so the rules of this call cannot undo it. Its
            // SelectedIndexChanged still triggers one more rule pass.
            if (MyGlobals.g_strManufacturer == "GEB" && checkBoxUseCircTW.Checked == true)
                cbTeeTW.Text = MyGlobals.g_PreviewImage[11].m_strRealName;
        }

        private void checkBoxUseCircTWW_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        /// <summary>
        /// Same order as in the circulation handler: rules first, then, for the compared
        /// manufacturer code and a checked loop, cbTeeTWW is set to the name at index 55.
        /// </summary>
        private void checkBoxTWW_Loop_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
            if (MyGlobals.g_strManufacturer == "GEB" && checkBoxTWW_Loop.Checked == true)
                cbTeeTWW.Text = MyGlobals.g_PreviewImage[55].m_strRealName;
        }

        /// <summary>
        /// For the compared manufacturer code, checking the TW loop selects the name at index 11 in
        /// cbTeeTW after the rules have run.
        /// </summary>
        private void checkBoxTW_Loop_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
            if (MyGlobals.g_strManufacturer == "GEB" && checkBoxTW_Loop.Checked == true)
                cbTeeTW.Text = MyGlobals.g_PreviewImage[11].m_strRealName;
        }

        private void checkBoxCircConnected_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioCirculationLast_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioCirculationAll_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioCirculationStrand_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTW1_SelectedIndexChanged(object sender, EventArgs e)
        {
                anyControlChanged();
        }

        private void cbAccessTW2_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTW3_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTWW1_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTWW2_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTWW3_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTWZ1_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTWZ2_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTWZ3_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbStrandArmaTW_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbStrandArmaTWW_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbStrandArmaTWZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }


        private void cbTeeTW_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbTeeTWW_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTW1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTW2_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbAccessTW3_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void chlastStrandArm_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }
        /// <summary>
        /// Wizard verarbeitet die eventargs
        /// </summary>
        /// <param name="e"></param>
        public void ReceiveMouseMoveFromCtrExpandedQuaderParent(MouseEventArgs e)
        {
            // Scroll amount in pixels applied per mouse move event, on each axis that moved.
            int iStep = 20;
            if (e.Button == MouseButtons.Left)
            {
                // The first move with the left button down records the cursor's screen position as
                // the reference and shows the hand cursor.
                if (m_bMouseDown == false)
                {
                    panelPreview.Cursor = Cursors.Hand;
                    m_MousePosX = Cursor.Position.X;
                    m_MousePosY = Cursor.Position.Y;

                    m_bMouseDown = true;
                }
                // The panel scrolls against the cursor direction, so the content follows the drag.
                // Example: with HorizontalScroll.Value 541 and the cursor moving right, Value
                // becomes 521, provided 521 is not below Minimum.
                if (Cursor.Position.X > m_MousePosX)
                {
                    if (panelPreview.HorizontalScroll.Value - iStep >= panelPreview.HorizontalScroll.Minimum)
                        panelPreview.HorizontalScroll.Value -= iStep;
                }
                else if (Cursor.Position.X < m_MousePosX)
                {
                    // A step that would pass Maximum is skipped entirely rather than clamped, so
                    // near the edges the view stops short by up to 19 pixels.
                    if (panelPreview.HorizontalScroll.Value + iStep <= panelPreview.HorizontalScroll.Maximum)
                        panelPreview.HorizontalScroll.Value += iStep;
                }

                if (Cursor.Position.Y > m_MousePosY)
                {
                    if (panelPreview.VerticalScroll.Value - iStep >= panelPreview.VerticalScroll.Minimum)
                        panelPreview.VerticalScroll.Value -= iStep;
                }
                else if (Cursor.Position.Y < m_MousePosY)
                {
                    if (panelPreview.VerticalScroll.Value + iStep <= panelPreview.VerticalScroll.Maximum)
                        panelPreview.VerticalScroll.Value += iStep;
                }
                // The reference is updated after every move, so each event compares against the
                // previous event only and not against the drag start.
                m_MousePosX = Cursor.Position.X;
                m_MousePosY = Cursor.Position.Y;
            }
            else
            {
                // Any move without the left button ends the drag: the default cursor returns and
                // the next button-down move records a fresh reference.
                panelPreview.Cursor = Cursors.Default;
                m_bMouseDown = false;
            }
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {

        }

        private void radioCirc1_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioCirc2_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        /// <summary>
        /// Guarded like the access radios, because anyControlChanged reads radioCirc3 inside its
        /// m_StopReentrance block.
        /// </summary>
        private void radioCirc3_CheckedChanged(object sender, EventArgs e)
        {
            if (m_StopReentrance == false)
                anyControlChanged();
        }

        private void radioCirc4_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        /// <summary>
        /// Selecting radioCirc5 while the circulation checkbox is on under bottom allocation clears
        /// that checkbox and shows a message. This mirrors the rule in
        /// checkBoxUseCircTW_CheckedChanged from the other side. Clearing the checkbox fires its
        /// handler, so the rules run once there and once more below.
        /// </summary>
        private void radioCirc5_CheckedChanged(object sender, EventArgs e)
        {
            if (radioCirc5.Checked == true)
            {
                if (checkBoxUseCircTW.Checked == true)
                {
                    if (radioallocBottom.Checked == true)
                    {
                        checkBoxUseCircTW.Checked = false;
                        ShowMessageTWHygAndTWWDynNotAllowed();
                    }
                }
            }
            anyControlChanged();
        }

        /// <summary>
        /// Same rule as for radioCirc5, applied to radioCirc6.
        /// </summary>
        private void radioCirc6_CheckedChanged(object sender, EventArgs e)
        {
            if (radioCirc6.Checked == true)
            {
                if (checkBoxUseCircTW.Checked == true)
                {
                    if (radioallocBottom.Checked == true)
                    {
                        checkBoxUseCircTW.Checked = false;
                        ShowMessageTWHygAndTWWDynNotAllowed();
                    }
                }
            }
            anyControlChanged();
        }

        /// <summary>
        /// Shared by the radioCirc5 and radioCirc6 handlers for the refused combination of
        /// circulation checkbox and bottom allocation.
        /// </summary>
        private void ShowMessageTWHygAndTWWDynNotAllowed()
        {
            MessageBox.Show(ResString.ZMB_HygCombo3);
        }

        /// <summary>
        /// Guarded because anyControlChanged clears this checkbox inside its m_StopReentrance
        /// block.
        /// </summary>
        private void checkBoxOnlyConnection_CheckedChanged(object sender, EventArgs e)
        {
            if (m_StopReentrance == false)
                anyControlChanged();
        }

        /// <summary>
        /// Drag state for ReceiveMouseMoveFromCtrExpandedQuaderParent: whether a left-button drag
        /// is in progress, and the last cursor position in screen coordinates.
        /// </summary>
        private bool m_bMouseDown=false;
        private int m_MousePosX=0;
        private int m_MousePosY=0;

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbUseCounter_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void chBypass_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        /// <summary>
        /// Raised only around the first block of anyControlChanged; read by the guarded access,
        /// only-connection and radioCirc3 handlers.
        /// </summary>
        bool m_StopReentrance = false;



        /// <summary>
        /// Aufruf des Bypass Help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnHelpBypass_Click(object sender, EventArgs e)
        {
            // Opens the named topic in the help file given by MyGlobals.g_strHelpPath, the same
            // file helpProvider1 is pointed at in the constructor.
            Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Bypass_in_der_Verteilleitung.htm");
        }

        private void radioStatic_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioDynamic_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbVAV_TW_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void cbVAV_TWW_SelectedIndexChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void radioallocThermischEntkoppelt_CheckedChanged(object sender, EventArgs e)
        {
            anyControlChanged();
        }

        private void tabPage5_Click(object sender, EventArgs e)
        {

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void panel4_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer's component container, which owns imageList1, before the base
        /// class releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgWizard_PropTW));
            this.chlastStrandArm = new System.Windows.Forms.CheckBox();
            this.cbStrandArmaTWZ = new System.Windows.Forms.ComboBox();
            this.cbStrandArmaTWW = new System.Windows.Forms.ComboBox();
            this.cbStrandArmaTW = new System.Windows.Forms.ComboBox();
            this.radioallocBottom = new System.Windows.Forms.RadioButton();
            this.radioallocTop = new System.Windows.Forms.RadioButton();
            this.checkBoxOnlyConnection = new System.Windows.Forms.CheckBox();
            this.radioAccessMid = new System.Windows.Forms.RadioButton();
            this.radioAccessRight = new System.Windows.Forms.RadioButton();
            this.radioAccessLeft = new System.Windows.Forms.RadioButton();
            this.checkBoxUseCircTW = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this.comboBox10 = new System.Windows.Forms.ComboBox();
            this.comboBox11 = new System.Windows.Forms.ComboBox();
            this.comboBox12 = new System.Windows.Forms.ComboBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.radioallocThermischEntkoppelt = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cbAccessTWZ2 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbAccessTWW1 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbAccessTWW2 = new System.Windows.Forms.ComboBox();
            this.cbAccessTWW3 = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbAccessTW1 = new System.Windows.Forms.ComboBox();
            this.cbAccessTW3 = new System.Windows.Forms.ComboBox();
            this.cbAccessTW2 = new System.Windows.Forms.ComboBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.BtnHelpBypass = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cbBypass = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.cbVAV_TWW = new System.Windows.Forms.ComboBox();
            this.labelWarningTWW = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxTWW_Loop = new System.Windows.Forms.CheckBox();
            this.cbTeeTWW = new System.Windows.Forms.ComboBox();
            this.radioCirc6 = new System.Windows.Forms.RadioButton();
            this.radioCirc5 = new System.Windows.Forms.RadioButton();
            this.radioCirc4 = new System.Windows.Forms.RadioButton();
            this.radioCirc1 = new System.Windows.Forms.RadioButton();
            this.radioCirc2 = new System.Windows.Forms.RadioButton();
            this.radioCirc3 = new System.Windows.Forms.RadioButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.labelWarningTWK = new System.Windows.Forms.Label();
            this.radioDynamic = new System.Windows.Forms.RadioButton();
            this.radioStatic = new System.Windows.Forms.RadioButton();
            this.cbVAV_TW = new System.Windows.Forms.ComboBox();
            this.cbTeeTW = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxTW_Loop = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxPreview.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // chlastStrandArm
            // 
            resources.ApplyResources(this.chlastStrandArm, "chlastStrandArm");
            this.chlastStrandArm.Name = "chlastStrandArm";
            this.helpProvider1.SetShowHelp(this.chlastStrandArm, ((bool)(resources.GetObject("chlastStrandArm.ShowHelp"))));
            this.chlastStrandArm.UseVisualStyleBackColor = true;
            this.chlastStrandArm.CheckedChanged += new System.EventHandler(this.chlastStrandArm_CheckedChanged);
            // 
            // cbStrandArmaTWZ
            // 
            this.cbStrandArmaTWZ.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbStrandArmaTWZ.FormattingEnabled = true;
            resources.ApplyResources(this.cbStrandArmaTWZ, "cbStrandArmaTWZ");
            this.cbStrandArmaTWZ.Name = "cbStrandArmaTWZ";
            this.helpProvider1.SetShowHelp(this.cbStrandArmaTWZ, ((bool)(resources.GetObject("cbStrandArmaTWZ.ShowHelp"))));
            this.cbStrandArmaTWZ.SelectedIndexChanged += new System.EventHandler(this.cbStrandArmaTWZ_SelectedIndexChanged);
            // 
            // cbStrandArmaTWW
            // 
            this.cbStrandArmaTWW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbStrandArmaTWW.FormattingEnabled = true;
            resources.ApplyResources(this.cbStrandArmaTWW, "cbStrandArmaTWW");
            this.cbStrandArmaTWW.Name = "cbStrandArmaTWW";
            this.helpProvider1.SetShowHelp(this.cbStrandArmaTWW, ((bool)(resources.GetObject("cbStrandArmaTWW.ShowHelp"))));
            this.cbStrandArmaTWW.SelectedIndexChanged += new System.EventHandler(this.cbStrandArmaTWW_SelectedIndexChanged);
            // 
            // cbStrandArmaTW
            // 
            this.cbStrandArmaTW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbStrandArmaTW.FormattingEnabled = true;
            resources.ApplyResources(this.cbStrandArmaTW, "cbStrandArmaTW");
            this.cbStrandArmaTW.Name = "cbStrandArmaTW";
            this.helpProvider1.SetShowHelp(this.cbStrandArmaTW, ((bool)(resources.GetObject("cbStrandArmaTW.ShowHelp"))));
            this.cbStrandArmaTW.SelectedIndexChanged += new System.EventHandler(this.cbStrandArmaTW_SelectedIndexChanged);
            // 
            // radioallocBottom
            // 
            resources.ApplyResources(this.radioallocBottom, "radioallocBottom");
            this.radioallocBottom.Checked = true;
            this.radioallocBottom.Name = "radioallocBottom";
            this.helpProvider1.SetShowHelp(this.radioallocBottom, ((bool)(resources.GetObject("radioallocBottom.ShowHelp"))));
            this.radioallocBottom.TabStop = true;
            this.radioallocBottom.UseVisualStyleBackColor = true;
            this.radioallocBottom.CheckedChanged += new System.EventHandler(this.radioallocBottom_CheckedChanged);
            // 
            // radioallocTop
            // 
            resources.ApplyResources(this.radioallocTop, "radioallocTop");
            this.radioallocTop.Name = "radioallocTop";
            this.helpProvider1.SetShowHelp(this.radioallocTop, ((bool)(resources.GetObject("radioallocTop.ShowHelp"))));
            this.radioallocTop.UseVisualStyleBackColor = true;
            this.radioallocTop.CheckedChanged += new System.EventHandler(this.radioallocTop_CheckedChanged);
            // 
            // checkBoxOnlyConnection
            // 
            resources.ApplyResources(this.checkBoxOnlyConnection, "checkBoxOnlyConnection");
            this.checkBoxOnlyConnection.Name = "checkBoxOnlyConnection";
            this.helpProvider1.SetShowHelp(this.checkBoxOnlyConnection, ((bool)(resources.GetObject("checkBoxOnlyConnection.ShowHelp"))));
            this.checkBoxOnlyConnection.UseVisualStyleBackColor = true;
            this.checkBoxOnlyConnection.CheckedChanged += new System.EventHandler(this.checkBoxOnlyConnection_CheckedChanged);
            // 
            // radioAccessMid
            // 
            resources.ApplyResources(this.radioAccessMid, "radioAccessMid");
            this.radioAccessMid.Name = "radioAccessMid";
            this.helpProvider1.SetShowHelp(this.radioAccessMid, ((bool)(resources.GetObject("radioAccessMid.ShowHelp"))));
            this.radioAccessMid.UseVisualStyleBackColor = true;
            this.radioAccessMid.CheckedChanged += new System.EventHandler(this.radioAccessMid_CheckedChanged);
            // 
            // radioAccessRight
            // 
            resources.ApplyResources(this.radioAccessRight, "radioAccessRight");
            this.radioAccessRight.Checked = true;
            this.radioAccessRight.Name = "radioAccessRight";
            this.helpProvider1.SetShowHelp(this.radioAccessRight, ((bool)(resources.GetObject("radioAccessRight.ShowHelp"))));
            this.radioAccessRight.TabStop = true;
            this.radioAccessRight.UseVisualStyleBackColor = true;
            this.radioAccessRight.CheckedChanged += new System.EventHandler(this.radioAccessRight_CheckedChanged);
            // 
            // radioAccessLeft
            // 
            resources.ApplyResources(this.radioAccessLeft, "radioAccessLeft");
            this.radioAccessLeft.Name = "radioAccessLeft";
            this.helpProvider1.SetShowHelp(this.radioAccessLeft, ((bool)(resources.GetObject("radioAccessLeft.ShowHelp"))));
            this.radioAccessLeft.UseVisualStyleBackColor = true;
            this.radioAccessLeft.CheckedChanged += new System.EventHandler(this.radioAccessLeft_CheckedChanged);
            // 
            // checkBoxUseCircTW
            // 
            resources.ApplyResources(this.checkBoxUseCircTW, "checkBoxUseCircTW");
            this.checkBoxUseCircTW.Name = "checkBoxUseCircTW";
            this.helpProvider1.SetShowHelp(this.checkBoxUseCircTW, ((bool)(resources.GetObject("checkBoxUseCircTW.ShowHelp"))));
            this.checkBoxUseCircTW.UseVisualStyleBackColor = true;
            this.checkBoxUseCircTW.CheckedChanged += new System.EventHandler(this.checkBoxUseCircTW_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.helpProvider1.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.helpProvider1.SetShowHelp(this.comboBox2, ((bool)(resources.GetObject("comboBox2.ShowHelp"))));
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.Name = "comboBox3";
            this.helpProvider1.SetShowHelp(this.comboBox3, ((bool)(resources.GetObject("comboBox3.ShowHelp"))));
            // 
            // comboBox7
            // 
            this.comboBox7.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox7, "comboBox7");
            this.comboBox7.Name = "comboBox7";
            this.helpProvider1.SetShowHelp(this.comboBox7, ((bool)(resources.GetObject("comboBox7.ShowHelp"))));
            // 
            // comboBox8
            // 
            this.comboBox8.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox8, "comboBox8");
            this.comboBox8.Name = "comboBox8";
            this.helpProvider1.SetShowHelp(this.comboBox8, ((bool)(resources.GetObject("comboBox8.ShowHelp"))));
            // 
            // comboBox9
            // 
            this.comboBox9.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox9, "comboBox9");
            this.comboBox9.Name = "comboBox9";
            this.helpProvider1.SetShowHelp(this.comboBox9, ((bool)(resources.GetObject("comboBox9.ShowHelp"))));
            // 
            // comboBox10
            // 
            this.comboBox10.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox10, "comboBox10");
            this.comboBox10.Name = "comboBox10";
            this.helpProvider1.SetShowHelp(this.comboBox10, ((bool)(resources.GetObject("comboBox10.ShowHelp"))));
            // 
            // comboBox11
            // 
            this.comboBox11.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox11, "comboBox11");
            this.comboBox11.Name = "comboBox11";
            this.helpProvider1.SetShowHelp(this.comboBox11, ((bool)(resources.GetObject("comboBox11.ShowHelp"))));
            // 
            // comboBox12
            // 
            this.comboBox12.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox12, "comboBox12");
            this.comboBox12.Name = "comboBox12";
            this.helpProvider1.SetShowHelp(this.comboBox12, ((bool)(resources.GetObject("comboBox12.ShowHelp"))));
            // 
            // panelPreview
            // 
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.Name = "panelPreview";
            this.helpProvider1.SetShowHelp(this.panelPreview, ((bool)(resources.GetObject("panelPreview.ShowHelp"))));
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Controls.Add(this.panelPreview);
            resources.ApplyResources(this.groupBoxPreview, "groupBoxPreview");
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.helpProvider1.SetShowHelp(this.groupBoxPreview, ((bool)(resources.GetObject("groupBoxPreview.ShowHelp"))));
            this.groupBoxPreview.TabStop = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.HotTrack = true;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.LemonChiffon;
            this.tabPage3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage3.Controls.Add(this.panel4);
            this.tabPage3.Controls.Add(this.panel6);
            this.tabPage3.Controls.Add(this.panel5);
            this.tabPage3.Controls.Add(this.panel3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.helpProvider1.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Controls.Add(this.radioAccessMid);
            this.panel4.Controls.Add(this.radioAccessLeft);
            this.panel4.Controls.Add(this.checkBoxOnlyConnection);
            this.panel4.Controls.Add(this.radioAccessRight);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider1.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.radioallocThermischEntkoppelt);
            this.panel8.Controls.Add(this.radioallocBottom);
            this.panel8.Controls.Add(this.radioallocTop);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.helpProvider1.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            // 
            // radioallocThermischEntkoppelt
            // 
            resources.ApplyResources(this.radioallocThermischEntkoppelt, "radioallocThermischEntkoppelt");
            this.radioallocThermischEntkoppelt.Name = "radioallocThermischEntkoppelt";
            this.helpProvider1.SetShowHelp(this.radioallocThermischEntkoppelt, ((bool)(resources.GetObject("radioallocThermischEntkoppelt.ShowHelp"))));
            this.radioallocThermischEntkoppelt.UseVisualStyleBackColor = true;
            this.radioallocThermischEntkoppelt.CheckedChanged += new System.EventHandler(this.radioallocThermischEntkoppelt_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.PaleVioletRed;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.cbAccessTWZ2);
            this.panel6.Controls.Add(this.label9);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider1.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            // 
            // cbAccessTWZ2
            // 
            this.cbAccessTWZ2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAccessTWZ2.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccessTWZ2, "cbAccessTWZ2");
            this.cbAccessTWZ2.Name = "cbAccessTWZ2";
            this.helpProvider1.SetShowHelp(this.cbAccessTWZ2, ((bool)(resources.GetObject("cbAccessTWZ2.ShowHelp"))));
            this.cbAccessTWZ2.SelectedIndexChanged += new System.EventHandler(this.cbAccessTWZ2_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider1.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.LightCoral;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.cbAccessTWW1);
            this.panel5.Controls.Add(this.label8);
            this.panel5.Controls.Add(this.cbAccessTWW2);
            this.panel5.Controls.Add(this.cbAccessTWW3);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider1.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            // 
            // cbAccessTWW1
            // 
            this.cbAccessTWW1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAccessTWW1.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccessTWW1, "cbAccessTWW1");
            this.cbAccessTWW1.Name = "cbAccessTWW1";
            this.helpProvider1.SetShowHelp(this.cbAccessTWW1, ((bool)(resources.GetObject("cbAccessTWW1.ShowHelp"))));
            this.cbAccessTWW1.SelectedIndexChanged += new System.EventHandler(this.cbAccessTWW1_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider1.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // cbAccessTWW2
            // 
            this.cbAccessTWW2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAccessTWW2.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccessTWW2, "cbAccessTWW2");
            this.cbAccessTWW2.Name = "cbAccessTWW2";
            this.helpProvider1.SetShowHelp(this.cbAccessTWW2, ((bool)(resources.GetObject("cbAccessTWW2.ShowHelp"))));
            this.cbAccessTWW2.SelectedIndexChanged += new System.EventHandler(this.cbAccessTWW2_SelectedIndexChanged);
            // 
            // cbAccessTWW3
            // 
            this.cbAccessTWW3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAccessTWW3.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccessTWW3, "cbAccessTWW3");
            this.cbAccessTWW3.Name = "cbAccessTWW3";
            this.helpProvider1.SetShowHelp(this.cbAccessTWW3, ((bool)(resources.GetObject("cbAccessTWW3.ShowHelp"))));
            this.cbAccessTWW3.SelectedIndexChanged += new System.EventHandler(this.cbAccessTWW3_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.cbAccessTW1);
            this.panel3.Controls.Add(this.cbAccessTW3);
            this.panel3.Controls.Add(this.cbAccessTW2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider1.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider1.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // cbAccessTW1
            // 
            this.cbAccessTW1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAccessTW1.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccessTW1, "cbAccessTW1");
            this.cbAccessTW1.Name = "cbAccessTW1";
            this.helpProvider1.SetShowHelp(this.cbAccessTW1, ((bool)(resources.GetObject("cbAccessTW1.ShowHelp"))));
            this.cbAccessTW1.SelectedIndexChanged += new System.EventHandler(this.cbAccessTW1_SelectedIndexChanged_1);
            // 
            // cbAccessTW3
            // 
            this.cbAccessTW3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAccessTW3.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccessTW3, "cbAccessTW3");
            this.cbAccessTW3.Name = "cbAccessTW3";
            this.helpProvider1.SetShowHelp(this.cbAccessTW3, ((bool)(resources.GetObject("cbAccessTW3.ShowHelp"))));
            this.cbAccessTW3.SelectedIndexChanged += new System.EventHandler(this.cbAccessTW3_SelectedIndexChanged_1);
            // 
            // cbAccessTW2
            // 
            this.cbAccessTW2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAccessTW2.FormattingEnabled = true;
            resources.ApplyResources(this.cbAccessTW2, "cbAccessTW2");
            this.cbAccessTW2.Name = "cbAccessTW2";
            this.helpProvider1.SetShowHelp(this.cbAccessTW2, ((bool)(resources.GetObject("cbAccessTW2.ShowHelp"))));
            this.cbAccessTW2.SelectedIndexChanged += new System.EventHandler(this.cbAccessTW2_SelectedIndexChanged_1);
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.LemonChiffon;
            this.tabPage6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage6.Controls.Add(this.BtnHelpBypass);
            this.tabPage6.Controls.Add(this.panel7);
            this.tabPage6.Controls.Add(this.panel2);
            this.tabPage6.Controls.Add(this.panel1);
            this.tabPage6.Controls.Add(this.cbBypass);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.helpProvider1.SetShowHelp(this.tabPage6, ((bool)(resources.GetObject("tabPage6.ShowHelp"))));
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // BtnHelpBypass
            // 
            this.BtnHelpBypass.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.BtnHelpBypass, "BtnHelpBypass");
            this.BtnHelpBypass.Name = "BtnHelpBypass";
            this.helpProvider1.SetShowHelp(this.BtnHelpBypass, ((bool)(resources.GetObject("BtnHelpBypass.ShowHelp"))));
            this.BtnHelpBypass.UseVisualStyleBackColor = false;
            this.BtnHelpBypass.Click += new System.EventHandler(this.BtnHelpBypass_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.PaleVioletRed;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.chlastStrandArm);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Controls.Add(this.cbStrandArmaTWZ);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.helpProvider1.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider1.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightCoral;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbStrandArmaTWW);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider1.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbStrandArmaTW);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // cbBypass
            // 
            resources.ApplyResources(this.cbBypass, "cbBypass");
            this.cbBypass.Name = "cbBypass";
            this.helpProvider1.SetShowHelp(this.cbBypass, ((bool)(resources.GetObject("cbBypass.ShowHelp"))));
            this.cbBypass.UseVisualStyleBackColor = true;
            this.cbBypass.CheckedChanged += new System.EventHandler(this.chBypass_CheckedChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.LightCoral;
            this.tabPage4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.cbVAV_TWW);
            this.tabPage4.Controls.Add(this.labelWarningTWW);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.checkBoxTWW_Loop);
            this.tabPage4.Controls.Add(this.cbTeeTWW);
            this.tabPage4.Controls.Add(this.radioCirc6);
            this.tabPage4.Controls.Add(this.radioCirc5);
            this.tabPage4.Controls.Add(this.radioCirc4);
            this.tabPage4.Controls.Add(this.radioCirc1);
            this.tabPage4.Controls.Add(this.radioCirc2);
            this.tabPage4.Controls.Add(this.radioCirc3);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.helpProvider1.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider1.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            // 
            // cbVAV_TWW
            // 
            this.cbVAV_TWW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbVAV_TWW.FormattingEnabled = true;
            resources.ApplyResources(this.cbVAV_TWW, "cbVAV_TWW");
            this.cbVAV_TWW.Name = "cbVAV_TWW";
            this.helpProvider1.SetShowHelp(this.cbVAV_TWW, ((bool)(resources.GetObject("cbVAV_TWW.ShowHelp"))));
            this.cbVAV_TWW.SelectedIndexChanged += new System.EventHandler(this.cbVAV_TWW_SelectedIndexChanged);
            // 
            // labelWarningTWW
            // 
            resources.ApplyResources(this.labelWarningTWW, "labelWarningTWW");
            this.labelWarningTWW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelWarningTWW.Name = "labelWarningTWW";
            this.helpProvider1.SetShowHelp(this.labelWarningTWW, ((bool)(resources.GetObject("labelWarningTWW.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // checkBoxTWW_Loop
            // 
            resources.ApplyResources(this.checkBoxTWW_Loop, "checkBoxTWW_Loop");
            this.checkBoxTWW_Loop.Name = "checkBoxTWW_Loop";
            this.helpProvider1.SetShowHelp(this.checkBoxTWW_Loop, ((bool)(resources.GetObject("checkBoxTWW_Loop.ShowHelp"))));
            this.checkBoxTWW_Loop.UseVisualStyleBackColor = true;
            this.checkBoxTWW_Loop.CheckedChanged += new System.EventHandler(this.checkBoxTWW_Loop_CheckedChanged);
            // 
            // cbTeeTWW
            // 
            this.cbTeeTWW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbTeeTWW.FormattingEnabled = true;
            resources.ApplyResources(this.cbTeeTWW, "cbTeeTWW");
            this.cbTeeTWW.Name = "cbTeeTWW";
            this.helpProvider1.SetShowHelp(this.cbTeeTWW, ((bool)(resources.GetObject("cbTeeTWW.ShowHelp"))));
            this.cbTeeTWW.SelectedIndexChanged += new System.EventHandler(this.cbTeeTWW_SelectedIndexChanged_1);
            // 
            // radioCirc6
            // 
            resources.ApplyResources(this.radioCirc6, "radioCirc6");
            this.radioCirc6.Name = "radioCirc6";
            this.helpProvider1.SetShowHelp(this.radioCirc6, ((bool)(resources.GetObject("radioCirc6.ShowHelp"))));
            this.radioCirc6.UseVisualStyleBackColor = true;
            this.radioCirc6.CheckedChanged += new System.EventHandler(this.radioCirc6_CheckedChanged);
            // 
            // radioCirc5
            // 
            resources.ApplyResources(this.radioCirc5, "radioCirc5");
            this.radioCirc5.Name = "radioCirc5";
            this.helpProvider1.SetShowHelp(this.radioCirc5, ((bool)(resources.GetObject("radioCirc5.ShowHelp"))));
            this.radioCirc5.UseVisualStyleBackColor = true;
            this.radioCirc5.CheckedChanged += new System.EventHandler(this.radioCirc5_CheckedChanged);
            // 
            // radioCirc4
            // 
            resources.ApplyResources(this.radioCirc4, "radioCirc4");
            this.radioCirc4.Name = "radioCirc4";
            this.helpProvider1.SetShowHelp(this.radioCirc4, ((bool)(resources.GetObject("radioCirc4.ShowHelp"))));
            this.radioCirc4.UseVisualStyleBackColor = true;
            this.radioCirc4.CheckedChanged += new System.EventHandler(this.radioCirc4_CheckedChanged);
            // 
            // radioCirc1
            // 
            resources.ApplyResources(this.radioCirc1, "radioCirc1");
            this.radioCirc1.Name = "radioCirc1";
            this.helpProvider1.SetShowHelp(this.radioCirc1, ((bool)(resources.GetObject("radioCirc1.ShowHelp"))));
            this.radioCirc1.UseVisualStyleBackColor = true;
            this.radioCirc1.CheckedChanged += new System.EventHandler(this.radioCirc1_CheckedChanged);
            // 
            // radioCirc2
            // 
            resources.ApplyResources(this.radioCirc2, "radioCirc2");
            this.radioCirc2.Name = "radioCirc2";
            this.helpProvider1.SetShowHelp(this.radioCirc2, ((bool)(resources.GetObject("radioCirc2.ShowHelp"))));
            this.radioCirc2.UseVisualStyleBackColor = true;
            this.radioCirc2.CheckedChanged += new System.EventHandler(this.radioCirc2_CheckedChanged);
            // 
            // radioCirc3
            // 
            resources.ApplyResources(this.radioCirc3, "radioCirc3");
            this.radioCirc3.Name = "radioCirc3";
            this.helpProvider1.SetShowHelp(this.radioCirc3, ((bool)(resources.GetObject("radioCirc3.ShowHelp"))));
            this.radioCirc3.UseVisualStyleBackColor = true;
            this.radioCirc3.CheckedChanged += new System.EventHandler(this.radioCirc3_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.tabPage5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage5.Controls.Add(this.labelWarningTWK);
            this.tabPage5.Controls.Add(this.radioDynamic);
            this.tabPage5.Controls.Add(this.radioStatic);
            this.tabPage5.Controls.Add(this.cbVAV_TW);
            this.tabPage5.Controls.Add(this.cbTeeTW);
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.label2);
            this.tabPage5.Controls.Add(this.checkBoxUseCircTW);
            this.tabPage5.Controls.Add(this.checkBoxTW_Loop);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.helpProvider1.SetShowHelp(this.tabPage5, ((bool)(resources.GetObject("tabPage5.ShowHelp"))));
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Click += new System.EventHandler(this.tabPage5_Click);
            // 
            // labelWarningTWK
            // 
            resources.ApplyResources(this.labelWarningTWK, "labelWarningTWK");
            this.labelWarningTWK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelWarningTWK.Name = "labelWarningTWK";
            this.helpProvider1.SetShowHelp(this.labelWarningTWK, ((bool)(resources.GetObject("labelWarningTWK.ShowHelp"))));
            // 
            // radioDynamic
            // 
            resources.ApplyResources(this.radioDynamic, "radioDynamic");
            this.radioDynamic.Name = "radioDynamic";
            this.helpProvider1.SetShowHelp(this.radioDynamic, ((bool)(resources.GetObject("radioDynamic.ShowHelp"))));
            this.radioDynamic.TabStop = true;
            this.radioDynamic.UseVisualStyleBackColor = true;
            this.radioDynamic.CheckedChanged += new System.EventHandler(this.radioDynamic_CheckedChanged);
            // 
            // radioStatic
            // 
            resources.ApplyResources(this.radioStatic, "radioStatic");
            this.radioStatic.Name = "radioStatic";
            this.helpProvider1.SetShowHelp(this.radioStatic, ((bool)(resources.GetObject("radioStatic.ShowHelp"))));
            this.radioStatic.TabStop = true;
            this.radioStatic.UseVisualStyleBackColor = true;
            this.radioStatic.CheckedChanged += new System.EventHandler(this.radioStatic_CheckedChanged);
            // 
            // cbVAV_TW
            // 
            this.cbVAV_TW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbVAV_TW.FormattingEnabled = true;
            resources.ApplyResources(this.cbVAV_TW, "cbVAV_TW");
            this.cbVAV_TW.Name = "cbVAV_TW";
            this.helpProvider1.SetShowHelp(this.cbVAV_TW, ((bool)(resources.GetObject("cbVAV_TW.ShowHelp"))));
            this.cbVAV_TW.SelectedIndexChanged += new System.EventHandler(this.cbVAV_TW_SelectedIndexChanged);
            // 
            // cbTeeTW
            // 
            this.cbTeeTW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbTeeTW.FormattingEnabled = true;
            resources.ApplyResources(this.cbTeeTW, "cbTeeTW");
            this.cbTeeTW.Name = "cbTeeTW";
            this.helpProvider1.SetShowHelp(this.cbTeeTW, ((bool)(resources.GetObject("cbTeeTW.ShowHelp"))));
            this.cbTeeTW.SelectedIndexChanged += new System.EventHandler(this.cbTeeTW_SelectedIndexChanged_1);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider1.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // checkBoxTW_Loop
            // 
            resources.ApplyResources(this.checkBoxTW_Loop, "checkBoxTW_Loop");
            this.checkBoxTW_Loop.Name = "checkBoxTW_Loop";
            this.helpProvider1.SetShowHelp(this.checkBoxTW_Loop, ((bool)(resources.GetObject("checkBoxTW_Loop.ShowHelp"))));
            this.checkBoxTW_Loop.UseVisualStyleBackColor = true;
            this.checkBoxTW_Loop.CheckedChanged += new System.EventHandler(this.checkBoxTW_Loop_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "plus.bmp");
            this.imageList1.Images.SetKeyName(1, "Properties.bmp");
            this.imageList1.Images.SetKeyName(2, "ventil.bmp");
            // 
            // DlgWizard_PropTW
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBoxPreview);
            this.DoubleBuffered = true;
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "DlgWizard_PropTW";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.DlgWizard_PropTW_Load);
            this.groupBoxPreview.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Combo box item that wraps one ImageSubType. The dropdown shows its preview name, and the
        /// getter reads the subtype back from the selected item.
        /// </summary>
        public class cbImage
        {
            private ImageSubType m_imageSubType;
            /// <summary>
            /// The wrapped subtype that the DataPropTW getter copies into m_dataProp.
            /// </summary>
            public ImageSubType Image
            {
                get { return m_imageSubType; }
            }

            /// <summary>
            /// konstruktor
            /// </summary>
            public cbImage(ImageSubType imageSubType)
            {
                m_imageSubType = imageSubType;
            }

            /// <summary>
            /// Doubles as display text and as the key that the Text-based selection in the setter,
            /// fillComboBoxes and anyControlChanged matches against. The subtype's int value
            /// indexes MyGlobals.g_PreviewImage, so it must lie inside that array.
            /// </summary>
            public override string ToString()
            {
                return MyGlobals.g_PreviewImage[(int)m_imageSubType].m_strRealName;
            }

            /// <summary>
            /// Compares the wrapped subtype with the given one by value. anyControlChanged uses it
            /// to check whether a selected item is one of the two strang valve subtypes.
            /// </summary>
            public bool isEqual(ImageSubType imageSubType)
            {
                if (imageSubType == m_imageSubType)
                    return true;
                else
                    return false;
            }
        }
    }
}
