using System;
using DevExpress.ExpressApp;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.SubjectCheck;
using IRMonitor.Tests.Module;
using Xunit;

namespace IRMonitor.Tests.SubjectCheck
{
    /// <summary>
    /// The mail template engine over the program's objects: property paths, display formats, sections repeated
    /// for each item of a collection, and templates it cannot fill.
    /// </summary>
    public class MailCompositorTests : IDisposable
    {
        private readonly TestApplication app = new TestApplication();
        private readonly ObjectSpace os;
        private readonly SubjektZaznam zaznam;

        public MailCompositorTests()
        {
            os = app.CreateObjectSpace();
            zaznam = os.CreateObject<SubjektZaznam>();
            zaznam.Subjekt = os.CreateObject<Subjekt>();
            zaznam.Subjekt.NazevPrijmeni = "Novák";
            foreach (string oddil in new[] { "A1", "B2" })
            {
                SubjektZaznamUdalost udalost = os.CreateObject<SubjektZaznamUdalost>();
                udalost.JournalRizeniUdalost = os.CreateObject<JournalRizeniUdalost>();
                udalost.JournalRizeniUdalost.Oddil = oddil;
                zaznam.UdalostiZaznamu.Add(udalost);
            }
        }

        public void Dispose()
        {
            os.Dispose();
            app.Dispose();
        }

        [Fact]
        public void ParseText_FillsPathsFormatsAndRepeatedSections()
        {
            zaznam.JournalRizeni = os.CreateObject<JournalRizeni>();
            zaznam.JournalRizeni.CasPosledniZmeny = new DateTime(2012, 3, 4, 5, 6, 7);

            string text = MailCompositor.ParseText(
                "[%subjekt.NazevPrijmeni%]|[%JournalRizeni.CasPosledniZmeny%]|[%Neni%][%Subjekt.Jmeno%]|[%UdalostiZaznamu%]<[%JournalRizeniUdalost.Oddil%]>[%/UdalostiZaznamu%].",
                zaznam);

            Assert.Equal("Novák|" + new DateTime(2012, 3, 4, 5, 6, 7).ToString("G") + "||<A1><B2>.", text);
        }

        [Fact]
        public void ParseText_KeepsPlaceholdersInsideInsertedValues()
        {
            zaznam.Subjekt.NazevPrijmeni = "[%Subjekt.Jmeno%]";
            zaznam.Subjekt.Jmeno = "Jan";

            Assert.Equal("[%Subjekt.Jmeno%] Jan", MailCompositor.ParseText("[%Subjekt.NazevPrijmeni%] [%Subjekt.Jmeno%]", zaznam));
        }

        [Fact]
        public void ParseText_BrokenTemplate()
        {
            // a section without its closing tag loses only the opening tag
            Assert.Equal("<>", MailCompositor.ParseText("[%UdalostiZaznamu%]<>", zaznam));
            // a property that fails (no proceeding for the URL) gives the error text instead of the mail
            Assert.StartsWith("Nastala chyba parsování předlohy emailu: ", MailCompositor.ParseText("[%RizeniURL%]", zaznam));
        }
    }
}
