/*
 * Describes an article line in the Materialstudie namespace as int-typed properties, on top of the
 * outline-level properties inherited from the StücklistenPosition of that same namespace. Every
 * getter throws NotImplementedException and every setter discards its value, so reading any
 * property fails at run time.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.Product.Materialstudie
{
    /// <summary>
    /// The base is Talrovel.Product.Materialstudie.StücklistenPosition, not the
    /// Reports.Materialauszug class of the same name that the export and generator code use; the
    /// two types are not interchangeable.
    /// </summary>
    public class ArtikelPosition : StücklistenPosition
    {
        new public int ArtikelNummer { get { throw new NotImplementedException(); } set { } }
        new public int Menge { get { throw new NotImplementedException(); } set { } }
        new public int Kurztext { get { throw new NotImplementedException(); } set { } }
        new public int Einheit { get { throw new NotImplementedException(); } set { } }
        new public int Listenpreis { get { throw new NotImplementedException(); } set { } }
        new public int Einkaufspreis { get { throw new NotImplementedException(); } set { } }
        new public int Verkaufspreis { get { throw new NotImplementedException(); } set { } }
        new public int Materialpreis { get { throw new NotImplementedException(); } set { } }
        new public int Montageminuten { get { throw new NotImplementedException(); } set { } }
        new public int KalkuliereteMinuten { get { throw new NotImplementedException(); } set { } }
        new public int GesamtMinuten { get { throw new NotImplementedException(); } set { } }
        new public int ArbeitsPreis { get { throw new NotImplementedException(); } set { } }
        new public int GesamtPreis { get { throw new NotImplementedException(); } set { } }
        new public IEnumerable<int> Bauteile { get { throw new NotImplementedException(); } set { } }

        /// <summary>
        /// Zweiter Kurztext des Artikels, dient zur Auftrennung von Komponenten
        /// </summary>
        new public int LangText { get { throw new NotImplementedException(); } set { } }
    }
}
