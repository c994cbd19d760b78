using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("IRMonitor.Tests.UiTestFramework", "IRMonitor.Tests")]
[assembly: Xunit.TestCollectionOrderer("IRMonitor.Tests.EacFirstOrderer", "IRMonitor.Tests")]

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

    /// <summary>
    /// Testy EAC jdou prvni: ExternalApplicationController prochazi pri kazdem tiku casovace (i po 20 ms) vsechna okna
    /// displeje X11, a okna, ktera po sobe nechaly ostatni testy, by ho zpomalila tak, ze by tiky zahltily frontu zprav.
    /// </summary>
    public class EacFirstOrderer : Xunit.ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.Contains(".EAC.") ? 0 : 1);
        }
    }
}
