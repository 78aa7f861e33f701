using System.IO;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Haustechnik.Beschriftung.Repositories;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Die Vorlagen des Beschriftungseditors: die Vorlage eines Objekttyps, die als Werksvorgabe gespeichert wird.
    /// </summary>
    public static class BeschriftungsEditorVorlagenProvider
    {
        /// <summary>
        /// Trennt die Merkmale im Format einer Beschriftung.
        /// </summary>
        public const string SEPARATOR = ", ";

        /// <summary>
        /// Eine Vorlage für den Typ des Objekts (Datei "&lt;Tabelle&gt;.beschriftungsvorlage" im Vorlagenverzeichnis) mit
        /// den Merkmalen, dem Format und der Schrift der Vorlage.
        /// </summary>
        public static BeschriftungsVorlage ExchangeCreateTemporaryVorlage(BeschriftungsVorlage vorlage, IBeschriftbareEntity zuBeschriftendeEntity)
        {
            var werksVorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage(zuBeschriftendeEntity.TableName);
            werksVorlage.FileName = Path.Combine(BeschriftungsvorlagenRepository.VorlagenVerzeichnis, zuBeschriftendeEntity.TableName + BeschriftungsVorlage.FileExtension);
            werksVorlage.BeschriftungsVariable = vorlage.BeschriftungsVariable;
            werksVorlage.FormatString = vorlage.FormatString;
            werksVorlage.TextStyle = vorlage.TextStyle;
            return werksVorlage;
        }

        /// <summary>
        /// Speichert die Vorlage als Werksvorgabe (in ihre Datei).
        /// </summary>
        public static void SaveFactoryVorlage(BeschriftungsVorlage vorlage)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(vorlage.FileName));
            vorlage.Save();
        }
    }
}
