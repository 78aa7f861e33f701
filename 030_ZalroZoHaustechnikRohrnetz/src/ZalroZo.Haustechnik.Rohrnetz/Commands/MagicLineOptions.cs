namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    using ZalroZo.Engine.CommandModel;

    /// <summary>
    /// Options with fixed defaults, so that values are not taken from local settings.
    /// </summary>
    [DataContract]
    public class MagicLineOptions : SmartPipeOptions
    {
        public MagicLineOptions()
        {
            this.InitValues();
        }

        /// <summary>
        /// Wird gecalled, wenn das MagicLineOptionsobjekt deserialisiert wird.
        /// </summary>
        /// <param name="c">The streamingContext</param>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext c)
        {
            // DataContract deserialization does not call the constructor, so the defaults are set
            // here and stored members then overwrite them.
            this.InitValues();
        }

        /// <summary>
        /// Methode um die Values der Options zu setzen
        /// </summary>
        protected virtual void InitValues()
        {
            // Macht einen Unterschied, sonst hol er sich aus den Settings auf dem FatClient die Daten
            this.StrokeAngle = 45;
            this.ReferenzWinkelsetzung = CommandOptionsPipeCreation.ReferenzWinkelsetzungsOptions.Gradsatz.ToString();
            this.Horizontal = true;
            this.Vertikal = false;
            this.Absolutansatz = false;
            this.Fixpunkt = false;
            this.Geschlossen = false;
            this.Rort = "default";
            this.Richtung = 0;
            this.Höhe = 0;
        }
    }
}
