using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	public class MyNumericUpDown : System.Windows.Forms.NumericUpDown
	{
		/// <summary> IContainer </summary>
		private System.ComponentModel.IContainer components;
		System.Text.RegularExpressions.Regex regKommaPoint = new System.Text.RegularExpressions.Regex("[,.]", System.Text.RegularExpressions.RegexOptions.Compiled);
		/// <summary>
		/// The separator is read once when the control is created, so a later change of the current
		/// culture is not picked up.
		/// </summary>
		string sep = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
		/// <summary> MyNumericUpDowns... </summary>
		public MyNumericUpDown()
			: base()
		{
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		/// <summary>
		/// Both directions turn every comma and point into that separator, so "1,5" and "1.5" are
		/// read the same way.
		/// </summary>
		public override string Text
		{
			set
			{
				base.Text = regKommaPoint.Replace(value, sep);
			}
			get
			{
				return regKommaPoint.Replace(base.Text, sep);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
