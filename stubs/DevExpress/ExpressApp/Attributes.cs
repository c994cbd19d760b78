// Stand-in for the XAF attributes on the business classes (appearance rules, list filters). They are read by
// the UI host.
using System;

namespace DevExpress.ExpressApp.Editors
{
    public enum ViewItemVisibility { Show, Hide, ShowEmptySpace }
}

namespace DevExpress.ExpressApp.ConditionalAppearance
{
    using DevExpress.ExpressApp.Editors;

    /// <summary>A conditional appearance rule; Enabled and Visibility count only when they are set.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public sealed class AppearanceAttribute : Attribute
    {
        bool? enabled;
        ViewItemVisibility? visibility;

        public AppearanceAttribute(string id) { Id = id; AppearanceItemType = "ViewItem"; }
        public string Id { get; private set; }
        public string TargetItems { get; set; }
        public string Criteria { get; set; }
        public string Context { get; set; }
        public string AppearanceItemType { get; set; }
        /// <summary>
        /// Unlike XAF's AppearanceAttribute, this one has no FontStyle property, so a rule cannot
        /// change the font style here.
        /// </summary>
        public string FontColor { get; set; }
        public string BackColor { get; set; }
        public int Priority { get; set; }
        public bool Enabled { get { return enabled ?? true; } set { enabled = value; } }
        public ViewItemVisibility Visibility { get { return visibility ?? ViewItemVisibility.Show; } set { visibility = value; } }
        public bool? EnabledValue { get { return enabled; } }
        public ViewItemVisibility? VisibilityValue { get { return visibility; } }
        public override object TypeId { get { return this; } }
    }
}

namespace DevExpress.ExpressApp.SystemModule
{
    /// <summary>A predefined filter offered in the list view of the class.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class ListViewFilterAttribute : Attribute
    {
        public ListViewFilterAttribute(string caption, string criteria) : this(caption, criteria, false) { }
        public ListViewFilterAttribute(string caption, string criteria, bool isDefault)
        {
            Caption = caption;
            Criteria = criteria;
            IsDefault = isDefault;
        }
        public string Caption { get; private set; }
        public string Criteria { get; private set; }
        public bool IsDefault { get; private set; }
        public int Index { get; set; }
        public string ImageName { get; set; }
        public override object TypeId { get { return this; } }
    }
}
