using System;
using System.Xml;
using DCSInterfaces;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Thermisches Zirkulationsventil im Netzplan. Sein Kv-Wert hängt von der Wassertemperatur ab; die
    /// Kennlinie (Temperatur -> Kv) liefert die Katalogfunktion zur Einstellung (der Regeltemperatur).
    /// </summary>
    public class ThermValve : BaseValve
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="section">Sektion.</param>
        /// <param name="node">Node.</param>
        public ThermValve(Section section, XmlNode node) : base(section, node) {}

        /// <summary>
        /// Kv-Wert bei der Temperatur t zur aktuellen Einstellung.
        /// </summary>
        private double GetKv(double t)
        {
            if ((DBValve == null) || (DBValve.IValve == null)) return 0;
            KeyValueList line = DBValve.IValve.GetCharacteristicLine(Adjustment);
            return line.GetValue(t);
        }

        /// <summary>
        /// Aktueller Kv-Wert (bei der Temperatur der Sektion).
        /// </summary>
        public double Kv
        {
            get { return GetKv(Temp); }
        }

        /// <summary>
        /// Solltemperatur: tiefste zulässige Temperatur im Zirkulationsrücklauf (Speichertemperatur abzüglich
        /// der zulässigen Temperaturdifferenz).
        /// </summary>
        public double TempSoll
        {
            get { return section.Boiler.Tww - section.Boiler.DCSData.MaxTempDiff; }
        }

        /// <summary>
        /// Kv-Wert bei der Solltemperatur.
        /// </summary>
        public override double KvSoll
        {
            get { return GetKv(TempSoll); }
        }

        /// <summary>
        /// Liefert den aktuellen Druckverlust an diesem Ventil in hPa.
        /// </summary>
        public double P
        {
            get
            {
                if ((this.section.Boiler.DCSData.DisableValves == false) && (currentParams.active))
                {
                    // kv in m³/h, Vs in l/h
                    double k = 1000 * Kv / section.Vs_lh;
                    return 1000 / Math.Pow(k, 2);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Stellt die Regeltemperatur auf die Solltemperatur (im Einstellbereich des Ventils).
        /// </summary>
        public void Optimize()
        {
            if (DBValve == null)
                return;
            Adjustment = Math.Max(DBValve.MinAdjustment, Math.Min(DBValve.MaxAdjustment, Math.Round(TempSoll)));
        }

        /// <summary>
        /// Stellt die Werkseinstellung des Ventils ein.
        /// </summary>
        public void SetDefaultAdjustment()
        {
            if (DBValve == null)
                return;
            Adjustment = DBValve.DefaultAdjustment;
        }

        /// <summary>
        /// Text.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                ResourceStringConverter.Convert(Properties.Resources.ThermValve_ToString),
                id,
                section.ID,
                Adjustment,
                Kv,
                P,
                Temp,
                DN,
                userText
            );
        }

        public override DCSMessageList GetMessages()
        {
            DCSMessageList messages = base.GetMessages();
            if (currentParams.pMax != 0 && P > currentParams.pMax && Section.Boiler.DCSData.Mode != DCSDataMode.Disinfect)
            {
                messages.Add(
                    new DCSMessage(this, DCSMsgType.Warning,
                    string.Format(Properties.Resources.ThermValve_Message_Pressure, currentParams.pMax, P),
                    "Circulation/Messages/ValveHighPressure.htm"));
            }
            return messages;
        }

        /// <summary>
        /// XmlNode schreiben.
        /// </summary>
        /// <param name="parent">Parent Node.</param>
        public void WriteXml(XmlNode parent)
        {
            XmlDocument doc = parent.OwnerDocument;
            XmlElement el = doc.CreateElement("thermvalve");

            WriteAttributes(el);

            parent.AppendChild(el);
        }
    }
}
