/*
 * Serializable setting naming the default label style; it is serialized under the property name
 * DefaultBeschriftungsStyle, not under the backing field's name.
 */
using System.Runtime.Serialization;

namespace ZalroZo.Haustechnik.Beschriftung
{
    [DataContract]
    public class BeschriftungsConfiguration
    {
        private string _DefaultBeschriftungsVorlage;

        [DataMember]
        public string DefaultBeschriftungsStyle 
        { 
            get { return _DefaultBeschriftungsVorlage; } 
            set { _DefaultBeschriftungsVorlage = value; }
        }
    }
}
