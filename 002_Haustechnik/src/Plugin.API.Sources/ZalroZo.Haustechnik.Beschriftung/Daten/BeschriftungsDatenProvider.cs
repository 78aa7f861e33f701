/*
 * Base class for providers that supply label values for CAD entities. Subclasses supply the values
 * for named variables, the variables an entity offers, and the known object types. The base
 * provides a default object type of "GLOBAL", an auto-label answer of true, and
 * GetBeschriftungsText, which turns a comma-separated variable list into one label string.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Daten
{
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using System.Collections.Generic;
    using System.Linq;
    
    abstract class BeschriftungsDatenProvider : IBeschriftungsDatenProvider
    {
        /// <summary>
        /// Gibt die Liste der Werte für die in <paramref name="variablenNamen"/> angegebenen Variablen zurück.
        /// </summary>
        public abstract IEnumerable<object> GetBeschriftungsWerte(CadEntity entity, params string[] variablenNamen);

        public abstract IEnumerable<BeschriftungsVariable> GetAvailableBeschriftungsMerkmale(CadEntity entity);

        public abstract IEnumerable<string> GetAvailableBeschriftungsObjectTypes();

        public virtual string GetBeschriftungsObjectTyp(CadEntity entity)
        {
            return "GLOBAL";
        }
        
        /// <summary>
        /// Returns null for an empty or blank variable list. If the provider yields fewer values
        /// than names, it returns "#Fehler#". With a null format string, "DN,LAENGE" resolving to
        /// 50 and 3.2 gives "50 3.2". With any non-null format string, the result is "???" as soon
        /// as the first value is read.
        /// </summary>
        public virtual string GetBeschriftungsText(CadEntity entity, string csvVariablenNamen, string formatString)
        {
            if (string.IsNullOrWhiteSpace(csvVariablenNamen))
            {
                return null;
            }

            string[] variablenNamen = csvVariablenNamen.Split(',');
            IEnumerator<object> eValues = this.GetBeschriftungsWerte(entity, variablenNamen).GetEnumerator();
            List<object> values = new List<object>(variablenNamen.Length);

            // Exactly one value is read per name. A provider that yields a value and a unit for
            // each name therefore fills the result with the first name's value and unit when given
            // two names.
            for (int i = 0; i < variablenNamen.Count(); i++)
            {
                if(!eValues.MoveNext())
                {
                    return "#Fehler#";
                }
                
                object value = eValues.Current;
                if (formatString != null)
                {
                    return "???";
                }

                values.Add(string.Format("{0}", value));
            }

            return string.Join(" ", values.ToArray());
        }

        /// <summary>
        /// Ermittelt, ob das Objekt automatisch beschriftet werden kann.
        /// </summary>
        public virtual bool HatAutoBeschriftung(CadEntity entity)
        {
            return true;
        }
    }
}
