// Stand-in for the DevExpress XAF framework (not available here): detail views (one object, an item per
// visible member, laid out by the layout manager) and dashboard views (other views side by side).
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Layout
{
    /// <summary>Places the items of a detail view in one control.</summary>
    public abstract class LayoutManager : IDisposable
    {
        public abstract object LayoutControls(IModelDetailView model, IList<ViewItem> items);
        public virtual void Dispose() { }
    }
}

namespace DevExpress.ExpressApp
{
    public class DetailView : ObjectView
    {
        private object currentObject;
        private readonly List<ViewItem> items = new List<ViewItem>();

        public DetailView(IModelDetailView model, IObjectSpace objectSpace, object obj, XafApplication application, bool isRoot)
            : base(application, objectSpace, model.ObjectType, model.Id, isRoot)
        {
            Model = model;
            Caption = model.Caption;
            currentObject = obj;
            AllowEdit.SetItemValue("Model", model.AllowEdit);
            if (objectSpace != null) objectSpace.Reloaded += ObjectSpace_Reloaded;
        }

        private void ObjectSpace_Reloaded(object sender, EventArgs e) { Refresh(); }

        public IModelDetailView Model { get; private set; }
        public LayoutManager LayoutManager { get; set; }
        public IList<ViewItem> Items { get { return items.AsReadOnly(); } }

        public void AddItem(ViewItem item)
        {
            item.View = this;
            items.Add(item);
            PropertyEditor editor = item as PropertyEditor;
            if (editor != null) editor.AllowEdit.SetItemValue("View", AllowEdit.ResultValue);
            item.SetCurrentObject(currentObject);
        }

        public ViewItem FindItem(string id) { return items.FirstOrDefault(i => i.Id == id); }
        public IEnumerable<T> GetItems<T>() where T : ViewItem { return items.OfType<T>(); }

        public override object CurrentObject
        {
            get { return currentObject; }
            set
            {
                if (currentObject == value) return;
                currentObject = value;
                foreach (ViewItem item in items) item.SetCurrentObject(value);
                OnCurrentObjectChanged();
                OnSelectionChanged();
            }
        }

        protected override void OnAllowEditChanged()
        {
            foreach (PropertyEditor editor in GetItems<PropertyEditor>())
                editor.AllowEdit.SetItemValue("View", AllowEdit.ResultValue);
            base.OnAllowEditChanged();
        }

        protected override object CreateControlsCore()
        {
            foreach (ViewItem item in items) item.CreateControl();
            return LayoutManager.LayoutControls(Model, items);
        }

        /// <summary>Reads the values again (after the object space reloaded the object).</summary>
        public override void Refresh()
        {
            if (currentObject != null && ObjectSpace != null)
            {
                object reloaded = ObjectSpace.GetObject(currentObject);
                if (reloaded != currentObject) { CurrentObject = reloaded; return; }
            }
            foreach (ViewItem item in items) item.SetCurrentObject(currentObject);
        }

        public override void Dispose()
        {
            if (IsDisposed) return;
            if (ObjectSpace != null) ObjectSpace.Reloaded -= ObjectSpace_Reloaded;
            foreach (ViewItem item in items) item.Dispose();
            if (LayoutManager != null) LayoutManager.Dispose();
            base.Dispose();
        }
    }

    /// <summary>A dashboard item: shows another view (from the model) in a nested frame.</summary>
    public class DashboardViewItem : ViewItem
    {
        public DashboardViewItem(string id, string viewId) : base(null, id) { ViewId = viewId; }
        public string ViewId { get; private set; }
        public View InnerView { get { return Frame != null ? Frame.View : null; } }
        public NestedFrame Frame { get; internal set; }

        protected override object CreateControlCore()
        {
            return Frame != null && Frame.View != null ? Frame.View.CreateControls() : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (Frame != null) Frame.Dispose();
            base.Dispose(disposing);
        }
    }

    public class DashboardView : View
    {
        private readonly List<DashboardViewItem> items = new List<DashboardViewItem>();

        public DashboardView(IModelDashboardView model, IObjectSpace objectSpace, XafApplication application, bool isRoot)
            : base(application, objectSpace, model.Id, isRoot)
        {
            Model = model;
            Caption = model.Caption;
        }

        public IModelDashboardView Model { get; private set; }
        public IList<DashboardViewItem> Items { get { return items; } }

        public override object CurrentObject { get { return null; } set { } }

        protected override object CreateControlsCore()
        {
            // Items are stacked in one column with equal heights, whatever the model's layout
            // says; XAF's dashboard view arranges its items by the model's layout, as a detail
            // view does.
            System.Windows.Forms.TableLayoutPanel panel = new System.Windows.Forms.TableLayoutPanel();
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.ColumnCount = 1;
            panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            panel.RowCount = items.Count;
            foreach (DashboardViewItem item in items)
            {
                panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f / Math.Max(1, items.Count)));
                System.Windows.Forms.Control control = item.CreateControl() as System.Windows.Forms.Control;
                if (control == null) continue;
                control.Dock = System.Windows.Forms.DockStyle.Fill;
                panel.Controls.Add(control);
            }
            return panel;
        }

        public override void Refresh()
        {
            foreach (DashboardViewItem item in items)
                if (item.InnerView != null) item.InnerView.Refresh();
        }

        public override void Dispose()
        {
            if (IsDisposed) return;
            foreach (DashboardViewItem item in items) item.Dispose();
            base.Dispose();
        }
    }
}
