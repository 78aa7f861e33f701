/*
 * Dialog view model for a Gebaeude that lazily builds EtagenViewModel entries through _service and
 * keeps them consistent when they change. A relevant property change on the first entry makes the
 * service rework all entries from that entry's Korresp value. A change on any other entry goes to
 * ChangeEtagenVMsBasedOnOtherChange. After either case, and after any add or remove in the
 * collection, a change of EtagenViewModels is raised. OkButtonClick copies the two Bezug values
 * into Gebaeude and calls SpeichereBezug.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.EntityModel;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Haustechnik.Entities.Building;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ZalroZo.Haustechnik.ViewModels
{
	public partial class GebäudeEditorViewModel : DialogViewModel
	{
		public Int32 BezugsGeschossnummer { get; set; }
		public Double BezugsHoeheFussbodenOberkante { get; set; }
		/// <summary>
		/// The collection is built on first read and cached in _etagenViewModels, so later reads
		/// return the same collection.
		/// </summary>
		public IEnumerable<EtagenViewModel> EtagenViewModels { get { return _etagenViewModels ?? (_etagenViewModels = CreateEtagenViewModels()); } }
		public Gebaeude Gebaeude { get; set; }

		private IEnumerable<EtagenViewModel> CreateEtagenViewModels()
		{
			_hoehenbezugPunktVector = 0;
			_etagenViewModels = new ObservableCollection<EtagenViewModel>(_service.CreateEtagenVMs(0));

			foreach (EtagenViewModel evm in _etagenViewModels)
			{
				// The entry named BezugsEtageName gets no handler, so edits to it trigger no
				// recalculation.
				if (evm.Eigenschaften.Name != EtagenEntity.BezugsEtageName)
					evm.PropertyChanged += EtagePropertyChanged;
			}

			((ObservableCollection<EtagenViewModel>)_etagenViewModels).CollectionChanged += (a, b) => EtagenChanged();

			return _etagenViewModels;
		}

		/// <summary>
		/// Ignores senders that are not EtagenViewModel, and ignores changes to Gruppe and Farben
		/// as well as floor heights.
		/// </summary>
		private void EtagePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			EtagenViewModel tsender = null;

			if (sender is EtagenViewModel)
				tsender = sender as EtagenViewModel;

			if (tsender == null)
				return;

			// die Fußbodenhöhen, die der Dienst nachführt, ändern nichts weiter
			if (e.PropertyName != "Gruppe" && e.PropertyName != "Farben" && e.PropertyName != "HoeheFussbodenOberkante")
			{
				// Entries are matched by name, so names must be unique because SingleOrDefault
				// throws on duplicates; index 0 means the first entry changed.
				EtagenViewModel evm = _etagenViewModels.SingleOrDefault(s => s.Eigenschaften.Name == tsender.Eigenschaften.Name);
				int index = _etagenViewModels.ToList().IndexOf(evm);

				if (index == 0)
				{
					// A null Korresp on the first entry is set to 0 before the service
					// recalculates from it.
					if (evm.Eigenschaften.Korresp == null)
						evm.Eigenschaften.Korresp = 0;

					_service.ChangeEtagenVMsBasedOnFirstViewModel(_etagenViewModels, evm.Eigenschaften.Korresp);
				}
				else
				{
					_service.ChangeEtagenVMsBasedOnOtherChange(_etagenViewModels, evm);
				}

				OnPropertyChanged(() => EtagenViewModels);
			}
		}

		private void EtagenChanged()
		{
			OnPropertyChanged(() => EtagenViewModels);
		}

		/// <summary>
		/// Übernimmt die Bezugsetage und die Höhe ihres Fußbodens in das Gebäude und speichert sie in der Zeichnung.
		/// </summary>
		protected override void OkButtonClick()
		{
			Gebaeude.BezugsGeschossnummer = BezugsGeschossnummer;
			Gebaeude.BezugsHoeheFussbodenOberkante = BezugsHoeheFussbodenOberkante;
			Gebaeude.SpeichereBezug();
		}
	}
}
