namespace Talrovel.Schemagenerator.TW
{
    /// <summary>
    /// Symbole des Gewerks TW (Palette, Etage, Strang); die Bilder sind leere Platzhalter.
    /// </summary>
    internal class Icons
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Icons()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Talrovel.Schemagenerator.TW.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Icon TW00_Ventil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW00_Ventil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW01_Waschtisch
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW01_Waschtisch", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW02_WaschtischWand
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW02_WaschtischWand", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW03_WCOben
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW03_WCOben", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW03a_WCNeben
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW03a_WCNeben", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW04_StandWCSpuelkasten
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW04_StandWCSpuelkasten", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW05_StandWCDruckSpueler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW05_StandWCDruckSpueler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW06_DruckWC
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW06_DruckWC", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW07_SpuelWC
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW07_SpuelWC", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW08_Dusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW08_Dusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW09_UPDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW09_UPDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW10_BadBrause
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW10_BadBrause", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW11_UPBadBrause
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW11_UPBadBrause", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW12_UPReihenDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW12_UPReihenDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW13_Spuele
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW13_Spuele", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW14_Spuele_mit_Wandarmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW14_Spuele_mit_Wandarmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW15_KombiSpuele
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW15_KombiSpuele", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW16_KombiSpuele_mit_Wandarmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW16_KombiSpuele_mit_Wandarmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW17_Reihenwaschanlage
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW17_Reihenwaschanlage", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW18_Spuelmaschine
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW18_Spuelmaschine", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW19_Waschmaschine
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW19_Waschmaschine", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW20_KochendWassergeraet
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW20_KochendWassergeraet", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW21_Urinal_mit_Radar
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW21_Urinal_mit_Radar", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW22_Urinal_mit_Druckspueler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW22_Urinal_mit_Druckspueler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW23_Bidet
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW23_Bidet", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW24_BodenAblauf_durchflossen
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW24_BodenAblauf_durchflossen", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW25_VerbraucherBelueftet
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW25_VerbraucherBelueftet", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW26_Auslaufventil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW26_Auslaufventil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW28_EinzelArmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW28_EinzelArmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW29_MischArmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW29_MischArmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW30_Ausgussbecken
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW30_Ausgussbecken", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW31_MReihenDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW31_MReihenDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW32_NotDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW32_NotDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW33_Fusswaschbecken
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW33_Fusswaschbecken", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW34_Pflegekombi_Rein_Desin
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW34_Pflegekombi_Rein_Desin", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW35_Pflegekombi_Waschmaschine
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW35_Pflegekombi_Waschmaschine", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW36_Instrumentenspueltisch
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW36_Instrumentenspueltisch", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW37_Armbadeplatz
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW37_Armbadeplatz", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW38_Hubbadewanne
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW38_Hubbadewanne", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW39_Sitzbadewanne
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW39_Sitzbadewanne", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW40_Medizinische_Badewanne
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW40_Medizinische_Badewanne", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW41_Dusche_gefliest
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW41_Dusche_gefliest", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW42_Gipsbeckenanlage
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW42_Gipsbeckenanlage", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW43_SpuelEinheit
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW43_SpuelEinheit", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW44_SpuelVentil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW44_SpuelVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW45_SpuelVentilmitBegr
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW45_SpuelVentilmitBegr", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_AngleLeft
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_AngleLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_AngleLeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_AngleLeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_AngleRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_AngleRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_AngleRightMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_AngleRightMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_AngleUnknownDir
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_AngleUnknownDir", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_AngleUserRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_AngleUserRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Clear
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Clear", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Empty
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Empty", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Error
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Error", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Filler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Filler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_FillerVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_FillerVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_FillerVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_FillerVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Knot_Auto
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Knot_Auto", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Knot_AutoMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Knot_AutoMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Knot_Auto_Left
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Knot_Auto_Left", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Knot_Auto_LeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Knot_Auto_LeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Knot_User
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Knot_User", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Pipe
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Pipe", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_PipeMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_PipeMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_PipeVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_PipeVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_PipeVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_PipeVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Strand_Fill
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Strand_Fill", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW_Strand_Mid
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW_Strand_Mid", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TW__BEGIN
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TW__BEGIN", resourceCulture); }
        }
    }
}
