using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.Entities.Building;
using Teigha.Geometry;
using Talrovel.Services.UserInterface;

namespace ZalroZo.Haustechnik.GebaeudeModel
{
    /// <summary>
    /// Stellt die Gebäudemodellinformationen für ein Talrovel Studio-Projekt dar
    /// </summary>
    [DataContract()]
	public class Gebaeude
	{
		public bool AreEtagenLoaded
		{
			get
			{
				// True only once Value has been read. Before that, ErfasseEtagenLazy may still
				// replace the Lazy.
				return _Etagen != null && _Etagen.IsValueCreated;
			}
		}

		/// <summary>
		/// Die Lazy initialization des Gebäudemodells
		/// </summary>
		private Lazy<EtagenEntity[]> _Etagen;

		/// <summary>
		/// Die Geschossnummer des Gebäudes (1 für erste Ebene oberhalb des Gebäudes, -1 für erste Tiefgaragenebene, 0 für nicht anwendbar)
		/// </summary>
		[DataMember()]
		public int BezugsGeschossnummer { get; set; }

		/// <summary>
		/// Höhe der Oberkante des Fussbodens des Gebäudes in m
		/// </summary>
		[DataMember()]
		public double BezugsHoeheFussbodenOberkante { get; set; }

		private CadDocument _CadDocument = null;

		/// <summary>
		/// Das Geometriedokument, in dem ggf. Geschoss-Hilfslinien liegen.
		/// </summary>
		public CadDocument CadDocument
		{
			get
			{
				return this._CadDocument;
			}
			set
			{
				this._CadDocument = value;
			}
		}

		/// <summary>
		/// Die erfassten Etagen des Gebäudes
		/// </summary>
		public IEnumerable<EtagenEntity> Etagen
		{
			get
			{
				//Lazy initialization-Pattern
				return this._Etagen.Value;
			}
		}

