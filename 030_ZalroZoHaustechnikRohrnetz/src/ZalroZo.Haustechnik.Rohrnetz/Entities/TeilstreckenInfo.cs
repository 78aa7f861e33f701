/*
 * Holds the data of one pipe section: length, counts of 45° and 90° bends, and two flags, edited
 * through a property grid. Every setter raises TeilstreckendatenChanged, so listeners see each
 * edit, even one that stores an unchanged value. Range attributes do not block assignment.
 * Out-of-range values are stored and only reported through Error and the indexer, which run
 * Enterprise Library validation on the whole object. AddTeilstreckendaten carries the data onto an
 * entity, either as a whole or added onto what it already holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using ZalroZo.Haustechnik.Rohrnetz.Services;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
	/// <summary>
	/// Eine einzelne Teilstrecke die in der Datenbank aufgeteilt werden muss
	/// </summary>
	public class TeilstreckenInfo : IDataErrorInfo
	{
		#region Anzahl 45° Winkel

		private int _anzahlWinkel45Grad;

		[Description("Anzahl der 45° Winkel die für die Teilstrecke berücksichtigt werden, zu der dieses Rohr gehört.")]
		[Category("Teilstrecke")]
		[DisplayName("Anzahl 45° Winkel")]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 50, RangeBoundaryType.Inclusive, MessageTemplate = "Anzahl muss zwischen {3} und {5} liegen.")]
		public int AnzahlWinkel45Grad
		{
			get { return _anzahlWinkel45Grad; }
			set 
			{ 
				// A value such as 60 is kept here; the 0–50 rule only shows up as a validation
				// message.
				_anzahlWinkel45Grad = value;
				this.OnTeilstreckendatenChanged();
			}
		}

		#endregion

		#region Anzahl 90° Winkel

		private int _anzahlWinkel90Grad;
		[Category("Teilstrecke")]
		[DisplayName("Anzahl 90° Winkel")]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 50, RangeBoundaryType.Inclusive, MessageTemplate = "Anzahl muss zwischen {3} und {5} liegen.")]
		[Description("Anzahl der 90° Winkel die für die Teilstrecke berücksichtigt werden, zu der dieses Rohr gehört.")]
		public int AnzahlWinkel90Grad
		{
			get { return _anzahlWinkel90Grad; }
			set 
			{ 
				_anzahlWinkel90Grad = value;
				this.OnTeilstreckendatenChanged();
			}
		}
		#endregion

		#region Daten für komplette Teilstrecke uebernehmen
		private bool _datenFuerKompletteTeilstreckeUebernehmen;
		[DisplayName("Daten gültig für komplette Teilstrecke")]
		[Description("Gibt an, ob die eingegebenen Daten für die komplette Teilstrecke gelten. Ansonsten werden die Daten aufaddiert.")]
		[Category("Teilstrecke")]
		public bool DatenFuerKompletteTeilstreckeUebernehmen
		{
			get { return _datenFuerKompletteTeilstreckeUebernehmen; }
			set 
			{ 
				_datenFuerKompletteTeilstreckeUebernehmen = value;
				this.OnTeilstreckendatenChanged();
			}
		}
		#endregion

		#region Laenge Meter
		private double _laengeInMetern;
		[Category("Teilstrecke")]
		[DisplayName("Länge (m)")]
		[Description("Länge die für die Teilstrecke berücksichtigt wird, zu der dieses Rohr gehört.")]
		public double LaengeInMetern
		{
			get { return _laengeInMetern; }
			set 
			{ 
				_laengeInMetern = value;
				this.OnTeilstreckendatenChanged();
			}
		}
		#endregion

		#region Teilstreckendaten übernehmen
		private bool _uebernehmeTeilstreckenDaten;
		/// <summary>
		/// Gibt an, ob die eingegebenen Daten beim erfassen übernommen werden. Ansonsten wird die resultierende Teilstrecke aus der Zeichnung neu vermessen.
		/// </summary>
		[Description("Gibt an, ob die eingegebenen Daten beim erfassen übernommen werden. Ansonsten wird die resultierende Teilstrecke aus der Zeichnung neu vermessen.")]
		[DisplayName("Teilstreckendaten übernehmen")]
		[Category("Teilstrecke")]
		public bool UebernehmeTeilstreckenDaten
		{
			get { return _uebernehmeTeilstreckenDaten; }
			set 
			{ 
				_uebernehmeTeilstreckenDaten = value;
				this.OnTeilstreckendatenChanged();
			}
		}
		#endregion

		/// <summary>
		/// Fügt die Teilstreckendaten ein zuvor eingegebenes Rohrnetz hinzu
		/// </summary>
		public void AddTeilstreckendaten(RohrnetzBaseEntity rohrnetzEntity)
		{
			// With the whole-section flag, the entity receives this very instance, so later edits
			// here also change the entity's data.
			if (DatenFuerKompletteTeilstreckeUebernehmen)
			{
				rohrnetzEntity.Teilstreckendaten = this;
				return;
			}
			// Otherwise the values are added onto the entity's existing data, which must not be
			// null. Existing 2.5 m with one 90° bend, plus 1.0 m with two 90° bends, gives 3.5 m
			// with three 90° bends. The flags are not carried over.
			rohrnetzEntity.Teilstreckendaten.LaengeInMetern += LaengeInMetern;
			rohrnetzEntity.Teilstreckendaten.AnzahlWinkel45Grad += AnzahlWinkel45Grad;
			rohrnetzEntity.Teilstreckendaten.AnzahlWinkel90Grad += AnzahlWinkel90Grad;
		}

		public override string ToString()
		{
			var winkelParts = new List<string>();
			// Bend counts of zero are left out of the text.
			if (AnzahlWinkel45Grad > 0)
			{
				// 45° winkel
				winkelParts.Add("45° x" + AnzahlWinkel45Grad);
			}
			if (AnzahlWinkel90Grad > 0)
			{
				// 90° winkel
				winkelParts.Add("90° x" + AnzahlWinkel90Grad);
			}

			// 3.5 m with one 45° and two 90° bends gives "3.5m (45° x1,90° x2)". The length uses
			// the current culture, so German settings print "3,5m".
			return this.LaengeInMetern + "m" + (winkelParts.Count > 0 ? " (" + string.Join(",", winkelParts.ToArray()) + ")" : string.Empty);
		}

		private ValidationResults GetValidationResults()
		{
			// Validates all properties on each call; Error and each indexer lookup run it again.
			return Validation.Validate(this);
		}

		[Browsable(false)]
		public string Error
		{
			// All messages joined by commas; empty when everything is valid.
			get { return string.Join(",", this.GetValidationResults().Select(vr => vr.Message).ToArray()); }
		}

		public string this[string columnName]
		{
			get
			{
				// Results are matched by key against the property name; only the first message is
				// returned, and null when that property passes.
				var error = this.GetValidationResults().FirstOrDefault(vr => vr.Key == columnName);
				return error == null ? null : error.Message;
			}
		}

		/// <summary>
		/// Single backing delegate that the custom event accessors combine into and
		/// OnTeilstreckendatenChanged invokes.
		/// </summary>
		private EventHandler _teilstreckendatenChanged;

		/// <summary>
		/// Wird aufgerufen wenn Teilstreckendaten geändert werden.
		/// </summary>
		protected void OnTeilstreckendatenChanged()
		{
			// Skipped when nobody subscribed; the event arguments are passed as null.
			if (_teilstreckendatenChanged != null)
			{				
				_teilstreckendatenChanged(this, null);
			}
		}

		public event EventHandler TeilstreckendatenChanged
		{
			add
			{	
				_teilstreckendatenChanged = (EventHandler)Delegate.Combine(_teilstreckendatenChanged, value);
			}
			remove
			{
				_teilstreckendatenChanged = (EventHandler)Delegate.Remove(_teilstreckendatenChanged, value);
			}
		}

		#region Members the crossing rule uses

		/// <summary>
		/// Die Zahl der Teilstrecken, in die die Strecke aufgeteilt ist.
		/// </summary>
		public int TeilstreckeAnzahl { get; set; }

		#endregion
	}
}
