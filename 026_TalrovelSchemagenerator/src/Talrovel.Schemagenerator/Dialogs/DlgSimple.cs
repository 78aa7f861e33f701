/*
 * Holds the program's small dialogs, all built in code as fixed-size forms. DlgProgressBar and
 * DlgProgressBarConvert report progress and repaint themselves at once whenever the caller updates
 * them. DlgTransfer, DlgAboutBox and DlgTSWarning are question or notice forms whose buttons set
 * DialogResult. DlgProperty hosts an existing page and detaches it again on close. DlgTextInput
 * supplies a label, a text box and OK/Cancel to its two subclasses, which read the text back after
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Fortschrittsanzeige bei der Übergabe des Schemas (CPW)
	/// </summary>
	public class DlgProgressBar : Form
	{
		private ProgressBar progressBar1;
		/// <summary>
		/// Counts the steps since InitProgressBar; it may run past Maximum, and the bar then just
		/// stays where it is.
		/// </summary>
		private int m_nStep;

		public DlgProgressBar()
		{
			progressBar1 = new ProgressBar();
			progressBar1.Location = new Point(12, 12);
			progressBar1.Size = new Size(360, 23);
			progressBar1.Minimum = 0;
			Controls.Add(progressBar1);
			Text = ResString.strAppName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(384, 47);
		}

		/// <summary>
		/// Call this before the first StepIt, since it resets both the bar and the step counter.
		/// </summary>
		public void InitProgressBar(int nMaximum)
		{
			progressBar1.Maximum = nMaximum;
			progressBar1.Value = 0;
			m_nStep = 0;
		}

		/// <summary>
		/// Ein Schritt weiter; die Anzeige wird nur alle 1000 Schritte erneuert.
		/// </summary>
		public void StepIt()
		{
			m_nStep++;
			// With Maximum 2500 the bar moves to 1000 and 2000 and stays there; a Maximum below
			// 1000 never moves it.
			if (m_nStep % 1000 == 0 && m_nStep <= progressBar1.Maximum)
			{
				progressBar1.Value = m_nStep;
				// Update paints the change at once rather than when the message loop next runs.
				progressBar1.Update();
			}
		}
	}

	/// <summary>
	/// Hinweis während der Umwandlung des Schemas in ein UPW-Dokument
	/// </summary>
	public class DlgProgressBarConvert : Form
	{
		private Label labelText;

		public DlgProgressBarConvert()
		{
			labelText = new Label();
			labelText.Location = new Point(12, 12);
			labelText.Size = new Size(400, 50);
			Controls.Add(labelText);
			Text = ResString.strAppName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(424, 74);
		}

		public void SetText(string strText)
		{
			labelText.Text = strText;
			// Update shows the new text at once, not on the next pass of the message loop.
			labelText.Update();
		}
	}

	/// <summary>
	/// Abfrage vor der Übergabe: ohne Speichern (OK), speichern (Yes), speichern unter (Retry) oder abbrechen
	/// </summary>
	public class DlgTransfer : Form
	{
		public DlgTransfer()
		{
			Label labelText = new Label();
			labelText.Text = "Das Schema wird übergeben und der Schemagenerator beendet.\nSoll das Projekt vorher gespeichert werden?";
			labelText.Location = new Point(12, 12);
			labelText.Size = new Size(440, 40);
			Controls.Add(labelText);
			// The caller tells the choices apart only by DialogResult: OK transfers without
			// saving, Yes saves first, and Retry saves under a new name.
			AddButton("Übergeben", DialogResult.OK, 12);
			AddButton("Speichern und übergeben", DialogResult.Yes, 187);
			AddButton("Speichern unter ...", DialogResult.Retry, 362);
			// The buttons sit 175 pixels apart: 170 wide plus a 5-pixel gap.
			Button btnCancel = AddButton("Abbrechen", DialogResult.Cancel, 537);
			CancelButton = btnCancel;
			Text = ResString.strAppName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(720, 100);
		}

		private Button AddButton(string strText, DialogResult result, int x)
		{
			Button btn = new Button();
			btn.Text = strText;
			btn.DialogResult = result;
			btn.Location = new Point(x, 64);
			btn.Size = new Size(170, 24);
			// The names come from the result, for example btnOK, btnYes, btnRetry and btnCancel.
			btn.Name = "btn" + result.ToString();
			Controls.Add(btn);
			return btn;
		}
	}

	/// <summary>
	/// Info über den Schemagenerator
	/// </summary>
	public class DlgAboutBox : Form
	{
		public DlgAboutBox()
		{
			Label labelText = new Label();
			// Shows the version constant of the main form class.
			labelText.Text = ResString.strAppName + "\nSchemagenerator Version " + Handler_AMainForm.STRVERSION;
			labelText.Location = new Point(12, 12);
			labelText.Size = new Size(300, 40);
			Controls.Add(labelText);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(222, 60);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			Text = ResString.strAppName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(310, 96);
		}
	}

	/// <summary>
	/// Eigenschaftsdialog eines Gewerkes: zeigt die Eigenschaftsseite des Assistenten mit OK/Abbrechen
	/// </summary>
	public class DlgProperty : Form
	{
		private UserControl m_page;

		public DlgProperty(UserControl page, Modul modul)
		{
			m_page = page;
			Panel panel = new Panel();
			panel.Location = new Point(0, 0);
			// The panel takes the page's size; the buttons go 8 pixels below it, and the client
			// area is 40 pixels taller than the page.
			panel.Size = new Size(page.Width, page.Height);
			// Adding the page here moves it out of its previous parent, which is why FormClosed
			// detaches it again.
			panel.Controls.Add(page);
			Controls.Add(panel);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.DialogResult = DialogResult.OK;
			// OK sits 180 pixels and Cancel 90 pixels from the right edge of the page.
			btnOK.Location = new Point(page.Width - 180, page.Height + 8);
			Controls.Add(btnOK);
			Button btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.Name = "btnCancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(page.Width - 90, page.Height + 8);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			// Any other Modul value leaves the title empty.
			switch (modul)
			{
				case Modul.TW: Text = ResString.strTrinkwasser; break;
				case Modul.AW: Text = ResString.strAbwasser; break;
				case Modul.HZ: Text = ResString.strHeizung; break;
				case Modul.NG: Text = ResString.strTRGI; break;
			}
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(page.Width, page.Height + 40);
			FormClosed += DlgProperty_FormClosed;
		}

		private void DlgProperty_FormClosed(object sender, FormClosedEventArgs e)
		{
			// die Seite gehört dem Hauptfenster und wird mit dem Dialog nicht freigegeben
			m_page.Parent = null;
		}
	}

	/// <summary>
	/// Basis der kleinen Eingabedialoge mit einem Textfeld und OK/Abbrechen
	/// </summary>
	public class DlgTextInput : Form
	{
		/// <summary>
		/// Protected so the subclasses can read the entered text.
		/// </summary>
		protected TextBox textBox1;

		public DlgTextInput(string strCaption, string strLabel, string strText)
		{
			Label label1 = new Label();
			label1.Text = strLabel;
			label1.Location = new Point(12, 12);
			label1.Size = new Size(300, 18);
			Controls.Add(label1);
			textBox1 = new TextBox();
			textBox1.Name = "textBox1";
			textBox1.Text = strText;
			textBox1.Location = new Point(12, 32);
			textBox1.Size = new Size(300, 20);
			Controls.Add(textBox1);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(156, 64);
			Controls.Add(btnOK);
			Button btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.Name = "btnCancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(237, 64);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = strCaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(324, 98);
		}
	}

	/// <summary>
	/// Strang umbenennen
	/// </summary>
	public class DlgChangeStrand : DlgTextInput
	{
		/// <summary>
		/// The caption and the label both use the strand text.
		/// </summary>
		public DlgChangeStrand(string strStrandName)
			: base(ResString.strStrand, ResString.strStrand, strStrandName)
		{
		}

		public string StrandName
		{
			// Read after ShowDialog returns; the text is passed on unchecked, so it may be empty.
			get { return textBox1.Text; }
		}
	}

	/// <summary>
	/// Raumbeschriftung einer Etagenseite ändern
	/// </summary>
	public class DlgChangeFloorText : DlgTextInput
	{
		public DlgChangeFloorText(string strText)
			: base(ResString.strGeschoss, "Raumbezeichnung", strText)
		{
		}

		public string getNewText()
		{
			// Like StrandName, this is the raw text box content, empty or not.
			return textBox1.Text;
		}
	}

	/// <summary>
	/// Hinweis nach der Eingabe von Teilstreckendaten; kann abgeschaltet werden
	/// </summary>
	public class DlgTSWarning : Form
	{
		private CheckBox checkBoxDontShow;

		public DlgTSWarning()
		{
			Label label1 = new Label();
			label1.Text = "Die eingegebenen Teilstreckendaten (Länge, Krümmungen) ersetzen die aus der Zeichnung ermittelten Werte.\nDie Leitungen sind im Etageneditor markiert.";
			label1.Location = new Point(12, 12);
			label1.Size = new Size(400, 48);
			Controls.Add(label1);
			checkBoxDontShow = new CheckBox();
			checkBoxDontShow.Name = "checkBoxDontShow";
			checkBoxDontShow.Text = "Hinweis nicht mehr anzeigen";
			checkBoxDontShow.Location = new Point(12, 66);
			checkBoxDontShow.Size = new Size(300, 20);
			Controls.Add(checkBoxDontShow);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(337, 64);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			Text = ResString.ZMB_Hinweis;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(424, 98);
			FormClosed += DlgTSWarning_FormClosed;
		}

		private void DlgTSWarning_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The hint is only switched off when the main form is set; closing by OK or by the
			// title bar both count.
			if (checkBoxDontShow.Checked && MyGlobals.g_AMainForm != null)
			{
				MyGlobals.g_AMainForm.HinweiseTeilstreckenAnzeigen(false);
			}
		}
	}
}
