using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Entities.MetaData;
using System.Windows.Media;

namespace ZalroZo.Haustechnik.Entities.Drawing
{
    [CadEntityRegistration("ZeichnungsKopf", "ZeichnungsKopf")]
    public class ZeichnungsKopfEntity : CadEntity
    {
        [CadTextAttributeBinding(TagText = "Firma")]
        public string Firma
        {
            get;
            set;
        }

        [CadTextAttributeBinding(TagText = "Zeichnungsnummer")]
        public string Zeichnungsnummer
        {
            get;
            set;
        }

        [CadTextAttributeBinding(TagText = "Benennung")]
        public string Benennung
        {
            get;
            set;
        }

        [CadTextAttributeBinding(TagText = "Massstab")]
        public string Massstab
        {
            get;
            set;
        }

        [CadTextAttributeBinding(TagText = "Blatt")]
        public string Blatt
        {
            get;
            set;
        }

        [CadTextAttributeBinding(TagText = "Dateiname")]
        public string Dateiname
        {
            get;
            set;
        }

        [CadTextAttributeBinding(TagText = "Datum")]
        public string Datum
        {
            get;
            set;
        }

        [CadTextAttributeBinding(TagText = "Bearbeiter")]
        public string Bearbeiter
        {
            get;
            set;
        }
    }

}
