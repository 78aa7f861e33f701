/*
 * Builds the KunststoffmantelAusfuehrung list on the first request and returns the same stored
 * list on every later call.
 */
using ZalroZo.EntityModel;
using System.Collections.Generic;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public static class MaterialTrinkwasser
    {

        #region Static Methods

        /// <summary>
        /// Gibt alle bekannten KunststoffmantelAusfuehrungen zurueck.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<KunststoffmantelAusfuehrung> GetKunststoffmantelausfuehrungen()
        {
            // EnsureValueFields must run first, or the field would still be null on the first
            // call.
            EnsureValueFields();
            return query_KunststoffmantelAusfuehrungen;
        }

        #endregion

        #region Privates Feld

        /// <summary>
        /// Becomes true once the list has been assigned, so later calls skip the rebuild.
        /// </summary>
        private static bool _initialized = false;
        
        private static IEnumerable<KunststoffmantelAusfuehrung> query_KunststoffmantelAusfuehrungen;



        #endregion


        #region Methoden

        private static void EnsureValueFields()
        {
            if (!_initialized)
            {
                // The list is created with no entries, so callers get an empty sequence, not null.
                query_KunststoffmantelAusfuehrungen = new List<KunststoffmantelAusfuehrung>()
                {
                };
                _initialized = true;
            }
        }

        #endregion

    }


}
