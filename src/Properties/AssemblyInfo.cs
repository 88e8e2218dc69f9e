using System.Windows;

// Generic.xaml, in this assembly's Themes folder, holds the default styles of Button and ProgressBar.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
