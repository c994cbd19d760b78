/*
 * Runs EasyTest scripts against one or more applications. RunTest first parses the whole script to
 * collect the test parameters and the application list. Then, for each application that is not
 * ignored, it re-parses the script with that application's adapter commands, restores and drops
 * databases, and runs the commands on a separate STA thread while the calling thread waits up to
 * the time limit. The adapter field, the ScriptParser and the abort flag are shared between the
 * calling thread and that worker thread. Results go to Logger.Instance, and public events report
 * test, application and command progress.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DevExpress.EasyTest.Framework.Commands;
using DevExpress.EasyTest.Framework.Utils;
using System.Net.Sockets;
using System.Security.Principal;

namespace DevExpress.EasyTest.Framework {
    /// <summary>
    /// Passed to BeforeExecuteCommand and AfterExecuteCommand; the same command is also sent as the
    /// sender.
    /// </summary>
    public class ExecuteCommandEventArgs : EventArgs {
        private Command command;

        public ExecuteCommandEventArgs(Command command) {
            this.command = command;
        }
        public Command Command {
            get { return command; }
        }
    }

    /// <summary>
    /// Carries the application's name for the application lifecycle events and
    /// ApplicationTestCompleted.
    /// </summary>
    public class TestApplicationEventArgs : EventArgs {
        string applicationName;
        public string ApplicationName {
            get { return applicationName; }
        }
        public TestApplicationEventArgs(string applicationName) {
            this.applicationName = applicationName;
        }
    }

    public class TestExecutor {
        /// <summary>
        /// When set, JoinTestScript waits without any time limit, so a debugging session is never
        /// aborted by the timeout.
        /// </summary>
        bool isDebugging;
        /// <summary>
        /// Adapter of the application under test; ReopenApplication replaces it, and RunTest
        /// disposes and clears it after each application.
        /// </summary>
        IApplicationAdapter adapter;
        /// <summary>
        /// Written by the worker thread before each command and read by RunTest, so a timeout
        /// warning points at the command that was running.
        /// </summary>
        PositionInScript currentExecutedCommandStartPosition;
        ApplicationLogHelper applicationLogHelper;
        bool isAborted;
        Options options;
        protected ScriptParser scriptParser;

        protected Options Options {
            get { return options; }
        }

        /// <summary>
        /// Kills every process with this name; an exception from Kill is swallowed so that one
        /// failure does not stop the remaining processes.
        /// </summary>
        private static void KillSeviceApp(string appName) {
            Process[] processes = Process.GetProcessesByName(appName);
            foreach(Process p in processes) {
                try {
                    p.Kill();
                } catch {

                }
            }
        }

        /// <summary>
        /// Closes the current application, ignoring SocketException, then makes up to 30 attempts
        /// to create, start and connect a new adapter. A SocketException or
        /// InvalidOperationException starts the next attempt at once, and any other exception
        /// leaves the method. The new adapter is stored in the field, so RunTest later disposes the
        /// reopened one.
        /// </summary>
        private ICommandAdapter ReopenApplication(string applicationName) {
            try {
                adapter.CloseApplication();
            } catch(SocketException) {
            }
            ICommandAdapter commandAdapter = null;
            for(int i = 0; i < 30; i++) {
                try {
                    // The closed application's adapter, or a failed attempt's, is released first.
                    adapter.Dispose();
                    adapter = CreateApplicationAdapter(applicationName);
                    RunApplication(adapter, applicationName);
                    commandAdapter = CreateCommandAdapterCore(adapter);
                } catch(SocketException) {
                    continue;
                } catch(InvalidOperationException) {
                    continue;
                }
                break;
            }
            // commandAdapter is still null when all 30 attempts failed or when
            // CreateCommandAdapterCore returned null.
            if(commandAdapter != null) {
                return commandAdapter;
            } else {
                throw new WarningException("The ReopenApplication command failed. Couldn't reopen the application after closing it.");
            }
        }

        /// <summary>
        /// Drops every database the script lists first, then restores every listed one, looking
        /// each key up in options.TestDatabases. An adapter implementing
        /// IEasyTestAdapterDatabaseOperation performs the operation itself and receives the util;
        /// otherwise the util acts on the database directly.
        /// </summary>
        protected void RestoreAndDropDatabases(IApplicationAdapter adapter, TestApplication testApplication) {
            foreach(string dbToDropKey in scriptParser.TestParameters.DatabasesToDrop) {
                TestDatabase testDatabase = options.TestDatabases[dbToDropKey];
                IEasyTestDatabaseOperation databasesUtil = CreateDatabasesUtil(adapter, testDatabase);
                if(adapter is IEasyTestAdapterDatabaseOperation) {
                    ((IEasyTestAdapterDatabaseOperation)adapter).DropDatabases(databasesUtil, testDatabase, testApplication);
                } else {
                    databasesUtil.Drop(testDatabase);
                }
            }

            foreach(string dbToRestoreKey in scriptParser.TestParameters.DatabasesToRestore) {
                TestDatabase testDatabase = options.TestDatabases[dbToRestoreKey];
                IEasyTestDatabaseOperation databasesUtil = CreateDatabasesUtil(adapter, testDatabase);
                if(adapter is IEasyTestAdapterDatabaseOperation) {
                    ((IEasyTestAdapterDatabaseOperation)adapter).RestoreDatabases(databasesUtil, testDatabase, testApplication);
                } else {
                    databasesUtil.Restore(testDatabase);
                }
            }
        }

        /// <summary>
        /// Looks the util type up by its full name, first in the framework's own assembly and then
        /// in the adapter's, and creates it through its parameterless constructor; a name found in
        /// neither assembly throws.
        /// </summary>
        internal IEasyTestDatabaseOperation CreateDatabasesUtil(IApplicationAdapter adapter, TestDatabase testDatabase) {
            string dbTypeName = testDatabase.Type;
            Type dbType = typeof(TestDatabase).Assembly.GetType(dbTypeName);
            if(dbType == null) {
                dbType = adapter.GetType().Assembly.GetType(dbTypeName);
            }
            if(dbType == null) {
                throw new Exception(String.Format("Cannot find the '{0}' DatabaseUtil for the '{1}' Database.", testDatabase.Type, testDatabase.DBName));
            }
            return (IEasyTestDatabaseOperation)Activator.CreateInstance(dbType);
        }

        /// <summary>
        /// Returns true only when the thread is still running after TimeLimit. When debugging, or
        /// with a zero TimeLimit, it waits without a limit and returns false. For example,
        /// DefaultTimeout 5 with no script timeout gives a five-minute wait.
        /// </summary>
        private bool JoinTestScript(Thread thread) {
            if(isDebugging)
            {
                thread.Join();
                return false;
            }
            if(scriptParser.TestParameters.TimeLimit == TimeSpan.Zero) {
                thread.Join();
                return false;
            } else {
                return !thread.Join(scriptParser.TestParameters.TimeLimit);
            }
        }

        /// <summary>
        /// Body of the worker thread. applicationName is passed by reference, so a
        /// ReopenApplication command that switches applications changes the caller's variable, and
        /// RunTest then closes the right application. Other failures are logged along with the
        /// application views; a ThreadAbortException is not logged, since the timeout path reports
        /// it.
        /// </summary>
        private void ExecuteCommands(IApplicationAdapter adapter, ref string applicationName) {
            try {
                if(adapter != null) {
                    RunApplication(adapter, applicationName);
                    ICommandAdapter commandAdapter = CreateCommandAdapterCore(adapter);
                    InternalExecuteCommands(commandAdapter, ref applicationName);
                }
            } catch(ThreadAbortException) {
            } catch(Exception e) {
                Logger.Instance.Exception(e);
                LogApplicationView(adapter);
            }
        }

        protected virtual ICommandAdapter CreateCommandAdapterCore(IApplicationAdapter adapter) {
            if(adapter != null) {
                return adapter.CreateCommandAdapter();
            } else {
                return null;
            }
        }
        /// <summary>
        /// An empty or null name gives no adapter; ExecuteCommands then runs nothing for it.
        /// </summary>
        protected virtual IApplicationAdapter CreateApplicationAdapterCore(string applicationName) {
            if(!string.IsNullOrEmpty(applicationName)) {
                return new CommonAdapterCreator(applicationName, options).CommonAdapter;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Raises ApplicationStarting, starts the application through the adapter, logs the start
        /// and raises ApplicationStarted. An exception from the adapter skips the log entry and the
        /// second event.
        /// </summary>
        protected virtual void RunApplication(IApplicationAdapter adapter, string applicationName) {
            TestApplication testApplication = options.Applications[applicationName];
            if(ApplicationStarting != null)
                ApplicationStarting(this, new TestApplicationEventArgs(testApplication.Name));
            adapter.RunApplication(testApplication);
            Logger.Instance.ApplicationStarted(testApplication.Name);
            if(ApplicationStarted != null)
                ApplicationStarted(this, new TestApplicationEventArgs(testApplication.Name));
        }

        /// <summary>
        /// Passes the precondition commands from the most recent parse to adapters that accept
        /// them, so it must run after the per-application ParseScript.
        /// </summary>
        private IApplicationAdapter CreateApplicationAdapter(string applicationName) {
            IApplicationAdapter result = CreateApplicationAdapterCore(applicationName);
            if(result is IAdditionalPreconditionCommands) {
                ((IAdditionalPreconditionCommands)result).SetPreconditions(scriptParser.PreconditionCommands);
            }
            return result;
        }

        /// <summary>
        /// Kills the application only when there is both a name and an adapter, then kills
        /// processes with the three listed names in every case.
        /// </summary>
        protected virtual void CloseApplication(string applicationName, KillApplicationConext context) {
            if(applicationName != "" && adapter != null) {
                adapter.KillApplication(options.Applications[applicationName], context);
            }
            KillSeviceApp("DW20");
            KillSeviceApp("vs7jit");
            KillSeviceApp("vsjitdebugger");
        }

        /// <summary>
        /// Collects the application's views on a separate thread and waits at most ten seconds (10
        /// * 1000 ms). If the adapter returns no views, the thread fails, or the wait times out, a
        /// view made from IntPtr.Zero is used instead. The executor's trace log and the application
        /// log are appended, and views without a stream are dropped before saving.
        /// applicationLogHelper must already have been set by StartApplicationLog.
        /// </summary>
        protected virtual void LogApplicationView(IApplicationAdapter adapter) {
            List<ApplicationView> views = new List<ApplicationView>();
            Thread th = new Thread(delegate() {
                try {
                    ApplicationView[] applicationViews = null;
                    if(adapter != null) {
                        applicationViews = adapter.GetApplicationViews();
                    }
                    if(applicationViews == null || applicationViews.Length == 0) {
                        applicationViews = new ApplicationView[] { ImageHelper.CreateApplicationView(IntPtr.Zero) };
                    }
                    views.AddRange(applicationViews);
                } catch(ThreadAbortException) {
                    // Aborted after the time limit: the caller adds the fallback view itself.
                } catch(Exception e) {
                    EasyTestTracer.Tracer.LogText("Exception occurs during executing LogApplicationView: " + e.Message);
                    views.Insert(0, ImageHelper.CreateApplicationView(IntPtr.Zero));
                }
            });

            th.Start();
            if(!th.Join(10 * 1000)) {
                th.Abort();
                views.Insert(0, ImageHelper.CreateApplicationView(IntPtr.Zero));
            }
            views.Add(EasyTestLogTraceListener.GetTestExecutorLog());
            views.Add(applicationLogHelper.GetApplicationLog());
            List<ApplicationView> existingViews = new List<ApplicationView>();
            foreach(ApplicationView applicationView in views) {
                if(applicationView.applicationViewStream != null) {
                    existingViews.Add(applicationView);
                }
            }
            Logger.Instance.SaveApplicationViews(existingViews);
        }

        /// <summary>
        /// Runs the parsed commands in order on the worker thread. A command bound to another
        /// application by #IfDef is skipped, and one with no application runs for every
        /// application. isAborted is checked only between commands, so AbortTest never interrupts a
        /// running command.
        /// </summary>
        protected virtual void InternalExecuteCommands(ICommandAdapter commandAdapter, ref string applicationName) {
            string exStr;
            foreach(Command command in scriptParser.Commands) {
                if(isAborted) {
                    throw new WarningException("Test(s) aborted");
                }

                try {
                    currentExecutedCommandStartPosition = command.StartPosition;
                    if(command.ApplicationName != null && command.ApplicationName != applicationName) {
                        continue;
                    }
                    if(BeforeExecuteCommand != null) {
                        BeforeExecuteCommand(command, new ExecuteCommandEventArgs(command));
                    }
                    // ReopenApplication is handled here rather than by Execute, because it
                    // replaces the adapter. A non-empty main parameter switches to another
                    // application, whose name travels back through the ref parameter, and later
                    // commands use the new command adapter.
                    if(command is ReopenApplicationCommand)
					{
						if(!String.IsNullOrEmpty(command.Parameters.MainParameter.Value))
							applicationName = command.Parameters.MainParameter.Value;
                        commandAdapter = ReopenApplication(applicationName);
                    } else {
                        command.Execute(commandAdapter);
                    }
                    if(AfterExecuteCommand != null) {
                        AfterExecuteCommand(command, new ExecuteCommandEventArgs(command));
                    }
                }
                catch(EasyTestException ex)
                {
                    // An EasyTestException keeps its own position when it has one; otherwise it
                    // gets the failing command's start.
                    if(ex.PositionInScript == null)
                        ex.PositionInScript = command.StartPosition;
                    throw ex;
                } catch(ThreadAbortException) {
                } catch(Exception ex) {
                    // Any other exception becomes a WarningException at the command's position.
                    // Its text holds the type, message and stack trace, plus the inner exception's
                    // message and stack trace when there is one.
                    exStr = string.Format("Caught the '{0}' exception. Exeption text: '{1}', stack trace: '{2}'", ex.GetType().FullName, ex.Message, ex.StackTrace);
                    if(ex.InnerException != null) {
                        exStr += string.Format("{0}InnerException {0} message: {1} {0}stack trace: {2}.", Environment.NewLine, ex.InnerException.Message, ex.InnerException.StackTrace);
                    }
                    throw new WarningException(exStr, command.StartPosition);
                }
            }
        }
        /// <summary>
        /// The first parse uses no application name, so every command is kept and unknown ones
        /// become custom commands without warnings; this gives RunTest the parameters and the
        /// application list.
        /// </summary>
        protected virtual void ParseScript(Stream testStream) {
            scriptParser.ParseTest(testStream, new AliasesComposer(options.Aliases, options.ProfileName, options.Overrides), options.ScriptsPath, null);
        }
        /// <summary>
        /// Per-application parse. The command registry is reset to its defaults, then a temporary
        /// adapter for this application registers its own commands, so names only that adapter
        /// knows are recognised. The stream is rewound, which requires a seekable stream, and
        /// parsed again with this application's name.
        /// </summary>
        private void ParseScript(Stream testStream, string applicationName) {

            scriptParser.ClearAdditionalCommands();
            if(applicationName != "") {
                IApplicationAdapter applicationAdapter = CreateApplicationAdapterCore(applicationName);
                if(applicationAdapter is ICommandsRegistrator) {
                    ICommandsRegistrator commandsRegistrator = (ICommandsRegistrator)applicationAdapter;
                    commandsRegistrator.RegisterCommands(scriptParser);
                }
                // The adapter only registers its commands here; the test creates its own.
                if(applicationAdapter != null) {
                    applicationAdapter.Dispose();
                }
            }

            testStream.Position = 0;
            scriptParser.ParseTest(testStream, new AliasesComposer(options.Aliases, options.ProfileName, options.Overrides), options.ScriptsPath, applicationName);
        }
        public TestExecutor(Options options) {
            this.options = options;
            scriptParser = new ScriptParser();
        }

        /// <summary>
        /// Logs the whole batch first, then runs the scripts one after another in the given order.
        /// </summary>
        public void RunBatch(string[] testsScriptsFileNames) {
            Logger.Instance.RunBatch(testsScriptsFileNames);
            foreach(string testsScriptFileName in testsScriptsFileNames) {
                RunTest(testsScriptFileName);
            }
        }

        /// <summary>
        /// A file that does not exist is skipped without any log entry. ScriptsPath is set to the
        /// script's directory before parsing, so #IncludeFile can resolve names relative to the
        /// script. The stream is closed and TestCompleted is raised even when the run throws.
        /// </summary>
        public void RunTest(string fileName) {
            if(File.Exists(fileName)) {
                FileStream testStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                Logger.Instance.StartLog(Path.GetFileNameWithoutExtension(fileName), fileName);
                if(TestStarted != null)
                    TestStarted(this, EventArgs.Empty);
                try {
                    options.ScriptsPath = Path.GetDirectoryName(fileName);
                    RunTest(testStream);
                } finally {
                    testStream.Close();
                    if(TestCompleted != null)
                        TestCompleted(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// If looking the application up in options throws, a helper with no log file is used;
        /// otherwise the application's LogFileName parameter names the log.
        /// </summary>
        private void StartApplicationLog(string applicationName) {
            TestApplication testApplication;
            try {
                testApplication = options.Applications[applicationName];
            } catch {
                applicationLogHelper = new ApplicationLogHelper(null);
                return;
            }
            string logFileName = testApplication.FindParamValue("LogFileName");
            applicationLogHelper = new ApplicationLogHelper(logFileName);
        }
        /// <summary>
        /// Parses for parameters, fills in default timeouts, then tests each declared application
        /// in turn. An exception inside one application is logged, and the next application still
        /// runs. An error before the loop or an abort ends the run, and EndLog is called either
        /// way.
        /// </summary>
        public virtual void RunTest(Stream testStream) {
            isAborted = false;
            try {
				// The run is refused unless the current Windows identity has the Administrator
				// role; the catch below logs that refusal.
				if(!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator)) {
					throw new WarningException("Cannot run test. Use administrative privileges and retry.");
				}
				
                ParseScript(testStream);

                // Defaults are in minutes: DefaultTimeout 3 gives a TimeLimit of 00:03:00. Both
                // values survive the per-application parse because ParseTest copies them into its
                // new TestParameters.
                if (scriptParser.TestParameters.TimeLimit == TimeSpan.Zero)
                {
                    scriptParser.TestParameters.TimeLimit = new TimeSpan(0, options.DefaultTimeout, 0 );
                }

                if (scriptParser.TestParameters.WaitForInputIdle == TimeSpan.Zero)
                {
                    scriptParser.TestParameters.WaitForInputIdle = new TimeSpan(0, options.WaitForInputIdle, 0);
                }

                if (scriptParser.TestParameters.ApplicationNames.Count == 0)
                {
                    throw new TestException("A test script must have at least one application to be tested defined.",
                        new PositionInScript(1));
                }

                Thread appTestThread;
                foreach(string applicationName in scriptParser.TestParameters.ApplicationNames) {
                    if(isAborted) {
                        throw new WarningException("Test(s) aborted");
                    }
                    // An empty application name skips the Ignored lookup. An application missing
                    // from the options fails below, in its own try.
                    if(applicationName != "" && options.Applications.ContainsKey(applicationName) && options.Applications[applicationName].Ignored) {
                        Logger.Instance.FinishIgnoredApplication(applicationName);
                        continue;
                    }
                    try {
                        try {
                            Logger.Instance.ApplicationStarting(applicationName);
                            // Order matters: the per-application parse must precede
                            // CreateApplicationAdapter, which reads its precondition commands, and
                            // StartApplicationLog must precede anything that can call
                            // LogApplicationView.
                            ParseScript(testStream, applicationName);
                            EasyTestLogTraceListener.Init();
                            StartApplicationLog(applicationName);
                            adapter = CreateApplicationAdapter(applicationName);
                            if(adapter != null) {
                                RestoreAndDropDatabases(adapter, options.Applications[applicationName]);
                            }
                            string currentApplicationName = applicationName;
                            // currentApplicationName is captured by the delegate and passed by
                            // ref, so a ReopenApplication to another application updates it before
                            // CloseApplication below.
                            appTestThread = new Thread(delegate() { ExecuteCommands(adapter, ref currentApplicationName); });
                            // The apartment state can only be set before Start.
                            appTestThread.SetApartmentState(ApartmentState.STA);
                            appTestThread.Start();
                            // On timeout, the views are captured while the application still runs,
                            // and the warning names the command that was executing before the
                            // thread is aborted.
                            if(JoinTestScript(appTestThread)) {
                                LogApplicationView(adapter);
                                Logger.Instance.Exception(new WarningException("Test is aborted. Timeout expired", currentExecutedCommandStartPosition));
                                appTestThread.Abort();
                                // The adapter is closed and disposed below only once the test thread has ended.
                                appTestThread.Join();
                            }
                            CloseApplication(currentApplicationName, KillApplicationConext.TestNormalEnded);
                        } catch(Exception e) {
                            Logger.Instance.Exception(e);
                        }
                    } finally {
                        // This finally runs even after a logged failure, so each application's log
                        // section is closed, ApplicationTestCompleted is raised and the adapter is
                        // disposed before the next application.
                        Logger.Instance.FinishApplication();
                        if(ApplicationTestCompleted != null)
                            ApplicationTestCompleted(this, new TestApplicationEventArgs(applicationName));
                        if(adapter != null) {
                            adapter.Dispose();
                            adapter = null;
                        }
                    }
                }
            } catch(Exception e) {
                Logger.Instance.Exception(e);
            } finally {
                Logger.Instance.EndLog();
            }
        }

        /// <summary>
        /// Only sets a flag, which RunTest checks before each application and
        /// InternalExecuteCommands checks before each command.
        /// </summary>
        public void AbortTest() {
            isAborted = true;
        }

        public bool IsDebugging {
            get {
                return isDebugging;
            }
            set {
                isDebugging = value;
            }
        }

        /// <summary>
        /// Both command events are raised on the worker thread, with the command as the sender.
        /// </summary>
        public event EventHandler<ExecuteCommandEventArgs> BeforeExecuteCommand;
        public event EventHandler<ExecuteCommandEventArgs> AfterExecuteCommand;
        public event EventHandler<TestApplicationEventArgs> ApplicationStarting;
        public event EventHandler<TestApplicationEventArgs> ApplicationStarted;
        public event EventHandler<TestApplicationEventArgs> ApplicationTestCompleted;
        public event EventHandler TestStarted;
        public event EventHandler TestCompleted;
    }
}
