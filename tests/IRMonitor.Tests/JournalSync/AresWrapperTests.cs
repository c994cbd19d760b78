/*
 * Tests ARESWrapper.DownloadByIC against a StandInServices instance built from the sample data
 * folder. xUnit creates a new class instance for each test, so each test gets its own services.
 * The constructor points WebRequest.DefaultWebProxy at the services' local port so that requests
 * going through the default proxy reach them, and Dispose restores the saved proxy. Results come
 * back as a string dictionary keyed by field codes. An unknown IC gives an empty dictionary, and
 * an unreachable server gives a single "EX" entry.
 */
using System;
using System.Collections.Generic;
using System.Net;
using IRMonitor.JournalSync;
using IRMonitor.Tests.Clients;
using Xunit;

namespace IRMonitor.Tests.JournalSync
{
    /// <summary>
    /// ARESWrapper proti zastupci ARES, ktery odpovida z firem v stubs/Services/data/ares.xml.
    /// </summary>
    public class AresWrapperTests : IDisposable
    {
        /// <summary>
        /// Saved before the constructor replaces the process-wide default proxy, so Dispose can put
        /// it back for the tests that run later.
        /// </summary>
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        private readonly StandInServices services = new StandInServices(JournalSyncTests.SampleData);

        public AresWrapperTests()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", services.Port);
        }

        public void Dispose()
        {
            services.Dispose();
            WebRequest.DefaultWebProxy = defaultProxy;
        }

        [Fact]
        public void DownloadByIC_KnownCompany_GivesItsData()
        {
            Dictionary<string, string> data = new ARESWrapper("27182818", null).DownloadByIC();

            Assert.Equal("Stavby Morava s.r.o.", data["NAZEV"]);
            Assert.Equal("Cejl 12/4", data["ULICE"]);
            Assert.Equal("Brno", data["OBEC"]);
            Assert.Equal("60200", data["PSC"]);
            Assert.Equal("CZ27182818", data["DIC"]);
            // The date is compared in the current culture's short date format because the wrapper
            // returns every value as text.
            Assert.Equal(new DateTime(2007, 3, 1).ToString("d"), data["DV"]);
            Assert.False(data.ContainsKey("RC"));
        }

        [Fact]
        public void DownloadByIC_UnknownIC_GivesNothing()
        {
            Assert.Empty(new ARESWrapper("12345678", null).DownloadByIC());
        }

        [Fact]
        public void DownloadByIC_ServerUnreachable_GivesTheError()
        {
            // Stopping the services before the call leaves the proxy pointing at a closed port, so
            // the request fails and the error comes back as data.
            services.Dispose();

            Dictionary<string, string> data = new ARESWrapper("27182818", null).DownloadByIC();

            Assert.Equal(new[] { "EX" }, data.Keys);
        }
    }
}
