// Stand-in for the DevExpress XAF framework (not available here): actions. An action belongs to a controller,
// is shown by the window template as a button or menu, and is active/enabled by its targets, the selection
// and its target-object criteria.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Actions
{
    /// <summary>
    /// Models UI actions owned by a controller. The constructor that takes an owner registers the
    /// action in the owner's Actions list. UpdateState turns the frame's view, the selection and
    /// the target-object criteria into keyed entries of the Active and Enabled BoolLists. Changed
    /// fires when the caption, a BoolList result, the items or the selected item change, unless a
    /// BeginUpdate/EndUpdate pair holds it back. Execution runs through ExecuteCore: Executing may
    /// cancel and raise ExecuteCanceled; otherwise the subclass's Execute handlers run, any view
    /// they created is shown through the application's strategy, and Executed follows.
    /// </summary>
    public enum SelectionDependencyType { Independent, RequireSingleObject, RequireMultipleObjects }
    public enum TargetObjectsCriteriaMode { TrueAtLeastForOne, TrueForAll }

    public class ActionBaseEventArgs : EventArgs
    {
        public ActionBaseEventArgs(ActionBase action)
        {
            Action = action;
            ShowViewParameters = new ShowViewParameters();
        }
        public ActionBase Action { get; private set; }
        public ShowViewParameters ShowViewParameters { get; private set; }
    }

    public abstract class ActionBase : Component
    {
        public const string ControllerActiveKey = "Controller active";

        private string caption;
        private int updateLock;

        protected ActionBase(IContainer container)
        {
            Active = new BoolList();
            Enabled = new BoolList();
            Active.ResultValueChanged += delegate { OnChanged(); };
            Enabled.ResultValueChanged += delegate { OnChanged(); };
            TargetViewNesting = Nesting.Any;
            TargetViewType = ViewType.Any;
            if (container != null) container.Add(this);
        }

        protected ActionBase(Controller owner, string id, string category) : this((IContainer)null)
        {
            Id = id;
            Category = category;
            if (owner != null) owner.Actions.Add(this);
        }

        public string Id { get; set; }
        public string Caption
        {
            get { return string.IsNullOrEmpty(caption) ? Id : caption; }
            set { caption = value; OnChanged(); }
        }
        public string Category { get; set; }
        public string ConfirmationMessage { get; set; }
        public string ImageName { get; set; }
        public ActionItemPaintStyle PaintStyle { get; set; }
        public SelectionDependencyType SelectionDependencyType { get; set; }
        public string Shortcut { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public string TargetObjectsCriteria { get; set; }
        public TargetObjectsCriteriaMode TargetObjectsCriteriaMode { get; set; }
        public Type TargetObjectType { get; set; }
        public string TargetViewId { get; set; }
        public Nesting TargetViewNesting { get; set; }
        public ViewType TargetViewType { get; set; }
        public Type TypeOfView { get; set; }

        public BoolList Active { get; private set; }
        public BoolList Enabled { get; private set; }

        public Controller Controller { get; internal set; }
        public XafApplication Application { get { return Controller != null ? Controller.Application : null; } }
        public View SelectionContext { get { return Controller != null && Controller.Frame != null ? Controller.Frame.View : null; } }

        public event CancelEventHandler Executing;
        public event EventHandler<ActionBaseEventArgs> Executed;
        public event EventHandler<ActionBaseEventArgs> ExecuteCanceled;
        /// <summary>Raised when the caption, Active, Enabled or the items change, so the template can redraw.</summary>
        public event EventHandler Changed;

        public void BeginUpdate() { updateLock++; }
        public void EndUpdate()
        {
            if (--updateLock <= 0) { updateLock = 0; OnChanged(); }
        }

        protected void OnChanged()
        {
            if (updateLock == 0 && Changed != null) Changed(this, EventArgs.Empty);
        }

        public IList SelectedObjects
        {
            get
            {
                View view = SelectionContext;
                return view != null ? view.SelectedObjects : new object[0];
            }
        }

        /// <summary>
        /// Recomputes the keys that depend on the frame's view: the action's own targets (view type, object
        /// type, view id, nesting), the selection it needs and its target-object criteria.
        /// </summary>
        internal void UpdateState()
        {
            BeginUpdate();
            try
            {
                View view = SelectionContext;
                bool hasTargets = TargetObjectType != null || TargetViewType != ViewType.Any || !string.IsNullOrEmpty(TargetViewId)
                    || TargetViewNesting != Nesting.Any || TypeOfView != null;
                bool fits = view == null ? !hasTargets : ViewController.FitsView(view, TargetViewType, TypeOfView, TargetViewId, TargetViewNesting, TargetObjectType);
                Active.SetItemValue("View targets", fits);
                IList selected = SelectedObjects;
                bool selectionOk = true;
                if (SelectionDependencyType == SelectionDependencyType.RequireSingleObject) selectionOk = selected.Count == 1;
                else if (SelectionDependencyType == SelectionDependencyType.RequireMultipleObjects) selectionOk = selected.Count > 0;
                Enabled.SetItemValue("Selection", selectionOk);
                // The criteria are the target objects' own; they are evaluated only where the action targets the view.
                Enabled.SetItemValue("Criteria", !fits || FitsCriteria(selected));
            }
            finally
            {
                EndUpdate();
            }
        }

        private bool FitsCriteria(IList selected)
        {
            if (string.IsNullOrEmpty(TargetObjectsCriteria) || selected.Count == 0) return true;
            CriteriaOperator criteria = CriteriaOperator.Parse(TargetObjectsCriteria);
            int fit = 0;
            foreach (object obj in selected)
                if (obj != null && CriteriaOperator.Fit(criteria, obj)) fit++;
            return TargetObjectsCriteriaMode == TargetObjectsCriteriaMode.TrueForAll ? fit == selected.Count : fit > 0;
        }

        /// <summary>Asks the configured confirmation; false when the user declines.</summary>
        public bool Confirm()
        {
            if (string.IsNullOrEmpty(ConfirmationMessage)) return true;
            return DevExpress.XtraEditors.XtraMessageBox.Show(ConfirmationMessage, Caption,
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// Executing (which may cancel), the Execute handlers, the view they asked for, Executed.
        /// </summary>
        protected void ExecuteCore(ActionBaseEventArgs args, Action<ActionBaseEventArgs> raiseExecute)
        {
            CancelEventArgs cancel = new CancelEventArgs();
            if (Executing != null) Executing(this, cancel);
            if (cancel.Cancel)
            {
                if (ExecuteCanceled != null) ExecuteCanceled(this, args);
                return;
            }
            raiseExecute(args);
            if (args.ShowViewParameters.CreatedView != null && Application != null)
                Application.ShowViewStrategy.ShowView(args.ShowViewParameters, new ShowViewSource(Controller.Frame, this));
            if (Executed != null) Executed(this, args);
        }

        public override string ToString() { return Id; }
    }

    public class ActionList : List<ActionBase>
    {
        public ActionBase this[string id]
        {
            get
            {
                foreach (ActionBase action in this)
                    if (action.Id == id) return action;
                return null;
            }
        }
    }

    public class SimpleActionExecuteEventArgs : ActionBaseEventArgs
    {
        public SimpleActionExecuteEventArgs(ActionBase action, IList selectedObjects) : base(action)
        {
            SelectedObjects = selectedObjects;
        }
        public IList SelectedObjects { get; private set; }
        public object CurrentObject
        {
            get { return Action.SelectionContext != null ? Action.SelectionContext.CurrentObject : null; }
        }
    }

    public delegate void SimpleActionExecuteEventHandler(object sender, SimpleActionExecuteEventArgs e);

    public class SimpleAction : ActionBase
    {
        public SimpleAction(IContainer container) : base(container) { }
        public SimpleAction(Controller owner, string id, string category) : base(owner, id, category) { }

        public event SimpleActionExecuteEventHandler Execute;

        public void DoExecute()
        {
            ExecuteCore(new SimpleActionExecuteEventArgs(this, new ArrayList(SelectedObjects)), args =>
            {
                if (Execute != null) Execute(this, (SimpleActionExecuteEventArgs)args);
            });
        }
    }

    public class ChoiceActionItem
    {
        public ChoiceActionItem() { Items = new ChoiceActionItemCollection(); Active = new BoolList(); }
        public ChoiceActionItem(string caption, object data) : this()
        {
            Caption = caption;
            Id = caption;
            Data = data;
        }
        public ChoiceActionItem(string id, string caption, object data) : this(caption, data) { Id = id; }
        public string Id { get; set; }
        public string Caption { get; set; }
        public object Data { get; set; }
        public string ImageName { get; set; }
        public BoolList Active { get; private set; }
        public ChoiceActionItemCollection Items { get; private set; }
        public override string ToString() { return Caption; }
    }

    public class ChoiceActionItemCollection : System.Collections.ObjectModel.Collection<ChoiceActionItem>
    {
        public event EventHandler Changed;
        protected override void InsertItem(int index, ChoiceActionItem item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, ChoiceActionItem item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public ChoiceActionItem FindItemByID(string id)
        {
            foreach (ChoiceActionItem item in this)
            {
                if (item.Id == id) return item;
                ChoiceActionItem found = item.Items.FindItemByID(id);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class SingleChoiceActionExecuteEventArgs : SimpleActionExecuteEventArgs
    {
        public SingleChoiceActionExecuteEventArgs(ActionBase action, IList selectedObjects, ChoiceActionItem item)
            : base(action, selectedObjects)
        {
            SelectedChoiceActionItem = item;
        }
        public ChoiceActionItem SelectedChoiceActionItem { get; private set; }
    }

    public delegate void SingleChoiceActionExecuteEventHandler(object sender, SingleChoiceActionExecuteEventArgs e);

    /// <summary>An action with a list of items (a drop-down button or a tree of navigation items).</summary>
    public class SingleChoiceAction : ActionBase
    {
        private ChoiceActionItem selectedItem;

        public SingleChoiceAction(IContainer container) : base(container) { Init(); }
        public SingleChoiceAction(Controller owner, string id, string category) : base(owner, id, category) { Init(); }

        private void Init()
        {
            Items = new ChoiceActionItemCollection();
            Items.Changed += delegate { OnChanged(); };
        }

        public ChoiceActionItemCollection Items { get; private set; }

        public event SingleChoiceActionExecuteEventHandler Execute;

        public ChoiceActionItem SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; OnChanged(); }
        }

        public int SelectedIndex
        {
            get { return selectedItem == null ? -1 : Items.IndexOf(selectedItem); }
            set { SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }
        }

        public void DoExecute(ChoiceActionItem item)
        {
            selectedItem = item;
            OnChanged();
            ExecuteCore(new SingleChoiceActionExecuteEventArgs(this, new ArrayList(SelectedObjects), item), args =>
            {
                if (Execute != null) Execute(this, (SingleChoiceActionExecuteEventArgs)args);
            });
        }
    }
}
