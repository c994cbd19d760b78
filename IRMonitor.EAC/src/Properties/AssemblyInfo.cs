using System.Runtime.CompilerServices;

// SubjectCheckerLite je internal; pouziva ji hostitelsky program IRMonitor.EAC.Client.exe.
[assembly: InternalsVisibleTo("IRMonitor.EAC.Client")]
[assembly: InternalsVisibleTo("IRMonitor.Tests")]
