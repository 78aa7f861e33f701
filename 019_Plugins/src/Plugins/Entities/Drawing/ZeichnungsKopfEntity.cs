/*
 * Holds the texts of a drawing's title block as a CAD entity registered under the name
 * ZeichnungsKopf. Each string property is bound by CadTextAttributeBinding to the text attribute
 * whose tag is given in its TagText.
 */
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using System.Windows.Media;

namespace ZalroZo.Haustechnik.Entities.Drawing
{
    [CadEntityRegistration("ZeichnungsKopf", "ZeichnungsKopf")]
    public class ZeichnungsKopfEntity : CadEntity
    {
        /// <summary>
        /// Die Normhöhe 1,25 der Texte im Zeichnungskopf.
        /// </summary>
        public const double NormHeight1Dot25 = 1.25;

        /// <summary>
        /// Every tag text here equals its property name. Renaming a property therefore leaves its
        /// binding unchanged; only changing the TagText string moves the binding to another tag.
        /// </summary>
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

        /// <summary>
        /// Kept as a plain string, so the date is carried as text exactly as written, with no
        /// parsing or formatting.
        /// </summary>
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
