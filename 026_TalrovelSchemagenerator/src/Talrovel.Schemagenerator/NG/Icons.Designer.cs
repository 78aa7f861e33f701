namespace Talrovel.Schemagenerator.NG
{
    /// <summary>
    /// Symbole des Gewerks NG (Palette, Etage, Strang); die Bilder sind leere Platzhalter.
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
                    resourceMan = new global::System.Resources.ResourceManager("Talrovel.Schemagenerator.NG.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Icon NG00_Ventil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG00_Ventil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG02_GasHerdH
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG02_GasHerdH", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG03_GasHeizHerdHH
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG03_GasHeizHerdHH", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG04_GasKuehlSchrank
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG04_GasKuehlSchrank", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG05_GasSteckdose
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG05_GasSteckdose", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG06_DurchlaufWasserheizer
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG06_DurchlaufWasserheizer", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG07_UmlaufWasserheizerUWH
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG07_UmlaufWasserheizerUWH", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG08_VorratsWasserheizerVWH
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG08_VorratsWasserheizerVWH", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG09_KombiWasserheizer
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG09_KombiWasserheizer", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG10_GasRaumheizerRH
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG10_GasRaumheizerRH", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG11_AussenwandGasRaumheizer
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG11_AussenwandGasRaumheizer", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG12_Heizkessel
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG12_Heizkessel", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG13_GasTherme
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG13_GasTherme", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_AngleLeft
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_AngleLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_AngleLeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_AngleLeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_AngleRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_AngleRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_AngleRightMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_AngleRightMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_AngleUnknownDir
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_AngleUnknownDir", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_AngleUserLeft
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_AngleUserLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_AngleUserRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_AngleUserRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Clear
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Clear", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Empty
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Empty", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Error
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Error", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Filler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Filler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_FillerMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_FillerMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_FillerVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_FillerVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_FillerVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_FillerVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Knot_Auto
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Knot_Auto", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Knot_AutoMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Knot_AutoMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Knot_Auto_Left
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Knot_Auto_Left", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Knot_Auto_LeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Knot_Auto_LeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Knot_User
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Knot_User", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Pipe
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Pipe", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_PipeMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_PipeMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_PipeVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_PipeVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_PipeVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_PipeVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Strand_Fill
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Strand_Fill", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG_Strand_Mid
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG_Strand_Mid", resourceCulture); }
        }

        internal static global::System.Drawing.Icon NG__BEGIN
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NG__BEGIN", resourceCulture); }
        }
    }
}
