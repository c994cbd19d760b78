// Stand-in for the DevExpress XAF framework (not available here): views. A view shows objects of one object
// space: a list (ListView), one object (DetailView) or other views side by side (DashboardView).
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp
{
    public abstract class View : IDisposable
    {
        private object control;

        protected View(XafApplication application, IObjectSpace objectSpace, string id, bool isRoot)
        {
            Application = application;
            ObjectSpace = objectSpace;
            Id = id;
            IsRoot = isRoot;
            AllowEdit = new BoolList();
            AllowNew = new BoolList();
            AllowDelete = new BoolList();
            AllowEdit.ResultValueChanged += delegate { OnAllowEditChanged(); };
        }

        public XafApplication Application { get; private set; }
        public IObjectSpace ObjectSpace { get; private set; }
        public string Id { get; private set; }
        public string Caption { get; set; }
        public bool IsRoot { get; private set; }
        public Frame Frame { get; private set; }
        public BoolList AllowEdit { get; private set; }
        public BoolList AllowNew { get; private set; }
        public BoolList AllowDelete { get; private set; }
        public bool IsDisposed { get; private set; }
        public virtual Type ObjectType { get { return null; } }

        public abstract object CurrentObject { get; set; }
        public virtual IList SelectedObjects
        {
            get { return CurrentObject != null ? new object[] { CurrentObject } : new object[0]; }
        }

        public object Control { get { return control; } }
        public bool IsControlCreated { get { return control != null; } }

        public event EventHandler CurrentObjectChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler ControlsCreated;
        public event EventHandler Closing;
        public event EventHandler Closed;

        internal void SetFrame(Frame frame) { Frame = frame; }

        public object CreateControls()
        {
            if (control == null)
            {
                control = CreateControlsCore();
                if (ControlsCreated != null) ControlsCreated(this, EventArgs.Empty);
            }
            return control;
        }

        protected abstract object CreateControlsCore();

        protected virtual void OnAllowEditChanged() { }

        protected void OnCurrentObjectChanged()
        {
            if (CurrentObjectChanged != null) CurrentObjectChanged(this, EventArgs.Empty);
        }

        protected void OnSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>Reloads the shown data from the object space.</summary>
        public virtual void Refresh() { }

        /// <summary>
        /// The view closes without asking anyone; XAF's View first raises QueryCanClose, and a
        /// handler that cancels it keeps the view open.
        /// </summary>
        public void Close()
        {
            if (IsDisposed) return;
            if (Closing != null) Closing(this, EventArgs.Empty);
            Dispose();
            if (Closed != null) Closed(this, EventArgs.Empty);
        }

        public virtual void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            System.Windows.Forms.Control winControl = control as System.Windows.Forms.Control;
            if (winControl != null && !winControl.IsDisposed)
            {
                if (winControl.Parent != null) winControl.Parent.Controls.Remove(winControl);
                winControl.Dispose();
            }
            control = null;
            // A root view owns its object space.
            if (IsRoot && ObjectSpace != null) ObjectSpace.Dispose();
        }

        public override string ToString() { return Id; }
    }

    /// <summary>A view over objects of one business class.</summary>
    public abstract class ObjectView : View
    {
        private readonly Type objectType;

        protected ObjectView(XafApplication application, IObjectSpace objectSpace, Type objectType, string id, bool isRoot)
            : base(application, objectSpace, id, isRoot)
        {
            this.objectType = objectType;
        }

        public override Type ObjectType { get { return objectType; } }
    }
}
