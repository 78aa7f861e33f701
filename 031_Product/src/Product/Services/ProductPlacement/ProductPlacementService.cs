using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Product.Contracts;
using Talrovel.Product.Merkmale;
using Talrovel.Product.Reports.Materialauszug;
using Talrovel.Product.Repositories;

namespace Talrovel.Product.Services.ProductPlacement
{
    /// <summary>
    /// Findet zu den Merkmalen der Bauteile die passenden Artikel: für jeden Bauteiltyp gibt es eine Regel,
    /// welche die Artikel in der Datenbank der Bauteilmerkmale sucht.
    /// </summary>
    public class ProductPlacementService : IProductPlacementService
    {
        #region Private Fields

        /// <summary>
        /// One rule per component type. A later registration for the same type replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<Type, IProductPlacementRule> _Rules = new Dictionary<Type, IProductPlacementRule>();

        /// <summary>
        /// Set only by OpenDatabase. It is null before that call and after Dispose.
        /// </summary>
        private ArtikelRepository _ArtikelRepository;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Meldet die Regeln dieser Assembly und danach die übergebenen Regeln an;
        /// eine übergebene Regel ersetzt die Regel desselben Bauteiltyps.
        /// </summary>
        public ProductPlacementService(params IProductPlacementRule[] rules)
        {
            // Every concrete rule type in this assembly needs a public parameterless constructor,
            // or Activator.CreateInstance throws. The query is lazy and runs in the loop below.
            var eigeneRegeln = Assembly.GetExecutingAssembly().GetTypes()
                .Where(type => typeof(IProductPlacementRule).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                .Select(type => (IProductPlacementRule)Activator.CreateInstance(type));

            // Own rules come first, so a passed rule with the same BauteilType overwrites the
            // built-in one.
            foreach (var rule in eigeneRegeln.Concat(rules))
            {
                // Set before registration, so every rule can reach back to the service and its
                // repositories.
                rule.ProductPlacementService = this;
                _Rules[rule.BauteilType] = rule;
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public BauteilMerkmaleRepository BauteilMerkmaleRepository { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Öffnet die Datenbank der Bauteilmerkmale und die Datanormkataloge.
        /// </summary>
        /// <param name="ktsDbFileName">Die Datenbankdatei, sonst die Standarddatenbank.</param>
        /// <param name="katalogPath">Der Ordner der Kataloge, sonst der Standardordner.</param>
        public void OpenDatabase(string ktsDbFileName = null, string katalogPath = null)
        {
            BauteilMerkmaleRepository = new BauteilMerkmaleRepository();
            BauteilMerkmaleRepository.Open(ktsDbFileName);

            _ArtikelRepository = new ArtikelRepository();
            _ArtikelRepository.Open(katalogPath);
        }

        /// <summary>
        /// Findet mit der Regel seines Typs die Artikel eines Bauteils; jeder Artikel zählt einmal,
        /// wenn die Regel keine Anzahl nennt.
        /// </summary>
        public IEnumerable<ProductId> ResolveProductIds(IBauteilMerkmale bauteil)
        {
            // Matched by IsInstanceOfType, so a rule for a base type or interface also serves
            // derived components. If several rules match, the dictionary's enumeration order
            // decides which one wins. A null component matches no rule.
            var rule = _Rules.Values.FirstOrDefault(r => r.BauteilType.IsInstanceOfType(bauteil));
            if (rule == null)
            {
                // For a null component, bauteil.GetType() throws NullReferenceException here
                // instead.
                throw new NoProductFoundException(string.Format("Keine Regel für {0} vorhanden.", bauteil.GetType().Name));
            }

            // Materialized so that the changes made in the loop stay on the returned items.
            var productIds = rule.FindProducts(bauteil).ToList();
            foreach (var productId in productIds)
            {
                // A component set by the rule is kept. Otherwise the result points to the
                // component asked for.
                productId.Bauteil = productId.Bauteil ?? bauteil;
                if (productId.Anzahl == 0)
                {
                    productId.Anzahl = 1;
                }
            }
            return productIds;
        }

        /// <summary>
        /// Findet die Artikel aller Bauteile.
        /// </summary>
        public IEnumerable<ProductId> ResolveProductIds(IEnumerable<IBauteilMerkmale> bauteile)
        {
            // ToList runs all lookups now. One component without a rule aborts the whole call with
            // NoProductFoundException.
            return bauteile.SelectMany(ResolveProductIds).ToList();
        }

        /// <summary>
        /// Erstellt die Stückliste der Bauteile aus den Artikeln der Kataloge.
        /// </summary>
        public Stückliste CreateStückliste(IEnumerable<IBauteilMerkmale> bauteilListe)
        {
            // Needs OpenDatabase first, since only that call sets the article repository passed
            // here.
            return new StücklistenGeneratorService(this, _ArtikelRepository).CreateStückliste(bauteilListe);
        }

        /// <summary>
        /// Fields are reset to null, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (BauteilMerkmaleRepository != null)
            {
                BauteilMerkmaleRepository.Dispose();
                BauteilMerkmaleRepository = null;
            }
            if (_ArtikelRepository != null)
            {
                _ArtikelRepository.Dispose();
                _ArtikelRepository = null;
            }
        }

        #endregion Public Methods
    }
}
