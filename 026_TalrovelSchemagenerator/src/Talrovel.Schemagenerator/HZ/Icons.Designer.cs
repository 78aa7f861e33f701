namespace Talrovel.Schemagenerator.HZ
{
    /// <summary>
    /// Symbole des Gewerks HZ (Palette, Etage, Strang); die Bilder sind leere Platzhalter.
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
                    resourceMan = new global::System.Resources.ResourceManager("Talrovel.Schemagenerator.HZ.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Icon HZ00_Ventil
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ00_Ventil", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ01_Plattenheizkoerper
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ01_Plattenheizkoerper", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ02_Plattenheizkoerper_RT_OU
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ02_Plattenheizkoerper_RT_OU", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ03_Plattenheizkoerper_RT_UU
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ03_Plattenheizkoerper_RT_UU", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ04_Radiator
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ04_Radiator", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ05_Konvektor
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ05_Konvektor", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ06_Kompaktheizkoerper
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ06_Kompaktheizkoerper", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ07_T6Heizkoerper
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ07_T6Heizkoerper", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ08_Badheizkoerper
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ08_Badheizkoerper", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ09_Fussboden_meander
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ09_Fussboden_meander", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ10_Fussboden_bifilar
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ10_Fussboden_bifilar", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ11_Fussboden_Meander_mit_rand
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ11_Fussboden_Meander_mit_rand", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ12_Fussboden_bifilar_mit_rand
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ12_Fussboden_bifilar_mit_rand", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_AngleLeft
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_AngleLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_AngleLeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_AngleLeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_AngleRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_AngleRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_AngleRightMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_AngleRightMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_AngleUnknownDir
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_AngleUnknownDir", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_AngleUserLeft
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_AngleUserLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_AngleUserRight
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_AngleUserRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Clear
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Clear", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Empty
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Empty", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Error
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Error", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Filler
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Filler", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_FillerMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_FillerMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_FillerVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_FillerVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_FillerVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_FillerVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Knot_Auto
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Knot_Auto", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Knot_AutoMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Knot_AutoMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Knot_Auto_Left
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Knot_Auto_Left", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Knot_Auto_LeftMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Knot_Auto_LeftMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Knot_User
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Knot_User", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Pipe
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Pipe", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_PipeMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_PipeMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_PipeVert
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_PipeVert", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_PipeVertMOD
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_PipeVertMOD", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Strand_Fill
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Strand_Fill", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ_Strand_Mid
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ_Strand_Mid", resourceCulture); }
        }

        internal static global::System.Drawing.Icon HZ__BEGIN
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("HZ__BEGIN", resourceCulture); }
        }
    }
}
