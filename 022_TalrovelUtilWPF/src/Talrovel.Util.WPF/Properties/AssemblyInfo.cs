using System.Windows;

// The lookless controls (ValueLabel, ValueTextbox, ValueRadTimePicker) take their styles from Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
