// Stand-in for the DevExpress XAF framework (not available here): list editors (what a list view shows its
// objects with), view items and property editors (what a detail view shows one member with).
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Editors
{
    public enum SelectionType { None, FocusedObject, MultipleSelection, Full }

    /// <summary>Registers a list editor for a type of objects; the default one is used when the model names none.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ListEditorAttribute : Attribute
    {
        public ListEditorAttribute(Type listElementType, bool isDefault)
        {
            ListElementType = listElementType;
            IsDefault = isDefault;
        }
        public Type ListElementType { get; private set; }
        public bool IsDefault { get; private set; }
    }

    /// <summary>Registers a property editor for a member type; a non-default one is used only where the model names it.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PropertyEditorAttribute : Attribute
    {
        public PropertyEditorAttribute(Type dataType, bool isDefaultEditor)
        {
            DataType = dataType;
            IsDefaultEditor = isDefaultEditor;
        }
        public Type DataType { get; private set; }
        public bool IsDefaultEditor { get; private set; }
    }

    public abstract class ListEditor : IDisposable
    {
        private object control;
        private object dataSource;

        protected ListEditor(IModelListView model) { Model = model; }

        public IModelListView Model { get; private set; }
        public object Control { get { return control; } }
        public ListView ListView { get; internal set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (control != null) AssignDataSourceToControl(value);
            }
        }

        public object CreateControls()
        {
            if (control == null)
            {
                control = CreateControlsCore();
                AssignDataSourceToControl(dataSource);
            }
            return control;
        }

        protected abstract object CreateControlsCore();
        protected abstract void AssignDataSourceToControl(object dataSource);
        public abstract void Refresh();
        public abstract SelectionType SelectionType { get; }
        public abstract IList GetSelectedObjects();
        public abstract IContextMenuTemplate ContextMenuTemplate { get; }
        public virtual object FocusedObject { get; set; }

        public event EventHandler SelectionChanged;
        public event EventHandler FocusedObjectChanged;
        /// <summary>The user opened the focused object (double click or Enter).</summary>
        public event EventHandler ProcessSelectedItem;

        protected void OnSelectionChanged() { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); }
        protected void OnFocusedObjectChanged() { if (FocusedObjectChanged != null) FocusedObjectChanged(this, EventArgs.Empty); }
        protected void OnProcessSelectedItem() { if (ProcessSelectedItem != null) ProcessSelectedItem(this, EventArgs.Empty); }

        public virtual void Dispose()
        {
            System.Windows.Forms.Control winControl = control as System.Windows.Forms.Control;
            if (winControl != null && !winControl.IsDisposed) winControl.Dispose();
            control = null;
        }
    }

    /// <summary>One item of a detail view or a dashboard: it owns a control.</summary>
    public abstract class ViewItem : IDisposable
    {
        private object control;

        protected ViewItem(Type objectType, string id)
        {
            ObjectType = objectType;
            Id = id;
        }

        public string Id { get; private set; }
        public Type ObjectType { get; private set; }
        public virtual string Caption { get; set; }
        public View View { get; internal set; }
        public object Control { get { return control; } }

        public object CreateControl()
        {
            if (control == null)
            {
                control = CreateControlCore();
                OnControlCreated();
            }
            return control;
        }

        protected abstract object CreateControlCore();
        protected virtual void OnControlCreated() { }
        /// <summary>The detail view's current object changed.</summary>
        public virtual void SetCurrentObject(object obj) { }

        public void Dispose() { Dispose(true); }

        protected virtual void Dispose(bool disposing)
        {
            System.Windows.Forms.Control winControl = control as System.Windows.Forms.Control;
            if (disposing && winControl != null && !winControl.IsDisposed) winControl.Dispose();
            control = null;
        }
    }

    /// <summary>Shows and edits one member of the current object.</summary>
    public abstract class PropertyEditor : ViewItem
    {
        private object currentObject;
        private bool reading, writing;

        protected PropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model.Id)
        {
            Model = model;
            Caption = model.Caption;
            // Only a direct public property of the object type is found, so a dotted member path
            // gives a null MemberInfo, an editor that cannot be edited and a null value; XAF
            // resolves such paths through its own type info.
            MemberInfo = objectType.GetProperty(model.PropertyName);
            AllowEdit = new BoolList();
            AllowEdit.SetItemValue("Model", model.AllowEdit && MemberInfo != null && MemberInfo.CanWrite);
            AllowEdit.ResultValueChanged += delegate { if (Control != null) ApplyAllowEdit(); };
        }

        public IModelMemberViewItem Model { get; private set; }
        public PropertyInfo MemberInfo { get; private set; }
        public string PropertyName { get { return Model.PropertyName; } }
        public Type MemberType { get { return MemberInfo != null ? MemberInfo.PropertyType : typeof(object); } }
        public string DisplayFormat { get { return Model.DisplayFormat; } }
        public BoolList AllowEdit { get; private set; }
        public object CurrentObject { get { return currentObject; } }

        public object PropertyValue
        {
            get { return currentObject != null && MemberInfo != null ? MemberInfo.GetValue(currentObject, null) : null; }
            set { if (currentObject != null && MemberInfo != null && MemberInfo.CanWrite) MemberInfo.SetValue(currentObject, value, null); }
        }

        public override void SetCurrentObject(object obj)
        {
            if (currentObject is INotifyPropertyChanged) ((INotifyPropertyChanged)currentObject).PropertyChanged -= CurrentObject_PropertyChanged;
            currentObject = obj;
            if (currentObject is INotifyPropertyChanged) ((INotifyPropertyChanged)currentObject).PropertyChanged += CurrentObject_PropertyChanged;
            if (Control != null) ReadValue();
        }

        /// <summary>The editor shows the member's new value when code (or another editor of the member) changes it.</summary>
        private void CurrentObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Control != null && !reading && !writing && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == PropertyName)) ReadValue();
        }

        protected override void OnControlCreated()
        {
            ReadValue();
            ApplyAllowEdit();
        }

        public void ReadValue()
        {
            reading = true;
            try { ReadValueCore(); }
            finally { reading = false; }
        }

        /// <summary>Called by the control when the user changed the value: writes it to the object.</summary>
        protected void OnControlValueChanged()
        {
            if (reading || !AllowEdit.ResultValue || currentObject == null) return;
            writing = true;
            try { WriteValueCore(); }
            finally { writing = false; }
        }

        protected override void Dispose(bool disposing)
        {
            if (currentObject is INotifyPropertyChanged) ((INotifyPropertyChanged)currentObject).PropertyChanged -= CurrentObject_PropertyChanged;
            base.Dispose(disposing);
        }

        protected abstract void ReadValueCore();
        protected abstract void WriteValueCore();
        protected abstract void ApplyAllowEdit();
    }

    public static class CriteriaEditorHelper
    {
        /// <summary>The criteria of a criteria-editor string; null or empty gives null.</summary>
        public static CriteriaOperator GetCriteriaOperator(string criteria, Type objectType, IObjectSpace objectSpace)
        {
            // The object type and the object space are ignored and the string is parsed as it is,
            // whereas XAF uses the object space to resolve object references in the criteria.
            return string.IsNullOrEmpty(criteria) ? null : CriteriaOperator.Parse(criteria);
        }
    }
}
