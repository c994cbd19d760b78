using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using IRMonitor.EAC;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Tests.Clients;
using IRMonitor.Tests.JournalSync;
using IRMonitor.Tests.Win;
using Xunit;

namespace IRMonitor.Tests.EAC
{
    /// <summary>
    /// IRMBridge against the stand-in ARES (66778899 and 27182818 are there, 12345678 is not). The bridge and the tray icon
    /// of Notifier live on a thread of their own with UiThreadContext, as in the EAC program, and the test waits for the
    /// balloons while pumping that thread's messages.
    /// </summary>
    public class IRMBridgeTests : IDisposable
    {
        private readonly EacDatabase db = new EacDatabase();
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        private readonly StandInServices services = new StandInServices(JournalSyncTests.SampleData);
        private UnitOfWork uow;

        public IRMBridgeTests()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);
        }

        public void Dispose()
        {
            services.Dispose();
            WebRequest.DefaultWebProxy = defaultProxy;
            if (uow != null) uow.Dispose();
            db.Dispose();
        }

        /// <summary>
        /// Gives the bridge the IČs in ics, after the first balloon those in then, and waits for the given number of balloons;
        /// gives the subjects in the database afterwards.
        /// </summary>
        private List<Subjekt> AddIC(bool ares, bool addIfNotInAres, int balloons, string[] ics, params string[] then)
        {
            int shown = 0;
            Thread thread = new Thread(() =>
            {
                using (UiThreadContext context = new UiThreadContext())
                using (NotifyIcon icon = new NotifyIcon())
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    icon.BalloonTipShown += delegate { shown++; };
                    Notifier.CreateInstance(icon);
                    using (IRMBridge bridge = new IRMBridge(ares, addIfNotInAres))
                    {
                        Array.ForEach(ics, bridge.AddIC);
                        ProgramApplication.WaitFor(() => shown > 0);
                        Array.ForEach(then, bridge.AddIC);
                        ProgramApplication.WaitFor(() => shown >= balloons);
                    }
                    // the worker ends at its next check of the cancellation (Dispose: up to 500 ms)
                    ProgramApplication.WaitFor(() => false, 1);
                    SynchronizationContext.SetSynchronizationContext(null);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.Equal(balloons, shown);
            uow = new UnitOfWork();
            return new XPCollection<Subjekt>(uow).OrderBy(s => s.Ic).ToList();
        }

        [Fact]
        public void AddIC_InsertsTheSubjectFromAresOnce()
        {
            List<Subjekt> subjekty = AddIC(true, false, 2, new[] { "66778899", " 66778899" }, "66778899", "27182818");

            Assert.Equal(new[] { "27182818", "66778899" }, subjekty.Select(s => s.Ic));
            Subjekt subjekt = subjekty[1];
            Assert.Equal("Petr Svoboda", subjekt.NazevPrijmeni);
            Assert.Equal("7504121234", subjekt.Rc);
            Assert.Equal(DruhOsobySubjektEnum.PravnickaOsoba, subjekt.DruhOsoby);
            Assert.Equal("Vinohradská 1200", subjekt.SubjektAdresa.Ulice);
            Assert.Equal("Česká republika", subjekt.SubjektAdresa.Zeme);
            Assert.Equal("EKS", subjekt.Klient.Kod);
        }

        [Fact]
        public void AddIC_RefusesAMalformedIcSilently()
        {
            List<Subjekt> subjekty = AddIC(false, false, 1, new[] { "6677889", "667788990", "6677889x", "27182818" });

            Assert.Equal("27182818", Assert.Single(subjekty).Ic);
        }

        [Theory]
        [InlineData(true, false, true, false)]
        [InlineData(true, true, true, true)]
        [InlineData(true, true, false, false)]
        [InlineData(false, false, false, true)]
        public void AddIC_IcNotInAres_IsInsertedAsTheOptionsSay(bool ares, bool addIfNotInAres, bool aresReachable, bool inserted)
        {
            if (!aresReachable)
                services.Dispose();

            List<Subjekt> subjekty = AddIC(ares, addIfNotInAres, 1, new[] { "12345678" });

            Assert.Equal(inserted, subjekty.Count == 1);
        }
    }
}
