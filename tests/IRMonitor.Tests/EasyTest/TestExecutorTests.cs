/*
 * Each test feeds an EasyTest script from memory to a TestExecutor subclass whose adapter factory
 * always returns one RecordingAdapter, so every application in a script writes to the same ordered
 * call list. Tests then compare that list and the text captured from Logger. Applications A and B
 * are registered in Options by the constructor, so any other name in a script is unknown to the
 * executor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DevExpress.EasyTest.Framework;
using DevExpress.EasyTest.Framework.Commands;
using Xunit;

namespace IRMonitor.Tests.EasyTest
{
    public class TestExecutorTests
    {
        readonly StringWriter log = new StringWriter();
        readonly Options options = new Options();

        public TestExecutorTests()
        {
            // Logger.Instance is static and each test gets a new class instance, so every test
            // points it at its own StringWriter before running a script.
            Logger.Instance = new Logger(log);
            // Only A and B are registered. The third test uses X to show what happens with a name
            // that has no entry here.
            options.Applications.Add("A", new TestApplication("A"));
            options.Applications.Add("B", new TestApplication("B"));
        }

        /// <summary>
        /// The setUp delegate runs before RunTest so event handlers are attached in time. The
        /// script is passed as UTF-8 bytes, and the returned list belongs to the adapter that every
        /// application shares.
        /// </summary>
        List<string> Run(string script, Action<RecordingExecutor> setUp = null)
        {
            RecordingExecutor executor = new RecordingExecutor(options);
            if (setUp != null)
                setUp(executor);
            executor.RunTest(new MemoryStream(Encoding.UTF8.GetBytes(script)));
            return executor.Adapter.Calls;
        }

        [Fact]
        public void RunTest_StopsTheApplicationAtTheFirstFailingCommand()
        {
            List<string> calls = Run("#Application A\n*Action Jedna\n*Action Chyba\n*Action Tri\n");

            Assert.Equal(new[] { "Run A", "Action Jedna", "Action Chyba", "Kill A" }, calls.ToArray());
            Assert.Contains("WarningException (script, line 3)", log.ToString());
        }

        [Fact]
        public void RunTest_RunsEachApplication_WithItsOwnIfDefBlock()
        {
            // Both applications run the shared Obe line. Only B also runs JenB, because the IfDef
            // B block is skipped while A runs.
            List<string> calls = Run("#Application A\n#Application B\n*Action Obe\n#IfDef B\n*Action JenB\n#EndIf\n");

            Assert.Equal(new[] { "Run A", "Action Obe", "Kill A", "Run B", "Action Obe", "Action JenB", "Kill B" }, calls.ToArray());
        }

        [Fact]
        public void RunTest_AnApplicationMissingFromOptions_DoesNotStopTheNextOne()
        {
            // X is not a key in options.Applications, so a KeyNotFoundException is logged, and B
            // still runs in full.
            List<string> calls = Run("#Application X\n#Application B\n*Action Obe\n");

            Assert.Contains("KeyNotFoundException", log.ToString());
            Assert.Equal(new[] { "Run B", "Action Obe", "Kill B" }, calls.ToArray());
        }

        [Fact]
        public void RunTest_KeepsTheDefaultWaitForInputIdle_ForEachApplication()
        {
            // Worked number: WaitForInputIdle = 1 must reach the parser's TestParameters as
            // TimeSpan.FromMinutes(1), read at the moment each application starts.
            options.WaitForInputIdle = 1;
            TimeSpan seen = TimeSpan.Zero;
            Run("#Application A\n", executor => executor.ApplicationRunning += p => seen = p.WaitForInputIdle);

            Assert.Equal(TimeSpan.FromMinutes(1), seen);
        }

        internal class RecordingExecutor : TestExecutor
        {
            /// <summary>
            /// A single instance is returned for every application name, so Calls holds the calls
            /// of all applications in the order they happened.
            /// </summary>
            public readonly RecordingAdapter Adapter = new RecordingAdapter();
            public event Action<TestParameters> ApplicationRunning;

            public RecordingExecutor(Options options) : base(options)
            {
            }

            protected override IApplicationAdapter CreateApplicationAdapterCore(string applicationName)
            {
                return Adapter;
            }

            protected override void RunApplication(IApplicationAdapter adapter, string applicationName)
            {
                // Raised before base.RunApplication, so handlers see the parser's TestParameters
                // as they stand when that application starts.
                if (ApplicationRunning != null)
                    ApplicationRunning(scriptParser.TestParameters);
                base.RunApplication(adapter, applicationName);
            }
        }

        internal class RecordingAdapter : IApplicationAdapter, ICommandAdapter
        {
            public readonly List<string> Calls = new List<string>();

            public void RunApplication(TestApplication testApplication) { Calls.Add("Run " + testApplication.Name); }
            public void KillApplication(TestApplication testApplication, KillApplicationConext context) { Calls.Add("Kill " + testApplication.Name); }
            public void CloseApplication() { Calls.Add("Close"); }
            /// <summary>
            /// Returns the adapter itself, so command calls and application calls land in the same
            /// Calls list.
            /// </summary>
            public ICommandAdapter CreateCommandAdapter() { return this; }
            public ApplicationView[] GetApplicationViews() { return new ApplicationView[0]; }
            public void Dispose() { }

            public void ExecuteAction(string actionName)
            {
                Calls.Add("Action " + actionName);
                // The name is recorded before the throw, so the failing action still shows up in
                // the expected call sequence.
                if (actionName == "Chyba")
                    throw new InvalidOperationException("Akce selhala.");
            }
            public void SetFieldValue(string fieldName, string value) { Calls.Add("Set " + fieldName); }
            public string GetFieldValue(string fieldName) { return ""; }
            /// <summary>
            /// Commands with no dedicated method are recorded by their Signature.
            /// </summary>
            public void ExecuteCommand(Command command) { Calls.Add(command.Signature); }
        }
    }
}
