// Stand-in for the EasyTest log (Logger), its trace and the views (screenshot, logs) that
// TestExecutor of the DevExpress.EasyTest.Framework fragment saves when a command fails.
// Compiled into that assembly. The log is plain text lines.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.EasyTest.Framework {
    /// <summary>
    /// The test run's results. Called from the executor's thread and the test thread, so every line is
    /// written under a lock. With ViewsDirectory set, saved views are written there as files.
    /// </summary>
    public class Logger {
        /// <summary>
        /// This stub writes the results as plain text lines to Console.Out by default, while
        /// EasyTest itself keeps its test results in an XML log file (TestsLog.xml).
        /// </summary>
        static Logger instance = new Logger(Console.Out);
        TextWriter writer;
        public Logger(TextWriter writer) {
            this.writer = writer;
        }
        public static Logger Instance {
            get { return instance; }
            set { instance = value; }
        }
        public string ViewsDirectory { get; set; }
        void Write(string format, params object[] args) {
            lock(this) {
                writer.WriteLine(format, args);
                writer.Flush();
            }
        }
        public void RunBatch(string[] fileNames) {
            Write("Batch: {0}", String.Join(", ", fileNames));
        }
        public void StartLog(string testName, string fileName) {
            Write("Test {0} ({1})", testName, fileName);
        }
        public void ApplicationStarting(string applicationName) {
            Write("Application {0}: starting", applicationName);
        }
        public void ApplicationStarted(string applicationName) {
            Write("Application {0}: started", applicationName);
        }
        public void FinishIgnoredApplication(string applicationName) {
            Write("Application {0}: ignored", applicationName);
        }
        public void FinishApplication() {
            Write("Application finished");
        }
        public void Exception(Exception exception) {
            EasyTestException easyTestException = exception as EasyTestException;
            if(easyTestException != null && easyTestException.PositionInScript != null) {
                Write("{0} ({1}): {2}", exception.GetType().Name, easyTestException.PositionInScript, exception.Message);
            } else {
                Write("{0}: {1}", exception.GetType().Name, exception.Message);
            }
        }
        public void SaveApplicationViews(List<ApplicationView> views) {
            foreach(ApplicationView view in views) {
                if(ViewsDirectory == null) {
                    Write("View {0}: {1} bytes", view.Name, view.applicationViewStream.Length);
                } else {
                    Directory.CreateDirectory(ViewsDirectory);
                    string fileName = Path.Combine(ViewsDirectory, view.Name);
                    using(FileStream file = File.Create(fileName)) {
                        view.applicationViewStream.Position = 0;
                        view.applicationViewStream.CopyTo(file);
                    }
                    Write("View {0}: {1}", view.Name, fileName);
                }
            }
        }
        public void EndLog() {
            Write("End of test");
        }
    }

    /// <summary>
    /// A named picture or text of the application's state; the stream is null when there is none.
    /// </summary>
    public class ApplicationView {
        public string Name;
        public Stream applicationViewStream;
        public ApplicationView(string name, Stream applicationViewStream) {
            Name = name;
            this.applicationViewStream = applicationViewStream;
        }
    }

    public static class ImageHelper {
        /// <summary>
        /// A PNG screenshot of the window with this handle, or of the whole screen for IntPtr.Zero.
        /// </summary>
        public static ApplicationView CreateApplicationView(IntPtr hwnd) {
            MemoryStream stream = null;
            try {
                Control control = hwnd == IntPtr.Zero ? null : Control.FromHandle(hwnd);
                Rectangle bounds = control != null ? control.RectangleToScreen(control.ClientRectangle) : Screen.PrimaryScreen.Bounds;
                using(Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height)) {
                    using(Graphics graphics = Graphics.FromImage(bitmap)) {
                        graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                    }
                    stream = new MemoryStream();
                    bitmap.Save(stream, ImageFormat.Png);
                }
            } catch(Exception e) {
                EasyTestTracer.Tracer.LogText("Cannot take a screenshot: " + e.Message);
            }
            return new ApplicationView("Screenshot.png", stream);
        }
    }

    /// <summary>
    /// The tested application's own log file, if it has one.
    /// </summary>
    public class ApplicationLogHelper {
        string logFileName;
        public ApplicationLogHelper(string logFileName) {
            this.logFileName = logFileName;
        }
        public ApplicationView GetApplicationLog() {
            if(logFileName == null || !File.Exists(logFileName)) {
                return new ApplicationView("Application.log", null);
            }
            MemoryStream stream = new MemoryStream();
            using(FileStream file = new FileStream(logFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                file.CopyTo(stream);
            }
            return new ApplicationView(Path.GetFileName(logFileName), stream);
        }
    }

    /// <summary>
    /// Collects the Trace output of one application's run; Init starts it afresh.
    /// </summary>
    public class EasyTestLogTraceListener : TraceListener {
        static EasyTestLogTraceListener instance;
        StringBuilder text = new StringBuilder();
        public static void Init() {
            lock(typeof(EasyTestLogTraceListener)) {
                if(instance == null) {
                    instance = new EasyTestLogTraceListener();
                    Trace.Listeners.Add(instance);
                }
                lock(instance.text) {
                    instance.text.Length = 0;
                }
            }
        }
        public override void Write(string message) {
            lock(text) {
                text.Append(message);
            }
        }
        public override void WriteLine(string message) {
            lock(text) {
                text.AppendLine(message);
            }
        }
        public static ApplicationView GetTestExecutorLog() {
            string log = "";
            if(instance != null) {
                lock(instance.text) {
                    log = instance.text.ToString();
                }
            }
            return new ApplicationView("EasyTest.log", log.Length == 0 ? null : new MemoryStream(Encoding.UTF8.GetBytes(log)));
        }
    }

    public class EasyTestTracer {
        static EasyTestTracer tracer = new EasyTestTracer();
        public static EasyTestTracer Tracer {
            get { return tracer; }
        }
        public void LogText(string text) {
            Trace.WriteLine(text);
        }
    }
}
