namespace Talrovel.Schemagenerator._Preview
{
    /// <summary>
    /// Rasterbilder der Schemavorschau; die Bilder sind leere Platzhalter.
    /// </summary>
    internal class Bitmaps
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Bitmaps()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Talrovel.Schemagenerator._Preview.Bitmaps", typeof(Bitmaps).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap AWL_Abzweig45
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWL_Abzweig45", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWL_Anbindung90Lueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWL_Anbindung90Lueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWL_AnbindungLueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWL_AnbindungLueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWO_Abzweig45
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWO_Abzweig45", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWO_Anbindung90Lueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWO_Anbindung90Lueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWO_AnbindungLueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWO_AnbindungLueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWR_Abzweig45
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWR_Abzweig45", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWR_Anbindung90Lueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWR_Anbindung90Lueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWR_AnbindungLueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWR_AnbindungLueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWU_Abzweig45
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWU_Abzweig45", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWU_Anbindung90Lueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWU_Anbindung90Lueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AWU_AnbindungLueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AWU_AnbindungLueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Abzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Abzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Anbindung90Lueftung3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Anbindung90Lueftung3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_AnbindungLueftung3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_AnbindungLueftung3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Anbindungskanal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Anbindungskanal", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Anschlussteil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Anschlussteil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Bogen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Bogen", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Brandschutzmanschette
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Brandschutzmanschette", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_DoppelDose
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_DoppelDose", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Hosenrohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Hosenrohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Kreuz
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Kreuz", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_KreuzFL
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_KreuzFL", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Kupplung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Kupplung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_ObjektAnschluss
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_ObjektAnschluss", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Reinigungsoeffnung_eckig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Reinigungsoeffnung_eckig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Reinigungsoeffnung_rund
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Reinigungsoeffnung_rund", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_RohrFL
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_RohrFL", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Rohrerdverlegt
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Rohrerdverlegt", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Schacht
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Schacht", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Uebergang_innen_aussen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Uebergang_innen_aussen", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Unterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Unterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Winkel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Winkel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Winkel2x45
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Winkel2x45", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AW_Winkel45
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AW_Winkel45", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap G_GeschossLinie
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("G_GeschossLinie", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap G_Leer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("G_Leer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap G_Rohdecke
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("G_Rohdecke", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap G_Rohdecke_Linie
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("G_Rohdecke_Linie", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap G_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("G_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap HB_Ventil_Thermostat_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HB_Ventil_Thermostat_m", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap HB_Ventil_Thermostat_m_senkrecht
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HB_Ventil_Thermostat_m_senkrecht", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap HB_Ventil_Thermostat_o
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HB_Ventil_Thermostat_o", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_Anbindung90Lueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_Anbindung90Lueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_Anbindung90Lueftung3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_Anbindung90Lueftung3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_AnbindungLueftung2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_AnbindungLueftung2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_AnbindungLueftung3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_AnbindungLueftung3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_Brandschutzmanschette
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_Brandschutzmanschette", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_HauptLueftung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_HauptLueftung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_Kupplung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_Kupplung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_Reinigungsoeffnung_eckig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_Reinigungsoeffnung_eckig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_Reinigungsoeffnung_rund
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_Reinigungsoeffnung_rund", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap L_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MW_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MW_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MW_RohrFL
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MW_RohrFL", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MW_Rohrerdverlegt
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MW_Rohrerdverlegt", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Abzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Abzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Anschlussteil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Anschlussteil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Gasmangelsicherung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Gasmangelsicherung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Hauseinfuehrung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Hauseinfuehrung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_KegelAbsperrHahnEck
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_KegelAbsperrHahnEck", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Kreuz
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Kreuz", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_KugelAbsperrHahn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_KugelAbsperrHahn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_ObjektAnschluss
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_ObjektAnschluss", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Unterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Unterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Winkel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Winkel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NG_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NG_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_3_Wege_Mischer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_3_Wege_Mischer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Absperrung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Absperrung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_AbsperrungTrennend
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_AbsperrungTrennend", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Abzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Abzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Ausdehnungsgefaess_geschlossen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Ausdehnungsgefaess_geschlossen", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Differenzdruckventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Differenzdruckventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Kessel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Kessel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Kreuzstueck
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Kreuzstueck", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Manometer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Manometer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_ObjektAnschluss
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_ObjektAnschluss", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Pumpe
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Pumpe", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Rohr_Erzeuger_Verteilerkreis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Rohr_Erzeuger_Verteilerkreis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Rohr_Kesselkreis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Rohr_Kesselkreis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Rohr_Unterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Rohr_Unterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Rohr_Verbraucherkreis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Rohr_Verbraucherkreis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Ruecklaufverschraubung_statisch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Ruecklaufverschraubung_statisch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Rueckschlagklappe_Schwerkraftbremse
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Rueckschlagklappe_Schwerkraftbremse", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Sicherheitsventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Sicherheitsventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Strangregulierventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Strangregulierventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Teilprojekt
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Teilprojekt", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Thermostatventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Thermostatventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_VVThermostatventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_VVThermostatventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RL_Winkel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RL_Winkel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RW_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RW_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RW_RohrFL
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RW_RohrFL", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RW_Rohrerdverlegt
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RW_Rohrerdverlegt", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWL_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWL_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWO_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWO_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWR_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWR_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWU_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWU_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWL_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWL_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWO_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWO_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWR_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWR_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZwangsAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZwangsAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZwangsAbzweig2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZwangsAbzweig2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZwangsAbzweig3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZwangsAbzweig3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZwangsAbzweig_dyn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZwangsAbzweig_dyn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZwangsAbzweig_dyn2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZwangsAbzweig_dyn2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWWU_ZwangsAbzweig_dyn3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWWU_ZwangsAbzweig_dyn3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Abzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Abzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_AnbindungZirkulationL
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_AnbindungZirkulationL", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_AnbindungZirkulationR
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_AnbindungZirkulationR", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Anschlussteil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Anschlussteil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Brandschutzmanschette
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Brandschutzmanschette", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_DoppelDose
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_DoppelDose", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Doppeldose_Links
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Doppeldose_Links", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Doppeldose_Rechts
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Doppeldose_Rechts", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_DruckminderVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_DruckminderVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Eckventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Eckventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Endstueck
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Endstueck", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_KFRVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_KFRVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Kreuz
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Kreuz", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_KugelAbsperrHahn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_KugelAbsperrHahn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_KugelAbsperrVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_KugelAbsperrVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Nutzungseinheit
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Nutzungseinheit", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_ObjektAnschluss
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_ObjektAnschluss", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_RohrUnterbrecher
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_RohrUnterbrecher", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Rohrtrenner
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Rohrtrenner", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Rueckflussverh
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Rueckflussverh", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Schieber
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Schieber", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Sicherheitsventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Sicherheitsventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_SpuelAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_SpuelAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_SpuelAbzweigVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_SpuelAbzweigVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_UPAbsperrarmatur
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_UPAbsperrarmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Unterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Unterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Ventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Ventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Ventil_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Ventil_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_Winkel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_Winkel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_ZirkBypass
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_ZirkBypass", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_ZirkEndeTeiler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_ZirkEndeTeiler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_ZirkInlinerEnde
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_ZirkInlinerEnde", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWW_ZirkInlinerEnde2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWW_ZirkInlinerEnde2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZL_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZL_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZL_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZL_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZL_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZL_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZL_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZL_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZL_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZL_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZL_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZL_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZO_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZO_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZO_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZO_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZO_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZO_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZO_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZO_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZO_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZO_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZO_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZO_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZR_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZR_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZR_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZR_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZR_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZR_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZR_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZR_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZR_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZR_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZR_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZR_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZU_AnbindungZirkulation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZU_AnbindungZirkulation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZU_Filter
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZU_Filter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZU_TrinkWErwaermer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZU_TrinkWErwaermer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZU_Zaehler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZU_Zaehler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZU_ZirkInlinerAnfang
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZU_ZirkInlinerAnfang", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZU_ZirkInlinerEndeDG
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZU_ZirkInlinerEndeDG", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Abzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Abzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_AnbindungZirkulationL
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_AnbindungZirkulationL", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_AnbindungZirkulationR
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_AnbindungZirkulationR", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Brandschutzmanschette
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Brandschutzmanschette", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Eckventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Eckventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_KFRVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_KFRVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Kreuz
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Kreuz", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_KugelAbsperrHahn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_KugelAbsperrHahn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_KugelAbsperrVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_KugelAbsperrVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Pumpe
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Pumpe", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_RohrUnterbrecher
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_RohrUnterbrecher", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Rueckflussverh
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Rueckflussverh", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Schieber
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Schieber", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_StrangRegAutoVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_StrangRegAutoVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_StrangRegulationsVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_StrangRegulationsVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_StrangStockwerksVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_StrangStockwerksVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_UPAbsperrarmatur
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_UPAbsperrarmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Unterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Unterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Ventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Ventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Ventil_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Ventil_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_Winkel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_Winkel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_ZirkBypass
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_ZirkBypass", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_ZirkEndeTeiler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_ZirkEndeTeiler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_ZirkInlinerEnde
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_ZirkInlinerEnde", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TWZ_ZirkInlinerEnde2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TWZ_ZirkInlinerEnde2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Abzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Abzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Anbohrschelle
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Anbohrschelle", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Anschlussteil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Anschlussteil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Brandschutzmanschette
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Brandschutzmanschette", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_DoppelDose
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_DoppelDose", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_DruckminderVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_DruckminderVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Eckventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Eckventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Endstueck
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Endstueck", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_KFRVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_KFRVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Kreuz
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Kreuz", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_KugelAbsperrHahn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_KugelAbsperrHahn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_KugelAbsperrVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_KugelAbsperrVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Nutzungseinheit
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Nutzungseinheit", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_ObjektAnschluss
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_ObjektAnschluss", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_RingLeitungsUnterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_RingLeitungsUnterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Rohr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Rohr", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_RohrUnterbrecher
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_RohrUnterbrecher", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Rohrtrenner
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Rohrtrenner", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Rueckflussverh
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Rueckflussverh", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Schieber
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Schieber", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Sicherheitsventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Sicherheitsventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_SpuelAbzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_SpuelAbzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_SpuelAbzweigVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_SpuelAbzweigVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_SpuelAusblasVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_SpuelAusblasVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_SpuelVentil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_SpuelVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Thermometer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Thermometer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_UPAbsperrarmatur
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_UPAbsperrarmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Unterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Unterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Ventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Ventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Ventil_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Ventil_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Volumenstrommesser
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Volumenstrommesser", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TW_Winkel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TW_Winkel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_3_Wege_Mischer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_3_Wege_Mischer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Absperrung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Absperrung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_AbsperrungTrennend
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_AbsperrungTrennend", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Abzweig
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Abzweig", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Ausdehnungsgefaess_geschlossen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Ausdehnungsgefaess_geschlossen", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Entleerung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Entleerung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Kessel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Kessel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Kreuzstueck
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Kreuzstueck", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Manometer
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Manometer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_ObjektAnschluss
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_ObjektAnschluss", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Pumpe
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Pumpe", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Rohr_Erzeuger_Verteilerkreis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Rohr_Erzeuger_Verteilerkreis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Rohr_Kesselkreis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Rohr_Kesselkreis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Rohr_Unterbrechung
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Rohr_Unterbrechung", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Rohr_Verbraucherkreis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Rohr_Verbraucherkreis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Ruecklaufverschraubung_statisch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Ruecklaufverschraubung_statisch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Rueckschlagklappe_Schwerkraftbremse
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Rueckschlagklappe_Schwerkraftbremse", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Sicherheitsventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Sicherheitsventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Strangregulierventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Strangregulierventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Teilprojekt
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Teilprojekt", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Thermostatventil
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Thermostatventil", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Volumenstromregler
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Volumenstromregler", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_WasWarDasNoch
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_WasWarDasNoch", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VL_Winkel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VL_Winkel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Z_HIGHLIGHT
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Z_HIGHLIGHT", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Z_INTERFACE
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Z_INTERFACE", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Z_INTERFACE_IN
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Z_INTERFACE_IN", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Z_INTERFACE_OUT
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Z_INTERFACE_OUT", resourceCulture); }
        }
    }
}
