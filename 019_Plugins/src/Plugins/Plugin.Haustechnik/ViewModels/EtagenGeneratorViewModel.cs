/*
 * Dialog view model that builds a run of EtagenEntity objects from UntersteEtagenNummer to
 * ObersteEtagenNummer and swaps them into the drawing. GeneriereEtagenListe gives each new entity
 * its number, a height-based second argument, the shared dimensions, red colour and a serial
 * number, then passes the list to AddEtagen. AddEtagen runs inside a time-consuming job and a
 * single StartCommand/EndCommand bracket. Within that bracket it removes the existing
 * non-LightGray entries and adds the new ones, then raises property notifications for each added
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZalroZo.Engine.ViewModels;
using System.Windows.Input;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.CommandModel.Args;
using Talrovel.Generic.Threading;

namespace ZalroZo.Haustechnik.ViewModels
{
	public class EtagenGeneratorViewModel : DialogViewModel
	{

		public ObservableCollection<EtagenEntity> EtagenEntities { get; set; }
		public Int32 UntersteEtagenNummer { get; set; }
		public Int32 ObersteEtagenNummer { get; set; }

		public Double GebäudeBreite { get; set; }
		public Double EtagenHöhe { get; set; }
		public Double DeckenStärke { get; set; }

		public ICommand GeneriereEtagenListeCommand { get; set; }

		internal void GeneriereEtagenListe()
		{
			List<EtagenEntity> entities = new List<EtagenEntity>();

			int tmp = UntersteEtagenNummer;
			// The step is -1 or +1, so the range may run either way; for example, Unterste 3 and
			// Oberste 1 give dir -1 and the numbers 3, 2, 1.
			int dir = ObersteEtagenNummer < UntersteEtagenNummer ? -1 : 1;
			int sn;

			// New serials continue after the highest SerielleNummer among LightGray entries; if
			// there are none, sn starts at 0, so the first serial is 1.
			if (EtagenEntities.Any(e => e.Farbe == System.Drawing.Color.LightGray))
			{
				sn = int.MinValue;

				foreach (var e in EtagenEntities)
				{
					if (e.Farbe == System.Drawing.Color.LightGray && e.SerielleNummer > sn)
							sn = e.SerielleNummer;
				}
			}
			else sn = 0;

			// The loop stops one step past ObersteEtagenNummer, so both ends are included; equal
			// numbers produce exactly one entity.
			while (tmp != ObersteEtagenNummer + dir)
			{
				// The second argument is the number times EtagenHöhe, for example 2 × 3.0 = 6.0;
				// negative numbers give negative values.
				EtagenEntity etg = new EtagenEntity(tmp, tmp * EtagenHöhe, EtagenHöhe);
				etg.DeckenStaerke = DeckenStärke;
				etg.Gebaeudebreite = GebäudeBreite;
				etg.Farbe = System.Drawing.Color.Red;
				etg.SerielleNummer = ++sn;

				entities.Add(etg);

				tmp += dir;
			}

			AddEtagen(entities);
		}

		internal void AddEtagen(List<EtagenEntity> etagen)
		{
			ITimeConsumingJob tcj = ServiceLocatorHaustechnik.GetTcjMgr().StartJob("Etagen zeichnen ..");

			CadCommandManager cm = ServiceLocatorEngine.Instance.GetService<CadCommandManager>(DrawingContext);
			CadEntityManager em = ServiceLocatorEngine.Instance.GetService<CadEntityManager>(DrawingContext);

			// The removals and additions sit between StartCommand and EndCommand, so they are
			// grouped as one command.
			cm.StartCommand(CadCommand.Start);

			// Only entries that are not LightGray are removed from the existing collection, so
			// LightGray entries survive a regeneration.
			foreach (EtagenEntity e in EtagenEntities)
			{
				if (e.Farbe != System.Drawing.Color.LightGray)
					em.RemoveEntity(e);
			}

			foreach (EtagenEntity e in etagen)
			{
				em.AddEntity(e);
			}

			cm.EndCommand(CadCommand.End, CadCommand.Undo);

			foreach (EtagenEntity e in etagen)
			{
				ServiceLocatorHaustechnik.GetNotificationService().UpdatePropertyChanged(e);
			}

			tcj.End();
		}

		/// <summary>
		/// Wraps the entity in CadCommandArgs for the current drawing and runs CadCommand.New
		/// through CadCommandMgrService.
		/// </summary>
		private void ExecuteNewCommand(EtagenEntity e)
		{
			CadCommandArgs args = new CadCommandArgs(DrawingContext, new[] { e });
			ServiceLocatorEngine.Instance.GetService<CadCommandMgrService>().ExecuteCommand(DrawingContext, CadCommand.New, args);
		}
	}
}
