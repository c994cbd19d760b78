using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("IRMonitor.JournalSync")]
[assembly: AssemblyProduct("IR Monitor")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.2.0.0")]
[assembly: AssemblyFileVersion("1.2.0.0")]
