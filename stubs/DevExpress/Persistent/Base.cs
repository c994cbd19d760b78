// Stand-in for DevExpress.Persistent.Base: the UI attributes the business classes carry (read by the UI
// host) and Tracing, which appends the program's log to a text file.
using System;
using System.Globalization;
using System.IO;

namespace DevExpress.Persistent.Base
{
    public enum ExpandObjectMembers { Never, Always, InDetailView, InListView }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Interface, Inherited = true)]
    public sealed class ImageNameAttribute : Attribute
    {
        public ImageNameAttribute(string imageName) { ImageName = imageName; }
        public string ImageName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ImmediatePostDataAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class VisibleInDetailViewAttribute : Attribute
    {
        public VisibleInDetailViewAttribute(bool value) { Value = value; }
        public bool Value { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class VisibleInListViewAttribute : Attribute
    {
        public VisibleInListViewAttribute(bool value) { Value = value; }
        public bool Value { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class VisibleInLookupListViewAttribute : Attribute
    {
        public VisibleInLookupListViewAttribute(bool value) { Value = value; }
        public bool Value { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class DataSourceCriteriaAttribute : Attribute
    {
        public DataSourceCriteriaAttribute(string dataSourceCriteria) { DataSourceCriteria = dataSourceCriteria; }
        public string DataSourceCriteria { get; private set; }
    }

    /// <summary>The class gets a navigation item and a New action in the UI.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DefaultClassOptionsAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ExpandObjectMembersAttribute : Attribute
    {
        public ExpandObjectMembersAttribute(ExpandObjectMembers expandingMode) { ExpandingMode = expandingMode; }
        public ExpandObjectMembers ExpandingMode { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class NonCloneableAttribute : Attribute { }

    /// <summary>The program's log: lines appended to LogFileName (next to the program unless set).</summary>
    public class Tracing
    {
        static readonly object sync = new object();
        static Tracing tracer;

        public static Tracing Tracer { get { return tracer ?? (tracer = new Tracing()); } }

        public static string LogFileName { get; set; }

        public void LogText(string text)
        {
            string file = LogFileName ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eXpressAppFramework.log");
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                File.AppendAllText(file, DateTime.Now.ToString("dd.MM.yy HH:mm:ss.fff", CultureInfo.InvariantCulture) + "\t" + text + Environment.NewLine);
            }
        }

        public void LogSeparator(string text)
        {
            LogText("==================== " + text + " ====================");
        }

        public void LogError(Exception exception)
        {
            LogText("Chyba: " + exception);
        }
    }
}
