using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("IRMonitor.SubjectCheck")]
[assembly: AssemblyProduct("IR Monitor")]
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("IRMonitor.Tests")]