		/// <summary>
		/// Lazy Erfassung der Etagen für alle Etagen, die noch nicht erfasst wurden.
		/// </summary>
		public void ErfasseEtagenLazy()
		{
			if (!AreEtagenLoaded)
				_Etagen = new Lazy<EtagenEntity[]>(GetEtagenEntities);
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public Gebaeude()
		{
			ErfasseEtagenLazy();
		}


		/// <summary>
		/// Ermittelt die Etage, unter oder über dem der Punkt liegt.
		/// </summary>
		/// <param name="point3d"></param>
		/// <returns></returns>
		public EtagenEntity GetEtageFromPoint(Point3d point3d)
		{
			return Etagen.FirstOrDefault(etage => etage.IsPointInside(point3d));
		}
		
		/// <summary>
		/// Ermittelt die Etage, unter oder über dem der Punkt liegt.
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public EtagenEntity GetEtagenDaten(Point3d position)
		{
			return GetEtageFromPoint(position);
		}

		/// <summary>
		/// Ermittelt die Etagendaten über die Geschossnummer
		/// </summary>
		/// <param name="floorNr"></param>
		/// <returns></returns>
		public EtagenEntity GetEtagenDaten(int floorNr)
		{
			return Etagen.FirstOrDefault(etage => etage.FloorNr == floorNr);
		}

		/// <summary>
		/// Ermittelt die Teigha-Plane für die Ebene, auf der die Etage mit Nummer etagenNr liegt
		/// </summary>
		/// <param name="etagenNr">Die Nummer der Etage</param>
		/// <param name="oberkanteFussboden">True, wenn die Ebene des Fußbodens erzeugt werden soll, false wenn die Fläche der Decken erzeugt werden soll</param>
		/// <returns></returns>
		public Teigha.Geometry.Plane GetEtagenPlane(int etagenNr, bool oberkanteFussboden)
		{
			// A floor with this number must exist, because the ceiling case reads its height and
			// slab thickness.
			EtagenEntity etage = GetEtagenDaten(etagenNr);
			// Die Decke der Etage: die Unterseite der Decke über ihr
			double hoehe = GetHoeheFussbodenOberkante(etagenNr) + (oberkanteFussboden ? 0 : etage.Hoehe - etage.DeckenStaerke);
			return new Teigha.Geometry.Plane(new Point3d(0, 0, hoehe), Vector3d.ZAxis);
		}

		/// <summary>
		/// Eine Höhe für eine neue Etage mit der angegebenen Nummer
		/// </summary>
		/// <param name="etagenNr"></param>
		/// <returns></returns>
		public double GetHoeheFussbodenOberkante(int etagenNr)
		{
			// Von der Bezugsetage aus: die Etagen darunter bis zur Etage abziehen, die darüber bis zur Etage hinzuzählen
			return BezugsHoeheFussbodenOberkante
				+ Etagen.Where(etage => etage.FloorNr >= BezugsGeschossnummer && etage.FloorNr < etagenNr).Sum(etage => etage.Hoehe)
				- Etagen.Where(etage => etage.FloorNr >= etagenNr && etage.FloorNr < BezugsGeschossnummer).Sum(etage => etage.Hoehe);
		}

		/// <summary>
		/// Schlägt eine neue Etagennummer nach dem 1er/0er/-1er Schema vor
		/// </summary>
		/// <returns></returns>
		public int GetVorschlagNaechsteEtagennummer()
		{
			// With floors -1, 0 and 1 the proposal is 2. Without any floors it is the reference
			// floor number.
			return Etagen.Any() ? Etagen.Max(etage => etage.FloorNr) + 1 : BezugsGeschossnummer;
		}


		/// <summary>
		/// Gibt die BoundBox für alle Etagen zurück
		/// </summary>
		/// <returns></returns>
		public BoundBlock3d GetWorldBoundBlock3D(IProgressIndicator progressIndicator)
		{
			var boundBlock = new BoundBlock3d();
			foreach (EtagenEntity etage in Etagen)
			{
				double hoehe = GetHoeheFussbodenOberkante(etage.FloorNr);
				foreach (Point3d eckpunkt in etage.Eckpunkte)
					boundBlock.Extend(new Point3d(eckpunkt.X, eckpunkt.Y, hoehe)).Extend(new Point3d(eckpunkt.X, eckpunkt.Y, hoehe + etage.Hoehe));
			}
			return boundBlock;
		}

		/// <summary>
		/// Liefert die Gebäudeentities für die Etagen!
		/// </summary>
		/// <returns></returns>
		private EtagenEntity[] GetEtagenEntities()
		{
			return CadDocument.Entities.Find<EtagenEntity>().Where(IsEtageGueltig).ToArray();
		}

		/// <summary>
		/// The data contract serializer does not run the constructor, so without this _Etagen would
		/// be null after loading. Only the two reference values are data members.
		/// </summary>
		[OnDeserializing()]
		void OnDeserializing(StreamingContext c)
		{
			ErfasseEtagenLazy();
		}

		private bool IsEtageGueltig(EtagenEntity etage)
		{
			return true;
		}

		#region Members the pipe-network plug-in calls

		/// <summary>
		/// Konstruktor für das Gebäude eines Geometriedokuments.
		/// </summary>
		/// <param name="cadDocument">Das Geometriedokument, in dem die Geschoss-Hilfslinien liegen.</param>
		public Gebaeude(CadDocument cadDocument)
			: this()
		{
			CadDocument = cadDocument;
			// der Bezug, den der Gebäudeeditor in der Zeichnung gespeichert hat
			var gespeichert = cadDocument == null ? null : cadDocument.DocumentProperties[DocumentProperty.Gebaeude].Value as Gebaeude;
			if (gespeichert != null)
			{
				BezugsGeschossnummer = gespeichert.BezugsGeschossnummer;
				BezugsHoeheFussbodenOberkante = gespeichert.BezugsHoeheFussbodenOberkante;
			}
		}

		/// <summary>
		/// Speichert den Bezug des Gebäudes (die Bezugsetage und die Höhe ihres Fußbodens) in der Zeichnung.
		/// </summary>
		public void SpeichereBezug()
		{
			// Requires CadDocument to be set. The whole instance is stored under
			// DocumentProperty.Gebaeude, and the constructor above reads it back from there.
			CadDocument.SetProperty(DocumentProperty.Gebaeude, this);
		}

		#endregion
	}
}
