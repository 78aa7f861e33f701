/*
 * Label provider that looks up symbol values for each entity in a dictionary keyed by CadEntity.
 * It lists the variables an entity offers from its stored label information, then adds ID and
 * HANDLE. Values are read by composite keys of the form object ID, colon, variable name. Each
 * value is followed by its unit, read with the _EINHEIT suffix. Entities missing from the
 * dictionary get null values and fall back to the base object type.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Daten
{
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.Haustechnik.DpniUtil.Interface;
    using System.Collections.Generic;
    
    class DpniBeschriftungsDatenProvider : BeschriftungsDatenProvider
    {
        /// <summary>
        /// Static, so it is shared by all instances and returned as is by
        /// GetDpniSymbolBeschriftungsDefinition.
        /// </summary>
        private static dpnisymboldefinitions _talrovelSymbolClasses;

        /// <summary>
        /// Appended to a value key to read that value's unit: "A:DN" becomes "A:DN_EINHEIT".
        /// </summary>
        public const string EinheitExtension = "_EINHEIT";

        /// <summary>
        /// Lookup table for getBeschriftungsObject; entities that are not keys have no label data.
        /// </summary>
        readonly Dictionary<CadEntity, DpniBeschriftungsData> _dpniDaten = new Dictionary<CadEntity, DpniBeschriftungsData>();

        public static dpnisymboldefinitions GetDpniSymbolBeschriftungsDefinition()
        {
            return _talrovelSymbolClasses;
        }

        public override IEnumerable<BeschriftungsVariable> GetAvailableBeschriftungsMerkmale(CadEntity entity)
        {
            // An entity without data contributes no symbol variables, but ID and HANDLE are still
            // yielded. Each element of info.Wert yields one variable, all named after info.Wert
            // and sorted by that element's WerteTyp.
            foreach (var info in this.getBeschriftungsObject(entity)?.BeschrifungsInformation ?? new List<DpniBeschriftungsInformation>())
            {
                foreach (var wert in info.Wert)
                {
                    yield return new BeschriftungsVariable { Name = info.Wert.Name, Stil = Stil.Normaltext, Sortierung = wert.WerteTyp };
                }
            }

            // entitäts variablen
            yield return new BeschriftungsVariable { Name = "ID" };
            yield return new BeschriftungsVariable { Name = "HANDLE" };
        }

        public override IEnumerable<string> GetAvailableBeschriftungsObjectTypes()
        {
            foreach (symbol symbol in _talrovelSymbolClasses)
            {
                string str = "";

                // The four listed names get the prefix "DUMMY_GLOBAL:". Blank names are skipped,
                // and every other symbol yields its klassenshortkey, an underscore, then the name.
                if (str == "ENTW_KAELTE" || str == "ENTW_SANITAER" || str == "ENTW_HEIZUNG" || str == "ENTW_WARM")
                {
                    str = "DUMMY_GLOBAL" + ":" + str;
                }

                if (string.IsNullOrWhiteSpace(str))
                {
                    continue;
                }

                yield return symbol.klassenshortkey + "_" + str;
            }
        }

        public override string GetBeschriftungsObjectTyp(CadEntity entity)
        {
            return this.getBeschriftungsObject(entity)?.BeschriftungsObjektTyp ?? base.GetBeschriftungsObjectTyp(entity);
        }

        /// <summary>
        /// An iterator, so nothing runs until it is enumerated. The array must then hold at least
        /// one name. ID and HANDLE are recognised only in first position and end the sequence with
        /// a single value.
        /// </summary>
        public override IEnumerable<object> GetBeschriftungsWerte(CadEntity entity, params string[] variablenNamen)
        {
            if (variablenNamen[0] == "ID")
            {
                yield return entity.ID;
                yield break;
            }

            if (variablenNamen[0] == "HANDLE")
            {
                yield return entity.UniqueId + " <> " + entity.ID;
                yield break;
            }

            var beschriftungsObjekt = this.getBeschriftungsObject(entity);

            // Yields two values per name, the value and then its unit. If the entity has no data,
            // the key becomes ":" plus the name, and both values are null.
            foreach (var variablenName in variablenNamen)
            {
                string valueID = beschriftungsObjekt?.ID + ":" + variablenName;

                // get dpni beschriftungs object 
                yield return this.GetSymbolValue(entity, valueID);
                
                // + unit
                yield return this.GetSymbolValueUnit(entity, valueID);
            }
        }

        public override bool HatAutoBeschriftung(CadEntity entity)
        {
            return true;
        }

        /// <summary>
        /// Null when the entity has no data; otherwise the stored value for the given key.
        /// </summary>
        private string GetSymbolValue(CadEntity entity, string valueID)
        {
            DpniBeschriftungsData data = getBeschriftungsObject(entity);
            if (data == null)
            {
                return null;
            }

            return data.GetWert(valueID);
        }

        private string GetSymbolValueUnit(CadEntity entity, string key)
        {
            key = key + EinheitExtension;
            return GetSymbolValue(entity, key);
        }

        /// <summary>
        /// TryGetValue gives null for unknown entities instead of throwing.
        /// </summary>
        private DpniBeschriftungsData getBeschriftungsObject(CadEntity entity)
        {
            DpniBeschriftungsData data;
            if (!_dpniDaten.TryGetValue(entity, out data))
            {
                return null;
            }

            return data;
        }
    }
}
