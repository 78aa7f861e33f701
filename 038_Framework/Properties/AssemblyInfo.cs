using System.Windows;

// The default styles of ToolBarPanel and TalrovelToolBarTray are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
