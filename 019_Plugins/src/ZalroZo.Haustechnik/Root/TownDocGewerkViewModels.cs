using Talrovel.Interface;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Ein Gewerk der Werkzeugleiste des Leitungsnetz-Programms (Towndoc), das die Haustechnik-Werkzeugleiste anmeldet:
    /// es hat keinen eigenen Standardlayer.
    /// </summary>
    public abstract class TownDocGewerkViewModel : GewerkViewModel
    {
        protected TownDocGewerkViewModel(ITalrovelBase talrovelBase, string name, int sortOrder)
            : base(GewerkId.ALL, name, sortOrder)
        {
            TalrovelBase = talrovelBase;
        }

        public ITalrovelBase TalrovelBase { get; private set; }

        public override LogicalLayer DefaultBauteilLayer
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Das Gewerk Hausanschluss (HS).
    /// </summary>
    public class HsViewModel : TownDocGewerkViewModel
    {
        public HsViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "Hausanschluss", 0)
        {
        }
    }

    /// <summary>
    /// Das Gewerk Kanal (KA).
    /// </summary>
    public class KaViewModel : TownDocGewerkViewModel
    {
        public KaViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "Kanal", 1)
        {
        }
    }

    /// <summary>
    /// Das Gewerk Mess-, Steuer- und Regeltechnik (MSR).
    /// </summary>
    public class MsrViewModel : TownDocGewerkViewModel
    {
        public MsrViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "Mess-, Steuer- und Regeltechnik", 2)
        {
        }
    }

    /// <summary>
    /// Das Gewerk Sanitär (SAN).
    /// </summary>
    public class SanViewModel : TownDocGewerkViewModel
    {
        public SanViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "Sanitär", 3)
        {
        }
    }

    /// <summary>
    /// Das Gewerk Strom (STO).
    /// </summary>
    public class StoViewModel : TownDocGewerkViewModel
    {
        public StoViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "Strom", 4)
        {
        }
    }

    /// <summary>
    /// Das Gewerk TA (TA).
    /// </summary>
    public class TaViewModel : TownDocGewerkViewModel
    {
        public TaViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "TA", 5)
        {
        }
    }

    /// <summary>
    /// Das Gewerk UmV (UMV).
    /// </summary>
    public class UmVViewModel : TownDocGewerkViewModel
    {
        public UmVViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "UmV", 6)
        {
        }
    }

    /// <summary>
    /// Das Gewerk UT (UT).
    /// </summary>
    public class UtViewModel : TownDocGewerkViewModel
    {
        public UtViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "UT", 7)
        {
        }
    }

    /// <summary>
    /// Das Gewerk UW (UW).
    /// </summary>
    public class UwViewModel : TownDocGewerkViewModel
    {
        public UwViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "UW", 8)
        {
        }
    }

    /// <summary>
    /// Das Gewerk VD (VD).
    /// </summary>
    public class VdViewModel : TownDocGewerkViewModel
    {
        public VdViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "VD", 9)
        {
        }
    }

    /// <summary>
    /// Das Gewerk Generelle Stammdaten (ALL).
    /// </summary>
    public class GenerelleStammdatenViewModel : TownDocGewerkViewModel
    {
        public GenerelleStammdatenViewModel(ITalrovelBase talrovelBase)
            : base(talrovelBase, "Generelle Stammdaten", 10)
        {
        }
    }
}
