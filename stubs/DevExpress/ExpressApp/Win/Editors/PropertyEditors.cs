// Stand-in for the DevExpress XAF framework (not available here): the Windows Forms property editors of a
// detail view. Text, numbers, dates, flags, enums, references (a lookup of the class's objects), aggregated
// references (a nested detail view) and collections (a nested list view with its own actions).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp.Win.Editors
{
    /// <summary>A property editor over one control: text editors, check boxes, combo boxes and date pickers.</summary>
    public abstract class DXPropertyEditor : PropertyEditor
    {
        protected DXPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        protected override object CreateControlCore()
        {
            object control = CreateControlCoreInternal();
            Control winControl = control as Control;
            if (winControl != null) Attach(winControl);
            return control;
        }

        /// <summary>The control; the default is a text editor set up by the repository item hooks.</summary>
        protected virtual object CreateControlCoreInternal()
        {
            TextEdit edit = new TextEdit();
            SetupRepositoryItem(edit.Properties);
            return edit;
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        protected virtual void SetupRepositoryItem(RepositoryItem item) { }

        private void Attach(Control control)
        {
            if (control is TextEdit) ((TextEdit)control).EditValueChanged += delegate { OnControlValueChanged(); };
            else if (control is CheckBox) ((CheckBox)control).CheckedChanged += delegate { OnControlValueChanged(); };
            else if (control is ComboBox) ((ComboBox)control).SelectedIndexChanged += delegate { OnControlValueChanged(); };
            else if (control is DateTimePicker) ((DateTimePicker)control).ValueChanged += delegate { OnControlValueChanged(); };
        }

        protected override void ReadValueCore()
        {
            object value = PropertyValue;
            if (Control is TextEdit) ((TextEdit)Control).EditValue = FormatValue(value);
            else if (Control is CheckBox) ((CheckBox)Control).Checked = Equals(value, true);
            else if (Control is ComboBox)
            {
                ComboBox combo = (ComboBox)Control;
                combo.SelectedIndex = combo.Items.Cast<ComboItem>().ToList().FindIndex(i => Equals(i.Value, value));
            }
            else if (Control is DateTimePicker)
            {
                DateTimePicker picker = (DateTimePicker)Control;
                bool set = value is DateTime && (DateTime)value != DateTime.MinValue;
                picker.Checked = set;
                if (set) picker.Value = (DateTime)value;
            }
        }

        protected virtual object FormatValue(object value)
        {
            if (value == null) return null;
            if (!string.IsNullOrEmpty(DisplayFormat) && !AllowEdit.ResultValue && value is IFormattable && !DisplayFormat.Contains("{0"))
                return ((IFormattable)value).ToString(DisplayFormat, null);
            return value;
        }

        protected override void WriteValueCore()
        {
            if (Control is TextEdit)
            {
                object text = ((TextEdit)Control).EditValue;
                PropertyValue = ParseValue(text == null ? null : text.ToString());
            }
            else if (Control is CheckBox) PropertyValue = ((CheckBox)Control).Checked;
            else if (Control is ComboBox)
            {
                ComboItem item = ((ComboBox)Control).SelectedItem as ComboItem;
                PropertyValue = item != null ? item.Value : null;
            }
            else if (Control is DateTimePicker)
            {
                DateTimePicker picker = (DateTimePicker)Control;
                PropertyValue = picker.Checked ? picker.Value.Date : DateTime.MinValue;
            }
        }

        /// <summary>Text typed into a numeric editor is parsed; text that is no number leaves the value as it was.</summary>
        private object ParseValue(string text)
        {
            Type type = Nullable.GetUnderlyingType(MemberType) ?? MemberType;
            if (type == typeof(string)) return text;
            if (string.IsNullOrWhiteSpace(text)) return Activator.CreateInstance(type);
            try { return Convert.ChangeType(text, type, CultureInfo.CurrentCulture); }
            catch (FormatException) { return PropertyValue; }
            catch (OverflowException) { return PropertyValue; }
        }

        protected override void ApplyAllowEdit()
        {
            Control control = Control as Control;
            if (control != null) control.Enabled = AllowEdit.ResultValue;
        }

        /// <summary>An item of a combo box: a value with its caption.</summary>
        protected class ComboItem
        {
            public ComboItem(object value, string caption) { Value = value; Caption = caption; }
            public object Value { get; private set; }
            public string Caption { get; private set; }
            public override string ToString() { return Caption; }
        }
    }

    public class StringPropertyEditor : DXPropertyEditor
    {
        public StringPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        protected override object CreateControlCoreInternal()
        {
            object control = CreateControlCore();
            TextEdit edit = control as TextEdit;
            if (edit != null) SetupRepositoryItem(edit.Properties);
            return control;
        }

        /// <summary>The text editor; a descendant may return another editor (a button edit...).</summary>
        protected new virtual object CreateControlCore()
        {
            return new TextEdit();
        }
    }

    /// <summary>Numbers in a text editor.</summary>
    public class NumericPropertyEditor : DXPropertyEditor
    {
        public NumericPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }
    }

    public class BooleanPropertyEditor : DXPropertyEditor
    {
        public BooleanPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }
        protected override object CreateControlCoreInternal() { return new CheckEdit(); }
    }

    /// <summary>A date picker; an unchecked date is an empty one (DateTime.MinValue) and shows empty.</summary>
    public class DatePropertyEditor : DXPropertyEditor
    {
        private string format;

        public DatePropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        /// <summary>
        /// In this stub the date is edited in a Windows Forms DateTimePicker, whose check box
        /// stands for an empty date (DateTime.MinValue) and whose custom format of one space hides
        /// the text; the XAF Windows Forms date editor is a DevExpress date edit control instead.
        /// </summary>
        protected override object CreateControlCoreInternal()
        {
            DateTimePicker picker = new DateTimePicker();
            picker.ShowCheckBox = true;
            picker.Format = DateTimePickerFormat.Custom;
            DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
            format = DisplayFormat == "G" ? info.ShortDatePattern + " " + info.LongTimePattern : info.ShortDatePattern;
            // A date the user picks ticks the box; ticking or clearing the box shows and writes the date or none.
            picker.ValueChanged += delegate { picker.Checked = true; ShowDate(picker); };
            picker.MouseUp += delegate { ShowDate(picker); OnControlValueChanged(); };
            return picker;
        }

        protected override void ReadValueCore()
        {
            base.ReadValueCore();
            ShowDate((DateTimePicker)Control);
        }

        private void ShowDate(DateTimePicker picker)
        {
            picker.CustomFormat = picker.Checked ? format : " ";
        }
    }

    /// <summary>The values of an enum with their display names.</summary>
    public class EnumPropertyEditor : DXPropertyEditor
    {
        public EnumPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        /// <summary>
        /// In this stub the enum's public static fields fill a plain Windows Forms drop-down list,
        /// captioned by their display names; the XAF enum editor is a DevExpress combo box editor.
        /// </summary>
        protected override object CreateControlCoreInternal()
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (FieldInfo field in MemberType.GetFields(BindingFlags.Public | BindingFlags.Static))
                combo.Items.Add(new ComboItem(field.GetValue(null), ModelAttributes.GetDisplayName(field) ?? field.Name));
            return combo;
        }
    }

    /// <summary>A reference: the objects of the member's class in the view's object space, and "(žádný)".</summary>
    public class LookupPropertyEditor : DXPropertyEditor
    {
        public LookupPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        /// <summary>The reference editor the user last entered (for opening its object).</summary>
        public static LookupPropertyEditor LastFocused { get; private set; }

        /// <summary>
        /// In this stub a reference is picked from a plain Windows Forms drop-down list that
        /// ReadValueCore refills on every read with all objects of the member's type in the view's
        /// object space, with a "none" entry first; the XAF lookup editor instead opens a popup
        /// list view of the objects.
        /// </summary>
        protected override object CreateControlCoreInternal()
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Enter += delegate { LastFocused = this; };
            return combo;
        }

        protected override void ReadValueCore()
        {
            ComboBox combo = (ComboBox)Control;
            combo.Items.Clear();
            combo.Items.Add(new ComboItem(null, "(žádný)"));
            if (View != null && View.ObjectSpace != null)
                foreach (object obj in View.ObjectSpace.GetObjects(MemberType, null))
                    combo.Items.Add(new ComboItem(obj, Convert.ToString(obj)));
            object value = PropertyValue;
            if (value != null && !combo.Items.Cast<ComboItem>().Any(i => i.Value == value))
                combo.Items.Add(new ComboItem(value, Convert.ToString(value)));
            base.ReadValueCore();
        }
    }

    /// <summary>Shows a value it cannot edit as text.</summary>
    public class DefaultPropertyEditor : DXPropertyEditor
    {
        public DefaultPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model)
        {
            AllowEdit.SetItemValue("Type", false);
        }

        protected override object FormatValue(object value) { return value == null ? null : value.ToString(); }
    }

    /// <summary>An aggregated reference: the referenced object's own detail view, inside this one.</summary>
    public class DetailPropertyEditor : PropertyEditor
    {
        private DetailView detailView;
        private NestedFrame frame;

        public DetailPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        /// <summary>The nested frame (with its own controllers and actions) that shows the aggregated object.</summary>
        public NestedFrame Frame { get { return frame; } }

        protected override object CreateControlCore()
        {
            Panel panel = new Panel();
            panel.Height = 150;
            panel.BorderStyle = BorderStyle.FixedSingle;
            return panel;
        }

        /// <summary>A new master gets a new aggregated object.</summary>
        protected override void ReadValueCore()
        {
            object value = PropertyValue;
            if (value == null && CurrentObject != null && AllowEdit.ResultValue && View != null && View.ObjectSpace.IsNewObject(CurrentObject))
            {
                value = View.ObjectSpace.CreateObject(MemberType);
                PropertyValue = value;
            }
            Panel panel = (Panel)Control;
            if (detailView != null && detailView.CurrentObject == value) return;
            if (frame != null) frame.Dispose();
            frame = null;
            detailView = null;
            if (value == null || View == null) return;
            detailView = View.Application.CreateDetailView(View.ObjectSpace, View.Application.FindDetailViewId(MemberType), false, value);
            detailView.AllowEdit.SetItemValue("Master", AllowEdit.ResultValue);
            frame = View.Application.CreateNestedFrame(this, TemplateContext.NestedFrame);
            NestedFrameTemplate template = new NestedFrameTemplate(frame);
            frame.SetTemplate(template);
            frame.SetView(detailView);
            template.Dock = DockStyle.Fill;
            panel.Controls.Add(template);
            panel.Height = 28 * detailView.Items.Count + 8 + 28;
        }

        protected override void WriteValueCore() { }

        protected override void ApplyAllowEdit()
        {
            if (detailView != null) detailView.AllowEdit.SetItemValue("Master", AllowEdit.ResultValue);
        }

        protected override void Dispose(bool disposing)
        {
            if (frame != null) frame.Dispose();
            frame = null;
            detailView = null;
            base.Dispose(disposing);
        }
    }

    /// <summary>A collection property: a nested list view in its own frame with its own actions.</summary>
    public class ListPropertyEditor : PropertyEditor
    {
        private NestedFrame frame;
        private PropertyCollectionSource collectionSource;

        public ListPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) { }

        public NestedFrame Frame { get { return frame; } }
        public ListView ListView { get { return frame != null ? frame.View as ListView : null; } }

        protected override object CreateControlCore()
        {
            XafApplication application = View.Application;
            IModelListView listModel = (IModelListView)application.Model.FindView(Model.ViewId);
            collectionSource = new PropertyCollectionSource(View.ObjectSpace, ObjectType, CurrentObject, PropertyName, listModel.ObjectType);
            frame = application.CreateNestedFrame(this, TemplateContext.NestedFrame);
            NestedFrameTemplate template = new NestedFrameTemplate(frame);
            frame.SetTemplate(template);
            frame.SetView(application.CreateListView(Model.ViewId, collectionSource, false));
            template.Height = 200;
            return template;
        }

        protected override void ReadValueCore()
        {
            if (collectionSource != null && collectionSource.MasterObject != CurrentObject) collectionSource.SetMasterObject(CurrentObject);
        }

        protected override void WriteValueCore() { }

        protected override void ApplyAllowEdit()
        {
            if (ListView != null) ListView.AllowEdit.SetItemValue("Master", AllowEdit.ResultValue);
        }

        protected override void Dispose(bool disposing)
        {
            if (frame != null) frame.Dispose();
            frame = null;
            base.Dispose(disposing);
        }
    }
}
