using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
	/// <summary>
	/// Die Zeichnung und die Layer, an denen die Anschlüsse der Objekte gelten.
	/// </summary>
	public static class ConnectionDocumentHelper
	{
		/// <summary>
		/// Die Zeichnung des Dokuments, <c>null</c>, wenn es keines gibt.
		/// </summary>
		public static CadDocument TryGetCadDocument(DwgDocument document)
		{
			// A null document gives null rather than throwing.
			return document == null ? null : document.CadDocument;
		}

		/// <summary>
		/// Die Layer der Zeichnung, an die Anschlüsse angeschlossen werden können.
		/// </summary>
		public static IEnumerable<CadLayer> GetAvailableCadLayers(CadDocument cadDocument)
		{
			// Returns a copy of the layer list as it is at the call. cadDocument must not be null.
			return cadDocument.Layers.ToList();
		}
	}
}
