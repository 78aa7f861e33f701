using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;

namespace Talrovel.Util.ToolBars.Metadata
{
    /// <summary>
    /// The texts of a resource dictionary by key, as they are saved for the user.
    /// </summary>
    [DataContract]
    public class Lookup
    {
        [DataMember]
        private Dictionary<string, string> _texts = new Dictionary<string, string>();

        public Lookup(ResourceDictionary dictionary)
        {
            foreach (DictionaryEntry entry in dictionary)
            {
                var text = entry.Value as string;
                if (text != null)
                    _texts[entry.Key.ToString()] = text;
            }
        }

        /// <summary>
        /// The word for a toolbar set.
        /// </summary>
        public object ToolbarSet
        {
            get
            {
                string text;
                return _texts.TryGetValue("ToolbarSet", out text) ? text : null;
            }
        }
    }
}
