/*
 * Builds a Stückliste from component features in two stages. ProductPlacementService turns each
 * IBauteilMerkmale into ProductIds, and each ProductId is then looked up in ArtikelRepository to
 * fill one position with texts, unit and price. The repository is opened in the constructor, so an
 * instance is ready to query as soon as it exists. Positions are appended in input order, and
 * repeated articles are not merged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Product.Contracts;
using Talrovel.Product.Merkmale;
using Talrovel.Product.Repositories;
using Talrovel.Product.Services.ProductPlacement;

namespace Talrovel.Product.Reports.Materialauszug
{
    public class StücklistenGeneratorService
    {
        private readonly ProductPlacementService _ProductPlacementService;
        private readonly ArtikelRepository _ArtikelRepository;

        public StücklistenGeneratorService(ProductPlacementService productPlacementService, ArtikelRepository artikelRepository)
        {
            _ArtikelRepository = artikelRepository;
            _ProductPlacementService = productPlacementService;

            // Without an argument, Open uses the folder from an earlier Open or else the default
            // catalog folder; Directory.GetFiles throws there if the folder is missing.
            _ArtikelRepository.Open();
        }

        /// <summary>
        /// Erstellt die Stückliste indem die Artikel aufgelöst werden.
        /// </summary>
        /// <param name="bauteile">Die Bautuleile, welche für die Stückliste gefunden werden sollen.</param>
        public Stückliste CreateStückliste(IEnumerable<IBauteilMerkmale> bauteile)
        {
            var stückliste = new Stückliste();

            foreach (var bauteil in bauteile)
            {
                var artikel = _ProductPlacementService.ResolveProductIds(bauteil);
                // Builds a partial list per component and copies its positions, so the order is
                // components first, then the ids resolved for each.
                CreateStückliste(artikel).Positionen.ToList().ForEach(stückliste.Add);
            }

            return stückliste;
        }

        /// <summary>
        /// Erstellt die Stückliste indem die Artikel 
        /// </summary>
        /// <param name="bauteile">Eine Liste von ArtikelNr/Hersteller Paarungen</param>
        public Stückliste CreateStückliste(IEnumerable<ProductId> bauteile)
        {
            var stückliste = new Stückliste();
            foreach (var bauteil in bauteile)
            {
                // An unknown article yields a placeholder whose other fields are null, so its unit
                // is null and its price parses as 0.
                var artikel = _ArtikelRepository.GetArtikel(bauteil) ?? new Artikel {Kurztext1 = "<Keine Datanorm Daten hinterlegt>"};
                var stücklistenPosition = new StücklistenPosition
                    {
                        ArtikelNummer = bauteil.ArtikelNr,
                        Hersteller = bauteil.Hersteller,
                        Kurztext = string.Format("{0}\n{1}",artikel.Kurztext1, artikel.Kurztext2),
                        Langtext = artikel.Langtext ?? string.Empty,
                        Menge = bauteil.Anzahl,
                        MengenEinheit = artikel.Mengeneinheit,
                        VerkaufsPreis = Convert.ToDecimal(Convert.ToDouble(artikel.Preis) * 0.01),
                        ProduktKategorie =  bauteil.ProduktKategorie
                    };
                stückliste.Add(stücklistenPosition);
            }


            return stückliste;
        }
    }
}
