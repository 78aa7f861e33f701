using System.Linq;
using VectorDraw.Professional.vdFigures;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.DrawingConverter
{
	public partial class Converter
	{
		/// <summary>
		/// Übernimmt eine Talrovel-Zeichnung ins Projekt: wandelt sie um (<see cref="ConvertDocument"/>), wenn der
		/// Benutzer die Umwandlung nicht abgebrochen hat, und gibt das Studio-Dokument der Datei: die Zeichnung mit ihr
		/// als internem CAD.
		/// </summary>
		/// <param name="cadDocument">Die Talrovel-Zeichnung.</param>
		/// <param name="filename">Die Datei des Studio-Dokuments.</param>
		/// <param name="heizflaechenDatei">Die Stückliste der Heizflächen, oder <c>null</c>.</param>
		/// <param name="canceledConvert">Ob der Benutzer die Umwandlung abgebrochen hat (die Zeichnung bleibt, wie sie ist).</param>
		public DocumentBase ConvertToD4cProject(VectorDrawDocument cadDocument, string filename, string heizflaechenDatei, bool canceledConvert)
		{
			if (!canceledConvert)
			{
				ConvertDocument(cadDocument, heizflaechenDatei);
			}

			return new CadDocument { Name = filename, IntViewer = new VectorDrawViewer(cadDocument) }.GetDwgDocument();
		}

		/// <summary>
		/// Erzeugt die Rohre der zuletzt umgewandelten Zeichnung: jede Figur eines Rohres der Talrovel-Zeichnung (Klasse
		/// <see cref="ConverterExtensions.Rohr_Class"/> oder <see cref="ConverterExtensions.RohrErdreich_Class"/>), die
		/// noch keinem Objekt gehört, erhält ein Rohrsegment mit den Teilstreckendaten aus ihren Benutzerdaten.
		/// </summary>
		public void ConvertGeneratePipes()
		{
			if (_cadDocument == null)
			{
				return;
			}

			foreach (var figure in _cadDocument.Document.Model.Entities.Where(f => f.ExtendedEntity.Parent == null))
			{
				var klasse = figure.GetValue(ConverterExtensions.ClassId_Key).ToID();
				if (klasse != ConverterExtensions.Rohr_Class && klasse != ConverterExtensions.RohrErdreich_Class)
				{
					continue;
				}

				var rohr = new RohrsegmentEntity
				{
					Class = klasse,
					FloorNr = figure.GetInt(ConverterExtensions.FloorNr_Key),
					Connectionheight = figure.GetDouble(ConverterExtensions.ConnectionHeight_Key),
					Length = figure.GetDouble(ConverterExtensions.Length_Key),
					Strangnr = figure.GetValue(ConverterExtensions.StrangNr_Key),
					Tslen = figure.GetDouble(ConverterExtensions.FesteTeilstreckenLaenge_Key),
					Angle45 = figure.GetBoolean(ConverterExtensions.Angle45_Key),
					Angle90 = figure.GetBoolean(ConverterExtensions.Angle90_Key),
					Bezeichnung = figure.GetValue(ConverterExtensions.Name_Key)
				};
				figure.ExtendedEntity.Parent = rohr;
			}
		}

		/// <summary>
		/// Schreibt die Teilstreckendaten der Rohrnetzobjekte der zuletzt umgewandelten Zeichnung in die Benutzerdaten
		/// ihrer Figuren.
		/// </summary>
		public void ConvertGeneratePipeModelEntities()
		{
			if (_cadDocument == null)
			{
				return;
			}

			foreach (var figure in _cadDocument.Document.Model.Entities)
			{
				var entity = figure.ExtendedEntity.Parent as RohrnetzBaseEntity;
				if (entity != null)
				{
					figure.AssignTeilstreckenDaten(entity);
				}
			}
		}
	}
}
