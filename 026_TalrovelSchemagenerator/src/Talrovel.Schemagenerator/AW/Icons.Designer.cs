namespace Talrovel.Schemagenerator.AW
{
    /// <summary>
    /// Symbole des Gewerks AW (Palette, Etage, Strang); die Bilder sind leere Platzhalter.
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
                    resourceMan = new global::System.Resources.ResourceManager("Talrovel.Schemagenerator.AW.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Icon AW00_Ventil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW00_Ventil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW01_Waschtisch
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW01_Waschtisch", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW02_WaschtischWand
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW02_WaschtischWand", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW03_WCOben
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW03_WCOben", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW03a_WCNeben
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW03a_WCNeben", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW04_StandWCSpuelkasten
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW04_StandWCSpuelkasten", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW05_StandWCDruckSpueler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW05_StandWCDruckSpueler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW06_DruckWC
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW06_DruckWC", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW07_SpuelWC
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW07_SpuelWC", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW08_Dusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW08_Dusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW09_UPDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW09_UPDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW10_BadBrause
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW10_BadBrause", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW11_UPBadBrause
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW11_UPBadBrause", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW12_UPReihenDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW12_UPReihenDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW13_Spuele
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW13_Spuele", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW14_Spuele_mit_Wandarmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW14_Spuele_mit_Wandarmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW15_KombiSpuele
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW15_KombiSpuele", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW16_KombiSpuele_mit_Wandarmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW16_KombiSpuele_mit_Wandarmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW17_Reihenwaschanlage
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW17_Reihenwaschanlage", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW18_Spuelmaschine
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW18_Spuelmaschine", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW19_Waschmaschine
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW19_Waschmaschine", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW20_KochendWassergeraet
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW20_KochendWassergeraet", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW21_Urinal_mit_Radar
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW21_Urinal_mit_Radar", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW22_Urinal_mit_Druckspueler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW22_Urinal_mit_Druckspueler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW23_Bidet
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW23_Bidet", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW24_BodenAblauf_durchflossen
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW24_BodenAblauf_durchflossen", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW25_VerbraucherBelueftet
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW25_VerbraucherBelueftet", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW26_Auslaufventil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW26_Auslaufventil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW28_EinzelArmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW28_EinzelArmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW29_MischArmatur
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW29_MischArmatur", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW30_Ausgussbecken
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW30_Ausgussbecken", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW31_MReihenDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW31_MReihenDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW32_NotDusche
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW32_NotDusche", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW33_Fusswaschbecken
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW33_Fusswaschbecken", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW34_Pflegekombi_Rein_Desin
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW34_Pflegekombi_Rein_Desin", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW35_Pflegekombi_Waschmaschine
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW35_Pflegekombi_Waschmaschine", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW36_Instrumentenspueltisch
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW36_Instrumentenspueltisch", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW37_Armbadeplatz
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW37_Armbadeplatz", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW38_Hubbadewanne
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW38_Hubbadewanne", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW39_Sitzbadewanne
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW39_Sitzbadewanne", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW40_Medizinische_Badewanne
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW40_Medizinische_Badewanne", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW41_Dusche_gefliest
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW41_Dusche_gefliest", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW42_Gipsbeckenanlage
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW42_Gipsbeckenanlage", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW43_SpuelEinheit
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW43_SpuelEinheit", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW44_SpuelVentil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW44_SpuelVentil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW45_SpuelVentilmitBegr
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW45_SpuelVentilmitBegr", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_AngleLeft
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_AngleLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_AngleLeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_AngleLeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_AngleRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_AngleRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_AngleRightMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_AngleRightMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_AngleUnknownDir
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_AngleUnknownDir", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_AngleUserLeft
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_AngleUserLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_AngleUserRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_AngleUserRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Clear
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Clear", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Empty
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Empty", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Error
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Error", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Filler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Filler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_FillerMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_FillerMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_FillerVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_FillerVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_FillerVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_FillerVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Knot_Auto
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Knot_Auto", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Knot_AutoMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Knot_AutoMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Knot_Auto_Left
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Knot_Auto_Left", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Knot_Auto_LeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Knot_Auto_LeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Pipe
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Pipe", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_PipeMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_PipeMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_PipeVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_PipeVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_PipeVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_PipeVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Strand_Fill
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Strand_Fill", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW_Strand_Mid
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW_Strand_Mid", resourceCulture); }
        }

        internal static global::System.Drawing.Icon AW__BEGIN
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AW__BEGIN", resourceCulture); }
        }
    }
}
