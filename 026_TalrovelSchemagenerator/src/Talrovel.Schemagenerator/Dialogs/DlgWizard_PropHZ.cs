/*
 * Heating property page whose layout radios, two checkboxes and valve combo box mirror a
 * DlgWizard_PropHZ_Data object, with changes redrawing a schema preview. Every control change goes
 * through anyControlChanged. It reads the controls back into m_dataProp via the DataPropHZ getter,
 * stores that object at index 2 of the handler's m_dataPropArray, builds a heating Quader_Array
 * and hands its expanded form to the preview control. m_bIgnoreEvents blocks this while the
 * constructor or the setter fills controls. Left-button mouse moves forwarded from the preview
 * drag-scroll the panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Eigenschaftsseite Heizung: Legung, nur Anschluss, Thermostatventil mit Regler, Strangventil, mit Vorschau
	/// </summary>
	public class DlgWizard_PropHZ : UserControl, I_CtrExpandedQuaderParent
	{
		public DlgWizard_PropHZ_Data m_dataProp;

		#region Data
		/// <summary>
		/// True while code fills controls, so anyControlChanged does nothing instead of running
		/// once for each intermediate control state.
		/// </summary>
		bool m_bIgnoreEvents;
		Q_ExpandedQuaderArray m_eqa;
		/// <summary>
		/// Null until setPreviewStrandCollection is called; while it is null, changes only update
		/// m_dataProp and nothing is built or shown.
		/// </summary>
		Handler_StrandCollection m_handlerStrandCollection;
		private Q_CtrExpandedQuaderArray m_ctr_eqa;
		private GroupBox groupBoxPreview;
		private Panel panelPreview;
		private GroupBox groupBoxAllocation;
		private RadioButton radioallocTop;
		private RadioButton radioallocBottom;
		private CheckBox checkBoxOnlyConnection;
		private CheckBox checkBoxMitRegler;
		private Label labelStrangVentil;
		private ComboBox cbStrangVentil;

		//für Mausschieben
		private int m_MousePosX;
		private int m_MousePosY;
		private bool m_bMouseDown;
		#endregion

		#region Construction / Destruction
		public DlgWizard_PropHZ()
		{
			m_bIgnoreEvents = true;
			m_bMouseDown = false;
			m_handlerStrandCollection = null;
			InitializeComponent();
			cbStrangVentil.Items.Add(new DlgWizard_PropTW.cbImage(ImageSubType.RL_Differenzdruckventil));
			cbStrangVentil.Items.Add(new DlgWizard_PropTW.cbImage(ImageSubType.RL_Strangregulierventil));
			cbStrangVentil.Items.Add(new DlgWizard_PropTW.cbImage(ImageSubType.RL_Absperrung));
			cbStrangVentil.Items.Add(new DlgWizard_PropTW.cbImage(ImageSubType.VL_Volumenstromregler));
			m_dataProp = new DlgWizard_PropHZ_Data();
			m_ctr_eqa = new Q_CtrExpandedQuaderArray(this);
			panelPreview.Controls.Add(m_ctr_eqa);
			m_bIgnoreEvents = false;
		}

		public void setPreviewStrandCollection(Handler_StrandCollection handlerStrandCollection)
		{
			m_handlerStrandCollection = handlerStrandCollection;
		}
		#endregion

		private void DlgWizard_PropHZ_Load(object sender, System.EventArgs e)
		{
			m_bIgnoreEvents = true;
			DataPropHZ = m_dataProp;
			m_bIgnoreEvents = false;
			anyControlChanged();
		}

		/// <summary>
		/// The getter writes the control state into m_dataProp and returns that same object; with
		/// neither radio checked or no valve selected, the previous values stay.
		/// </summary>
		public DlgWizard_PropHZ_Data DataPropHZ
		{
			get
			{
				if (radioallocTop.Checked)
					m_dataProp.m_Allocation = Allocation.allocTop;
				if (radioallocBottom.Checked)
					m_dataProp.m_Allocation = Allocation.allocBottom;
				m_dataProp.m_bOnlyConnection = checkBoxOnlyConnection.Checked;
				m_dataProp.m_bThermostatMitRegler = checkBoxMitRegler.Checked;
				if (cbStrangVentil.SelectedItem != null)
					m_dataProp.m_StrangVentil = ((DlgWizard_PropTW.cbImage)cbStrangVentil.SelectedItem).Image;
				return m_dataProp;
			}
			set
			{
				m_bIgnoreEvents = true;
				// Allocation values other than allocTop and allocBottom leave both radios as they
				// are.
				switch (value.m_Allocation)
				{
					case Allocation.allocTop:
						radioallocTop.Checked = true;
						break;
					case Allocation.allocBottom:
						radioallocBottom.Checked = true;
						break;
				}
				checkBoxOnlyConnection.Checked = value.m_bOnlyConnection;
				checkBoxMitRegler.Checked = value.m_bThermostatMitRegler;
				// There is no break, so the last matching item wins; with no match the old
				// selection stays.
				foreach (DlgWizard_PropTW.cbImage item in cbStrangVentil.Items)
				{
					if (item.isEqual(value.m_StrangVentil))
						cbStrangVentil.SelectedItem = item;
				}
				m_bIgnoreEvents = false;
			}
		}

		public void createPreviewExpandedQuader_Array()
		{
			if (m_handlerStrandCollection != null)
			{
				Quader_Array qa;
				m_handlerStrandCollection.buildQuaderArray(out qa, Modul.HZ);
				m_eqa = new Q_ExpandedQuaderArray(qa);
			}
		}

		private void anyControlChanged()
		{
			if (!m_bIgnoreEvents)
			{
				m_dataProp = DataPropHZ;
				if (m_handlerStrandCollection != null)
				{
					// Stored before createPreviewExpandedQuader_Array runs; that build call itself
					// passes only Modul.HZ, not the settings.
					m_handlerStrandCollection.m_dataPropArray[2] = m_dataProp;
					createPreviewExpandedQuader_Array();
					m_ctr_eqa.SetNewExpandedQuaderArray(m_eqa);
				}
			}
		}

		private void anyControl_Changed(object sender, System.EventArgs e)
		{
			anyControlChanged();
		}

		/// <summary>
		/// The first left-button move only records the screen cursor position; each later one
		/// scrolls each axis by 20 against the mouse direction, so the content follows the hand. A
		/// step is skipped if it would leave Minimum..Maximum: with Value 10 and Minimum 0, moving
		/// right gives 10 - 20 = -10, so there is no scroll. Any move without the left button ends
		/// the drag.
		/// </summary>
		public void ReceiveMouseMoveFromCtrExpandedQuaderParent(MouseEventArgs e)
		{
			int iStep = 20;
			if (e.Button == MouseButtons.Left)
			{
				if (!m_bMouseDown)
				{
					panelPreview.Cursor = Cursors.Hand;
					m_MousePosX = Cursor.Position.X;
					m_MousePosY = Cursor.Position.Y;
					m_bMouseDown = true;
				}
				else
				{
					if (Cursor.Position.X > m_MousePosX)
					{
						if (panelPreview.HorizontalScroll.Value - iStep >= panelPreview.HorizontalScroll.Minimum)
							panelPreview.HorizontalScroll.Value -= iStep;
					}
					else if (Cursor.Position.X < m_MousePosX)
					{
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
					m_MousePosX = Cursor.Position.X;
					m_MousePosY = Cursor.Position.Y;
				}
			}
			else
			{
				panelPreview.Cursor = Cursors.Default;
				m_bMouseDown = false;
			}
		}

		/// <summary>
		/// All four editable controls share anyControl_Changed; switching radios fires
		/// CheckedChanged on both, so the preview is rebuilt twice.
		/// </summary>
		private void InitializeComponent()
		{
			groupBoxPreview = new GroupBox();
			panelPreview = new Panel();
			groupBoxAllocation = new GroupBox();
			radioallocTop = new RadioButton();
			radioallocBottom = new RadioButton();
			checkBoxOnlyConnection = new CheckBox();
			checkBoxMitRegler = new CheckBox();
			labelStrangVentil = new Label();
			cbStrangVentil = new ComboBox();
			SuspendLayout();

			groupBoxAllocation.Text = "Legung";
			groupBoxAllocation.Location = new Point(8, 8);
			groupBoxAllocation.Size = new Size(250, 76);
			groupBoxAllocation.Controls.Add(radioallocTop);
			groupBoxAllocation.Controls.Add(radioallocBottom);
			radioallocTop.Name = "radioallocTop";
			radioallocTop.Text = "Leitungen oben";
			radioallocTop.Location = new Point(12, 20);
			radioallocTop.Size = new Size(220, 22);
			radioallocTop.CheckedChanged += anyControl_Changed;
			radioallocBottom.Name = "radioallocBottom";
			radioallocBottom.Text = "Leitungen unten";
			radioallocBottom.Location = new Point(12, 44);
			radioallocBottom.Size = new Size(220, 22);
			radioallocBottom.CheckedChanged += anyControl_Changed;
			checkBoxOnlyConnection.Name = "checkBoxOnlyConnection";
			checkBoxOnlyConnection.Text = "nur Anschluss";
			checkBoxOnlyConnection.Location = new Point(20, 92);
			checkBoxOnlyConnection.Size = new Size(230, 22);
			checkBoxOnlyConnection.CheckedChanged += anyControl_Changed;
			checkBoxMitRegler.Name = "checkBoxMitRegler";
			checkBoxMitRegler.Text = "Thermostatventil mit Regler";
			checkBoxMitRegler.Location = new Point(20, 116);
			checkBoxMitRegler.Size = new Size(230, 22);
			checkBoxMitRegler.CheckedChanged += anyControl_Changed;
			labelStrangVentil.Text = "Strangventil";
			labelStrangVentil.Location = new Point(20, 146);
			labelStrangVentil.Size = new Size(230, 18);
			cbStrangVentil.Name = "cbStrangVentil";
			cbStrangVentil.DropDownStyle = ComboBoxStyle.DropDownList;
			cbStrangVentil.Location = new Point(20, 166);
			cbStrangVentil.Size = new Size(230, 21);
			cbStrangVentil.SelectedIndexChanged += anyControl_Changed;

			groupBoxPreview.Text = "Vorschau";
			groupBoxPreview.Location = new Point(266, 8);
			groupBoxPreview.Size = new Size(420, 400);
			groupBoxPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			groupBoxPreview.Controls.Add(panelPreview);
			panelPreview.Dock = DockStyle.Fill;
			panelPreview.AutoScroll = true;
			panelPreview.BackColor = Color.White;

			Controls.Add(groupBoxAllocation);
			Controls.Add(checkBoxOnlyConnection);
			Controls.Add(checkBoxMitRegler);
			Controls.Add(labelStrangVentil);
			Controls.Add(cbStrangVentil);
			Controls.Add(groupBoxPreview);
			Name = "DlgWizard_PropHZ";
			Size = new Size(690, 420);
			Load += DlgWizard_PropHZ_Load;
			ResumeLayout(false);
		}
	}
}
