using System.Windows.Forms;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("IRMonitor.Tests.UiTestFramework", "IRMonitor.Tests")]

namespace IRMonitor.Tests
{
    /// <summary>
    /// Testy bezi na ruznych vlaknech; Mono posila dokonceni BackgroundWorkeru jen na vlakno, ktere jako
    /// prvni vytvorilo WindowsFormsSynchronizationContext, a cekaci smycky programu (DoEvents) by ho
    /// na jinem vlakne nedockaly. Testy proto kontext WinForms neinstaluji.
    /// </summary>
    public class UiTestFramework : XunitTestFramework
    {
        public UiTestFramework(IMessageSink messageSink)
            : base(messageSink)
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }
    }
}
