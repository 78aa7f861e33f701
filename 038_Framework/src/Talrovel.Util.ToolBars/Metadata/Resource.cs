using System;
using System.Windows;

namespace Talrovel.Util.ToolBars.Metadata
{
    /// <summary>
    /// The resources of the toolbar framework (Resources/Lookup.xaml): texts and toolbar items.
    /// </summary>
    public static class Resource
    {
        private static ResourceDictionary _dictionary;

        public static ResourceDictionary Dictionary
        {
            get
            {
                return _dictionary ?? (_dictionary = new ResourceDictionary
                                                         {
                                                             Source = new Uri("/Talrovel.Util.ToolBars;component/Resources/Lookup.xaml", UriKind.Relative)
                                                         });
            }
        }

        /// <summary>
        /// Set while the dictionary holds changes not yet saved.
        /// </summary>
        public static bool IsModified { get; set; }

        /// <summary>
        /// The texts of the dictionary.
        /// </summary>
        public static Lookup Lookup
        {
            get { return new Lookup(Dictionary); }
        }
    }
}
