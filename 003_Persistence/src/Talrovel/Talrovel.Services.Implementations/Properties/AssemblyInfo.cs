using System.Runtime.CompilerServices;

// The repositories are internal: the engine creates them for the application, the tests create them directly.
[assembly: InternalsVisibleTo("ZalroZo.Engine")]
[assembly: InternalsVisibleTo("Talrovel.Tests")]
