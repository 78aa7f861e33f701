using System.Runtime.CompilerServices;
using System.Windows;

// The styles of the lookless controls are in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

// StudioApplication and MainWindow, once in this assembly, are now the studio executable.
[assembly: InternalsVisibleTo("ZalroZo")]
