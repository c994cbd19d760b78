// Stand-in for the DevExpress XAF framework (not available here): controllers. The application creates one
// instance of every controller type found in the modules' assemblies for each frame; a controller is active
// while its targets fit the frame (object type, view type, view id, nesting, window type).
using System;
using System.ComponentModel;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp
{
    public enum ViewType { Any, ListView, DetailView, DashboardView }
    public enum Nesting { Any, Root, Nested }
    public enum WindowType { Any, Main, Child }

    public class Controller : Component
    {
        private readonly ActionList actions = new ActionList();
        private bool activated;

        public Controller()
        {
            Active = new BoolList();
            Active.ResultValueChanged += delegate { UpdateActivation(); };
        }

        public ActionList Actions { get { return actions; } }
        public BoolList Active { get; private set; }
        public Frame Frame { get; private set; }
        public XafApplication Application { get; private set; }

        public event EventHandler Activated;
        public event EventHandler Deactivated;

        protected void RegisterActions(IContainer container)
        {
            if (container == null) return;
            foreach (IComponent component in container.Components)
            {
                ActionBase action = component as ActionBase;
                if (action != null && !actions.Contains(action)) actions.Add(action);
            }
            foreach (ActionBase action in actions) action.Controller = this;
        }

        protected void RegisterActions(params ActionBase[] list)
        {
            foreach (ActionBase action in list)
                if (!actions.Contains(action)) actions.Add(action);
            foreach (ActionBase action in actions) action.Controller = this;
        }

        internal void SetApplication(XafApplication application) { Application = application; }

        internal void SetFrame(Frame frame)
        {
            Frame = frame;
            foreach (ActionBase action in actions) action.Controller = this;
        }

        /// <summary>Called by the frame when its view changes: recomputes the target keys.</summary>
        internal virtual void UpdateTargets() { }

        internal void UpdateActivation()
        {
            bool shouldBeActive = Frame != null && Active.ResultValue;
            if (shouldBeActive && !activated)
            {
                activated = true;
                OnActivated();
                if (Activated != null) Activated(this, EventArgs.Empty);
            }
            else if (!shouldBeActive && activated)
            {
                activated = false;
                OnDeactivated();
                if (Deactivated != null) Deactivated(this, EventArgs.Empty);
            }
            UpdateActionStates();
        }

        internal void UpdateActionStates()
        {
            foreach (ActionBase action in actions)
            {
                action.Active.SetItemValue(ActionBase.ControllerActiveKey, activated);
                if (activated) action.UpdateState();
            }
        }

        protected virtual void OnActivated() { }
        protected virtual void OnDeactivated() { }
        /// <summary>
        /// XAF's ViewController also raises a ViewControlsCreated event; here there is only this
        /// virtual method, which the host calls.
        /// </summary>
        protected internal virtual void OnViewControlsCreated() { }

        public bool IsActivated { get { return activated; } }
    }

    public class ViewController : Controller
    {
        public ViewController()
        {
            TargetViewType = ViewType.Any;
            TargetViewNesting = Nesting.Any;
        }

        public View View { get { return Frame != null ? Frame.View : null; } }
        public IObjectSpace ObjectSpace { get { return View != null ? View.ObjectSpace : null; } }

        public Type TargetObjectType { get; set; }
        public ViewType TargetViewType { get; set; }
        public Type TypeOfView { get; set; }
        public string TargetViewId { get; set; }
        public Nesting TargetViewNesting { get; set; }

        internal override void UpdateTargets()
        {
            Active.SetItemValue("View targets", View != null && !Frame.ViewChanging && FitsView(View, TargetViewType, TypeOfView, TargetViewId, TargetViewNesting, TargetObjectType));
        }

        /// <summary>The targets shared by view controllers and actions.</summary>
        public static bool FitsView(View view, ViewType viewType, Type typeOfView, string viewId, Nesting nesting, Type objectType)
        {
            if (typeOfView != null && !typeOfView.IsInstanceOfType(view)) return false;
            if (viewType == ViewType.ListView && !(view is ListView)) return false;
            if (viewType == ViewType.DetailView && !(view is DetailView)) return false;
            if (viewType == ViewType.DashboardView && !(view is DashboardView)) return false;
            if (nesting == Nesting.Root && !view.IsRoot) return false;
            if (nesting == Nesting.Nested && view.IsRoot) return false;
            if (!string.IsNullOrEmpty(viewId))
            {
                bool found = false;
                foreach (string id in viewId.Split(';', ','))
                    if (id.Trim() == view.Id) found = true;
                if (!found) return false;
            }
            if (objectType != null && (view.ObjectType == null || !objectType.IsAssignableFrom(view.ObjectType))) return false;
            return true;
        }
    }

    public class ViewController<TView> : ViewController where TView : View
    {
        public ViewController() { TypeOfView = typeof(TView); }
        public new TView View { get { return (TView)base.View; } }
    }

    public class WindowController : Controller
    {
        public WindowController() { TargetWindowType = WindowType.Any; }

        public WindowType TargetWindowType { get; set; }
        public Window Window { get { return Frame as Window; } }

        internal override void UpdateTargets()
        {
            Window window = Window;
            bool fits = window != null;
            if (fits && TargetWindowType == WindowType.Main) fits = window.IsMain;
            if (fits && TargetWindowType == WindowType.Child) fits = !window.IsMain;
            Active.SetItemValue("Window type", fits);
        }
    }
}
