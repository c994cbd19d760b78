using System.Reflection;

[assembly: AssemblyTitle("IR Monitor")]
[assembly: AssemblyProduct("IR Monitor")]
// Verze, kterou kontrola nových verzí posílá serveru aktualizací (IRMUpdateHelper).
[assembly: AssemblyVersion("1.2.0.0")]
[assembly: AssemblyFileVersion("1.2.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IRMonitor.Tests")]
