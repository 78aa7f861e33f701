/*
 * Models a valve whose kv setpoint and adjustment value (Pv) are kept in step through the database
 * valve's characteristic line, using piecewise linear interpolation in both directions. The
 * pressure drop is derived from kv and the section flow, and messages warn when it exceeds the
 * configured maximum. Only the base attributes are written to XML, and on load each parameter
 * set's adjustment is recomputed from its kv.
 */
using System;
using System.Text;
using System.Xml;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Ventil im Netzplan.
    /// </summary>
    public class Valve : BaseValve
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="section">Sektion.</param>
        public Valve(Section section) : base(section) {}

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="section">Sektion.</param>
        /// <param name="node">Node.</param>
        public Valve(Section section, XmlNode node) : base(section, node)
        {
            // The loaded adjustment is replaced by the one derived from kv, which is 0 when no
            // characteristic line is available.
            talrovelParams.adjustment = GetPv(talrovelParams.kvSoll);
            currentParams.adjustment = GetPv(currentParams.kvSoll);
        }

        /// <summary>
        /// Text.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format(
                ResourceStringConverter.Convert(Properties.Resources.Valve_ToString),
                id,
                section.ID,
                KvSoll,
                P,
                DN,
                userText
            );
        }

        /// <summary>
        /// Liefert den aktuellen Druckverlust an diesem Ventil in Pa.
        /// </summary>
        public double P
        {
            get
            {
                // Valves disabled globally or inactive contribute no drop.
                if ((this.section.Boiler.DCSData.DisableValves == false) && (currentParams.active))
                {
                    // kv in l/h
                    // Vs in l/h
                    double k = 1000 * currentParams.kvSoll / section.Vs_lh;
                    // Δp = 1000 / (1000·kv/V)². For example, kv 1.0 and V 500 l/h give k = 2 and
                    // 250 Pa. With zero flow and kv above 0, k is infinite and the drop is 0.
                    return 1000 / Math.Pow(k, 2);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Ventilstellung.
        /// </summary>
        public double Pv
        {
            get { return Adjustment; }
            set 
            {
                Adjustment = value;
                // kv is derived from the stored adjustment through the characteristic line.
                currentParams.kvSoll = GetKv(currentParams.adjustment);
            }
        }

        /// <summary>
        /// Sollwert des Kv-Wertes.
        /// </summary>
        public override double KvSoll
        {
            get { return currentParams.kvSoll; }
            set 
            {
                currentParams.kvSoll = value;
                // Writing kv also recomputes the matching adjustment, so the pair stays
                // consistent.
                currentParams.adjustment = GetPv(currentParams.kvSoll);
            }
        }

        /// <summary>
        /// Ermittelt zu einem Kv-Wert den zugehörigen Ventilstellungswert.
        /// </summary>
        /// <param name="kv">kv-Wert</param>
        /// <returns></returns>
        internal double GetPv(double kv)
        {
            if ((DBValve == null) || (DBValve.IValve == null)) return 0;
            DCSInterfaces.KeyValueList d = DBValve.IValve.GetCharacteristicLine(0);
            for (int i = 0; i < d.Count - 1; i++ )
            {
                // Looks for two neighbouring points whose kv values bracket kv, both compared
                // after rounding to two decimals, and interpolates the adjustment. With points (2,
                // 0.5) and (3, 1.0), kv 0.75 gives m = 2 and 2.5.
                if ((Math.Round(kv, 2, MidpointRounding.AwayFromZero) >= Math.Round(d[i].Value, 2, MidpointRounding.AwayFromZero)) && (Math.Round(kv, 2, MidpointRounding.AwayFromZero) <= Math.Round(d[i + 1].Value, 2, MidpointRounding.AwayFromZero)))
                {
                    double m = (d[i + 1].Key - d[i].Key) / (d[i + 1].Value - d[i].Value);
                    return (kv - d[i].Value) * m + d[i].Key;
                }
            }

            // Im Fehlerfall liefern wir den größten bzw. kleinsten Wert
            double ymin = 10000.0;
            double ymax = 0.0;

            double xmin = 10000.0;
            double xmax = 0.0;

            foreach (DCSInterfaces.KeyValue kv1 in d)
            {
                if (kv1.Value < ymin) ymin = kv1.Value;
                if (kv1.Value > ymax) ymax = kv1.Value;

                if (kv1.Key < xmin) xmin = kv1.Key;
                if (kv1.Key > xmax) xmax = kv1.Key;
            }

            if (kv < ymin) return xmin;
            if (kv > ymax) return xmax;

            return 0;
        }

        /// <summary>
        /// Ermittelt zu einem Ventilstellungswert (Pv-Wert) den zugehörigen Kv-Wert.
        /// </summary>
        /// <param name="pv">Pv-Wert</param>
        /// <returns>Kv-Wert</returns>
        private double GetKv(double pv)
        {
            if ((DBValve == null) || (DBValve.IValve == null)) return 0;
            DCSInterfaces.KeyValueList d = DBValve.IValve.GetCharacteristicLine(0);
            for (int i = 0; i < d.Count - 1; i++)
            {
                // This is the forward lookup: the keys are rounded but pv is not. With the same
                // points, pv 2.5 gives m = 0.5 and kv 0.75, and outside the key range the result
                // is 0.
                if ((pv >= Math.Round(d[i].Key, 2, MidpointRounding.AwayFromZero)) && (pv <= Math.Round(d[i + 1].Key, 2, MidpointRounding.AwayFromZero)))
                {
                    double m = (d[i + 1].Value - d[i].Value) / (d[i + 1].Key - d[i].Key);
                    return (pv - d[i].Key) * m + d[i].Value;
                }
            }

            return 0;
        }

        /// <summary>
        /// Adjustment wurde geändert.
        /// </summary>
        protected override void OnAdjustmentChange()
        {
            // Going through KvSoll makes its setter write back the adjustment recomputed from that
            // kv.
            KvSoll = GetKv(Adjustment);
        }

        /// <summary>
        /// XmlNode schreiben.
        /// </summary>
        /// <param name="parent">Parent Node.</param>
        public void WriteXml(XmlNode parent)
        {
            XmlDocument doc = parent.OwnerDocument;
            XmlElement el = doc.CreateElement("valve");

            WriteAttributes(el);

            parent.AppendChild(el);
        }

        /// <summary>
        /// Ventildaten kopieren.
        /// </summary>
        /// <param name="valve">Ventil.</param>
        public override void Assign(BaseValve valve)
        {
            // Any other runtime type, including a subclass, is rejected.
            if (valve.GetType() != this.GetType())
                throw new Exception(Talrovel.SimulationBase.Properties.Resources.Valve_WrongType);

            base.Assign(valve);
        }

        public override DCSMessageList GetMessages()
        {
            DCSMessageList messages = base.GetMessages();
            // A pMax of 0 turns the check off, and Disinfect mode skips it.
            if (currentParams.pMax != 0 && P > currentParams.pMax && Section.Boiler.DCSData.Mode != DCSDataMode.Disinfect)
            {
                messages.Add(
                    new DCSMessage(this, DCSMsgType.Warning,
                    string.Format(Talrovel.SimulationBase.Properties.Resources.Valve_Message_Pressure, currentParams.pMax, P),
                    "Circulation/Messages/ValveHighPressure.htm"));

            }
            return messages;
        }
    }
}
