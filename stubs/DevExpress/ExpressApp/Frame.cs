// Stand-in for the DevExpress XAF framework (not available here): frames and windows. A frame holds a view,
// the controllers created for it and the template (form or control) that shows both.
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp
{
    public class ProcessActionContainerEventArgs : EventArgs
    {
        public ProcessActionContainerEventArgs(object actionContainer) { ActionContainer = actionContainer; }
        public object ActionContainer { get; private set; }
    }

    public class Frame : IDisposable
    {
        private readonly List<Controller> controllers = new List<Controller>();
        private View view;
        private object template;

        public Frame(XafApplication application, TemplateContext context, IEnumerable<Controller> controllers)
        {
            Application = application;
            Context = context;
            foreach (Controller controller in controllers) RegisterController(controller);
        }

        public XafApplication Application { get; private set; }
        public TemplateContext Context { get; private set; }
        public View View { get { return view; } }
        public object Template { get { return template; } }
        public IList<Controller> Controllers { get { return controllers.AsReadOnly(); } }
        public bool IsDisposed { get; private set; }
        /// <summary>The view is being replaced: the controllers are deactivated while they still see the old one.</summary>
        internal bool ViewChanging { get; private set; }

        public event EventHandler ViewChanged;
        public event EventHandler TemplateChanged;

        public void RegisterController(Controller controller)
        {
            if (controllers.Contains(controller)) return;
            controllers.Add(controller);
            controller.SetApplication(Application);
            controller.SetFrame(this);
        }

        /// <summary>The first controller of the given type (or a descendant of it), or null.</summary>
        public T GetController<T>() where T : Controller
        {
            foreach (Controller controller in controllers)
            {
                T result = controller as T;
                if (result != null) return result;
            }
            return null;
        }

        /// <summary>
        /// Deactivates the controllers, puts the new view in and activates those whose targets fit it. The
        /// old view is closed unless it is the same one.
        /// </summary>
        public virtual void SetView(View newView)
        {
            if (view == newView) return;
            View old = view;
            ViewChanging = true;
            foreach (Controller controller in controllers)
            {
                controller.UpdateTargets();
                controller.UpdateActivation();
            }
            view = null;
            ViewChanging = false;
            if (old != null)
            {
                old.ControlsCreated -= View_ControlsCreated;
                old.SelectionChanged -= View_StateChanged;
                old.CurrentObjectChanged -= View_StateChanged;
                if (old.ObjectSpace != null) old.ObjectSpace.ObjectChanged -= ObjectSpace_ObjectChanged;
                old.Close();
            }
            view = newView;
            if (view != null)
            {
                view.SetFrame(this);
                view.ControlsCreated += View_ControlsCreated;
                view.SelectionChanged += View_StateChanged;
                view.CurrentObjectChanged += View_StateChanged;
                if (view.ObjectSpace != null) view.ObjectSpace.ObjectChanged += ObjectSpace_ObjectChanged;
            }
            foreach (Controller controller in controllers)
            {
                controller.UpdateTargets();
                controller.UpdateActivation();
            }
            if (ViewChanged != null) ViewChanged(this, EventArgs.Empty);
        }

        private void View_ControlsCreated(object sender, EventArgs e)
        {
            foreach (Controller controller in controllers)
                if (controller.IsActivated) controller.OnViewControlsCreated();
        }

        /// <summary>Selection or current object changed: selection-dependent actions are updated.</summary>
        internal void View_StateChanged(object sender, EventArgs e)
        {
            foreach (Controller controller in controllers)
                controller.UpdateActionStates();
        }

        /// <summary>A changed object may now fit or miss the actions' target criteria.</summary>
        private void ObjectSpace_ObjectChanged(object sender, ObjectChangedEventArgs e) { View_StateChanged(sender, e); }

        public void SetTemplate(object newTemplate)
        {
            template = newTemplate;
            if (TemplateChanged != null) TemplateChanged(this, EventArgs.Empty);
        }

        public virtual void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            SetView(null);
            foreach (Controller controller in controllers)
            {
                controller.Active.SetItemValue("Frame disposed", false);
                controller.Dispose();
            }
        }
    }

    /// <summary>A top-level frame shown in its own form; the main window or a view window.</summary>
    public class Window : Frame
    {
        public Window(XafApplication application, TemplateContext context, IEnumerable<Controller> controllers, bool isMain)
            : base(application, context, controllers)
        {
            IsMain = isMain;
            foreach (Controller controller in Controllers)
            {
                controller.UpdateTargets();
                controller.UpdateActivation();
            }
        }

        public bool IsMain { get; private set; }
        public System.Windows.Forms.Form Form { get { return Template as System.Windows.Forms.Form; } }

        public event EventHandler<ProcessActionContainerEventArgs> ProcessActionContainer;

        /// <summary>Called by the template for each action container (toolbar) it creates.</summary>
        public void OnProcessActionContainer(object container)
        {
            if (ProcessActionContainer != null) ProcessActionContainer(this, new ProcessActionContainerEventArgs(container));
        }

        public bool Close()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                return Form.IsDisposed || !Form.Visible;
            }
            Dispose();
            return true;
        }
    }

    /// <summary>A frame inside a detail view or a dashboard (a nested list, a dashboard item).</summary>
    public class NestedFrame : Frame
    {
        public NestedFrame(XafApplication application, TemplateContext context, IEnumerable<Controller> controllers, ViewItem viewItem)
            : base(application, context, controllers)
        {
            ViewItem = viewItem;
        }
        public ViewItem ViewItem { get; private set; }
    }
}
