// Stand-in for the DevExpress controls: CheckEdit, ComboBoxEdit, ListBoxControl and RadioGroup, built on the
// Windows Forms check box, combo box, list box and radio buttons. List items may carry the simple <b>-style
// markup; it is drawn, not shown as text.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            properties.PropertiesChanged += delegate
            {
                if (properties.Caption != null)
                {
                    Text = properties.Caption;
                }
            };
        }

        public RepositoryItemCheckEdit Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return Checked; }
            // Any value other than a boxed true unchecks the box in this stub; DevExpress instead
            // compares EditValue with the ValueChecked and ValueUnchecked settings of Properties.
            set { Checked = value is bool && (bool)value; }
        }
    }

    /// <summary>
    /// A combo box. EditValue is the selected item, or the typed text when the text can be edited;
    /// EditValueChanged follows every change of either.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox properties;

        public ComboBoxEdit()
        {
            properties = new RepositoryItemComboBox(this);
            properties.PropertiesChanged += delegate { ApplyProperties(); };
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemComboBox Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : Text; }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0 || DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    SelectedIndex = index;
                }
                else
                {
                    SelectedIndex = -1;
                    Text = value == null ? string.Empty : value.ToString();
                }
            }
        }

        private void ApplyProperties()
        {
            // DisableTextEditor and HideTextEditor both become a drop-down list here, so the
            // selected item's text stays visible; DevExpress hides the text box entirely for
            // HideTextEditor.
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnEditValueChanged(EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (DropDownStyle != ComboBoxStyle.DropDownList && SelectedIndex < 0)
            {
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
            {
                EditValueChanged(this, e);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ListItemPainter.Draw(e, e.Index >= 0 && e.Index < Items.Count ? GetItemText(Items[e.Index]) : string.Empty);
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// A list box. Without a value member the selected value is the selected item itself.
    /// </summary>
    public class ListBoxControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        private readonly ListBoxItemCollection items;

        public ListBoxControl()
        {
            items = new ListBoxItemCollection(this);
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
        }

        public new ListBoxItemCollection Items
        {
            get { return items; }
        }

        public new object SelectedValue
        {
            get { return string.IsNullOrEmpty(ValueMember) ? SelectedItem : base.SelectedValue; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ListItemPainter.Draw(e, e.Index >= 0 && e.Index < base.Items.Count ? GetItemText(base.Items[e.Index]) : string.Empty);
            base.OnDrawItem(e);
        }
    }

    internal static class ListItemPainter
    {
        public static void Draw(DrawItemEventArgs e, string text)
        {
            e.DrawBackground();
            Rectangle bounds = new Rectangle(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height);
            HtmlText.Draw(e.Graphics, text, e.Font, e.ForeColor, bounds, true, false, HorzAlignment.Near, VertAlignment.Center);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A column of radio buttons, one per item of Properties.Items. SelectedIndex is -1 until an item
    /// is chosen.
    /// </summary>
    public class RadioGroup : Panel
    {
        private readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        private int selectedIndex = -1;
        private bool building;

        public RadioGroup()
        {
            properties.PropertiesChanged += delegate { BuildButtons(); };
            BorderStyle = BorderStyle.FixedSingle;
        }

        public event EventHandler SelectedIndexChanged;

        public RepositoryItemRadioGroup Properties
        {
            get { return properties; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                int index = value < 0 || value >= properties.Items.Count ? -1 : value;
                if (index == selectedIndex)
                {
                    return;
                }
                selectedIndex = index;
                building = true;
                try
                {
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        ((RadioButton)Controls[i]).Checked = i == index;
                    }
                }
                finally
                {
                    building = false;
                }
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        private void BuildButtons()
        {
            building = true;
            try
            {
                SuspendLayout();
                while (Controls.Count > 0)
                {
                    Control old = Controls[0];
                    Controls.RemoveAt(0);
                    old.Dispose();
                }
                for (int i = 0; i < properties.Items.Count; i++)
                {
                    RadioButton radio = new RadioButton();
                    radio.Text = properties.Items[i].Description;
                    radio.AutoSize = true;
                    radio.Checked = i == selectedIndex;
                    int itemIndex = i;
                    radio.CheckedChanged += delegate
                    {
                        if (!building && radio.Checked)
                        {
                            SelectedIndex = itemIndex;
                        }
                    };
                    Controls.Add(radio);
                }
                if (selectedIndex >= properties.Items.Count)
                {
                    selectedIndex = -1;
                }
                ResumeLayout(false);
                PlaceButtons();
            }
            finally
            {
                building = false;
            }
        }

        /// <summary>
        /// The buttons share the height evenly, top to bottom in item order.
        /// </summary>
        private void PlaceButtons()
        {
            if (Controls.Count == 0)
            {
                return;
            }
            Rectangle area = ClientRectangle;
            int rowHeight = Math.Max(1, area.Height / Controls.Count);
            for (int i = 0; i < Controls.Count; i++)
            {
                Control radio = Controls[i];
                radio.Location = new Point(area.Left + 6, area.Top + i * rowHeight + Math.Max(0, (rowHeight - radio.Height) / 2));
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            PlaceButtons();
        }
    }
}
