using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module.BusinessObjects;
using Xunit;

namespace IRMonitor.Tests.Module
{
    /// <summary>
    /// The program's own SQL and its associations on the database that the application sets up.
    /// </summary>
    public class PersistenceTests : IDisposable
    {
        private readonly TestApplication app = new TestApplication();

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void Setup_RunsTheModuleUpdater()
        {
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                SimpleUser admin = os.FindObject<SimpleUser>(new DevExpress.Data.Filtering.BinaryOperator("UserName", "Administrator"));
                Assert.NotNull(admin);
                Assert.True(admin.ComparePassword("administrator"));
                Assert.Equal(60, os.GetObjects<IRMonitorServiceSettings>().Single().IntervalOvereni);
                Assert.NotNull(os.GetObjectByKey<ApplicationStartUpSettings>(new Guid(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11)));
            }
        }

        [Fact]
        public void AnySubjectExists_CountsTheSubjectTable()
        {
            Assert.False(ApplicationCore.ApplicationCore.AnySubjectExists());
            using (ObjectSpace os = app.CreateObjectSpace())
            {
                os.CreateObject<Subjekt>().NazevPrijmeni = "Novák";
                os.CommitChanges();
            }
            Assert.True(ApplicationCore.ApplicationCore.AnySubjectExists());
        }
    }
}
