/*
 * Splits lines in a CAD document at the windows worked out from the connected network entities,
 * then rebuilds the document geometry once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
	public partial class CadDocumentLineCutter
	{
		private readonly CadDocument _CadDocument;

		public CadDocumentLineCutter(CadDocument cadDocument)
		{
			_CadDocument = cadDocument;
		}

		public void CutLines(IEnumerable<RohrnetzBaseEntity> zuTrennendeBauteile)
		{
			// Drops entities without connections and computes one set of windows per ArchivId
			// group. The query is deferred, so each group is computed just before it is split.
			var windowsToCut = from e in zuTrennendeBauteile
							   let con = e.Connections
							   where con.Count() > 0
							   group e by e.ArchivId into g
							   select CalculateLineWindows2(g);

			foreach (var windows in windowsToCut)
			{
				SplitEntityByWindows(_CadDocument, windows);
			}

			// Runs once after all splits rather than after each one.
			_CadDocument.GeometrieAktualisieren();
		}
	}
}
