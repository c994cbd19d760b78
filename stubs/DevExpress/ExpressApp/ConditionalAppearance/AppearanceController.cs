// Stand-in for the DevExpress XAF framework (not available here): conditional appearance. The [Appearance]
// rules of a class (and of its static or instance bool methods) whose context fits the view turn editors off
// (Enabled), hide items (Visibility) and colour list rows (BackColor, FontColor) of the objects that fit their
// criteria.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.ConditionalAppearance
{
    public class ApplyAppearanceEventArgs : EventArgs
    {
        public ApplyAppearanceEventArgs(AppearanceRule rule, string targetItem, object[] contextObjects)
        {
            Rule = rule;
            TargetItem = targetItem;
            ContextObjects = contextObjects;
        }
        public AppearanceRule Rule { get; private set; }
        public string TargetItem { get; private set; }
        public object[] ContextObjects { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>What one rule does to the items it targets.</summary>
    public class AppearanceRule
    {
        public string Id { get; set; }
        public string[] TargetItems { get; set; }
        public string AppearanceItemType { get; set; }
        public string Context { get; set; }
        public CriteriaOperator Criteria { get; set; }
        public MethodInfo Method { get; set; }
        public bool? Enabled { get; set; }
        public bool? Visible { get; set; }
        public Color? BackColor { get; set; }
        public Color? FontColor { get; set; }
        public int Priority { get; set; }

        public bool Targets(string item)
        {
            return TargetItems.Any(t => t == "*" || t == item);
        }

        public bool Fits(object obj)
        {
            if (Method != null)
                return Equals(Method.Invoke(Method.IsStatic ? null : obj, null), true);
            return obj != null && CriteriaOperator.Fit(Criteria, obj);
        }

        /// <summary>"Any", "ListView", "DetailView" or a list of view ids.</summary>
        public bool FitsView(View view)
        {
            if (string.IsNullOrEmpty(Context) || Context == "Any") return true;
            foreach (string part in Context.Split(',', ';').Select(p => p.Trim()))
            {
                if (part == view.Id || part == "Any") return true;
                if (part == "ListView" && view is ListView) return true;
                if (part == "DetailView" && view is DetailView) return true;
            }
            return false;
        }

        public static List<AppearanceRule> ReadRules(Type type)
        {
            List<AppearanceRule> rules = new List<AppearanceRule>();
            foreach (CustomAttributeData data in ModelAttributes.Find(type, "AppearanceAttribute"))
                rules.Add(Create(data, null));
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
                foreach (CustomAttributeData data in ModelAttributes.Find(method, "AppearanceAttribute"))
                    rules.Add(Create(data, method));
            return rules.OrderBy(r => r.Priority).ToList();
        }

        private static AppearanceRule Create(CustomAttributeData data, MethodInfo method)
        {
            AppearanceRule rule = new AppearanceRule();
            rule.Id = ModelAttributes.Arg(data, 0) as string;
            rule.TargetItems = ((ModelAttributes.Named(data, "TargetItems") as string) ?? "*").Split(',', ';').Select(t => t.Trim()).ToArray();
            rule.AppearanceItemType = (ModelAttributes.Named(data, "AppearanceItemType") as string) ?? "ViewItem";
            rule.Context = ModelAttributes.Named(data, "Context") as string;
            rule.Criteria = CriteriaOperator.Parse(ModelAttributes.Named(data, "Criteria") as string);
            rule.Method = method;
            rule.Enabled = ModelAttributes.Named(data, "Enabled") as bool?;
            string visibility = ModelAttributes.Named(data, "Visibility") as string;
            if (visibility != null) rule.Visible = visibility == "Show";
            string backColor = ModelAttributes.Named(data, "BackColor") as string;
            if (backColor != null) rule.BackColor = ColorTranslator.FromHtml(backColor);
            string fontColor = ModelAttributes.Named(data, "FontColor") as string;
            if (fontColor != null) rule.FontColor = ColorTranslator.FromHtml(fontColor);
            rule.Priority = ModelAttributes.Named(data, "Priority") as int? ?? 0;
            return rule;
        }
    }

    /// <summary>A list editor that lets the appearance colour its rows.</summary>
    public interface IRowAppearanceEditor
    {
        event EventHandler<RowAppearanceEventArgs> QueryRowAppearance;
        void RefreshAppearance();
    }

    public class RowAppearanceEventArgs : EventArgs
    {
        public RowAppearanceEventArgs(object obj) { Object = obj; }
        public object Object { get; private set; }
        public Color? BackColor { get; set; }
        public Color? FontColor { get; set; }
    }

    /// <summary>A layout that can hide its items by id.</summary>
    public interface ISupportItemVisibility
    {
        void SetItemVisibility(string itemId, bool visible);
    }

    public class AppearanceController : ViewController
    {
        private List<AppearanceRule> rules = new List<AppearanceRule>();

        public event EventHandler<ApplyAppearanceEventArgs> CustomApplyAppearance;

        protected override void OnActivated()
        {
            base.OnActivated();
            rules = View.ObjectType != null ? AppearanceRule.ReadRules(View.ObjectType).Where(r => r.FitsView(View)).ToList() : new List<AppearanceRule>();
            View.CurrentObjectChanged += View_Changed;
            View.SelectionChanged += View_SelectionChanged;
            if (View.ObjectSpace != null) View.ObjectSpace.ObjectChanged += ObjectSpace_ObjectChanged;
            ListView listView = View as ListView;
            if (listView != null && listView.Editor is IRowAppearanceEditor)
                ((IRowAppearanceEditor)listView.Editor).QueryRowAppearance += Editor_QueryRowAppearance;
            Refresh();
        }

        protected override void OnDeactivated()
        {
            View.CurrentObjectChanged -= View_Changed;
            View.SelectionChanged -= View_SelectionChanged;
            if (View.ObjectSpace != null) View.ObjectSpace.ObjectChanged -= ObjectSpace_ObjectChanged;
            ListView listView = View as ListView;
            if (listView != null && listView.Editor is IRowAppearanceEditor)
                ((IRowAppearanceEditor)listView.Editor).QueryRowAppearance -= Editor_QueryRowAppearance;
            base.OnDeactivated();
        }

        protected internal override void OnViewControlsCreated()
        {
            base.OnViewControlsCreated();
            Refresh();
        }

        private void View_Changed(object sender, EventArgs e) { Refresh(); }
        private void View_SelectionChanged(object sender, EventArgs e)
        {
            if (View is ListView) Refresh();
        }
        private void ObjectSpace_ObjectChanged(object sender, EventArgs e) { Refresh(); }

        private bool Apply(AppearanceRule rule, string item, object obj)
        {
            if (!rule.Targets(item) || !rule.Fits(obj)) return false;
            ApplyAppearanceEventArgs args = new ApplyAppearanceEventArgs(rule, item, new object[] { obj });
            if (CustomApplyAppearance != null) CustomApplyAppearance(this, args);
            return !args.Handled;
        }

        /// <summary>Applies the rules to the detail view's items, or repaints the list's rows.</summary>
        public void Refresh()
        {
            if (View == null) return;
            DetailView detailView = View as DetailView;
            if (detailView != null)
            {
                object obj = detailView.CurrentObject;
                ISupportItemVisibility layout = detailView.LayoutManager as ISupportItemVisibility;
                foreach (ViewItem item in detailView.Items)
                {
                    bool enabled = true, visible = true;
                    foreach (AppearanceRule rule in rules)
                    {
                        if (!Apply(rule, item.Id, obj)) continue;
                        // Only rules of item type ViewItem turn an editor off here, and Action or
                        // LayoutItem rules get no handling of their own, whereas XAF also applies
                        // appearance rules to actions and layout items.
                        if (rule.Enabled == false && rule.AppearanceItemType == "ViewItem") enabled = false;
                        if (rule.Visible.HasValue) visible = rule.Visible.Value;
                    }
                    PropertyEditor editor = item as PropertyEditor;
                    if (editor != null) editor.AllowEdit.SetItemValue("Appearance", enabled);
                    if (layout != null && View.IsControlCreated) layout.SetItemVisibility(item.Id, visible);
                }
                return;
            }
            ListView listView = View as ListView;
            // A list view only takes row colours from the rules; Enabled and Visibility rules have
            // no effect on its rows or cells in this stub, whereas XAF can also make list editor
            // cells read-only.
            if (listView != null && listView.Editor is IRowAppearanceEditor && View.IsControlCreated)
                ((IRowAppearanceEditor)listView.Editor).RefreshAppearance();
        }

        private void Editor_QueryRowAppearance(object sender, RowAppearanceEventArgs e)
        {
            foreach (AppearanceRule rule in rules)
            {
                if ((rule.BackColor == null && rule.FontColor == null) || !Apply(rule, "*", e.Object)) continue;
                if (rule.BackColor != null) e.BackColor = rule.BackColor;
                if (rule.FontColor != null) e.FontColor = rule.FontColor;
            }
        }
    }
}
