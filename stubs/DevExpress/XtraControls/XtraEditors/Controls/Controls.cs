// Stand-in for the DevExpress controls (DevExpress.XtraEditors.Controls): editor styles, button events and the
// item collections of the list editors.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class EditorButton
    {
        public EditorButton()
        {
            Caption = "...";
        }

        public string Caption { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// An item of a radio group: the value it stands for and the text shown beside its button.
    /// </summary>
    public class RadioGroupItem
    {
        public RadioGroupItem()
        {
        }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return Description ?? string.Empty;
        }
    }

    /// <summary>
    /// Items of a list editor. Changes are reported through Changed unless an update is open;
    /// EndUpdate reports them once.
    /// </summary>
    public abstract class EditorItemCollection<T> : IEnumerable
    {
        private int updateCount;
        private bool changedInUpdate;

        internal event EventHandler Changed;

        protected abstract IList List { get; }

        public int Count
        {
            get { return List.Count; }
        }

        public T this[int index]
        {
            get { return (T)List[index]; }
        }

        public virtual void BeginUpdate()
        {
            updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0 && changedInUpdate)
            {
                changedInUpdate = false;
                OnChanged();
            }
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                List.Add(item);
            }
            OnChanged();
        }

        public void Clear()
        {
            List.Clear();
            OnChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        protected void OnChanged()
        {
            if (updateCount > 0)
            {
                changedInUpdate = true;
                return;
            }
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class RadioGroupItemCollection : EditorItemCollection<RadioGroupItem>
    {
        private readonly List<RadioGroupItem> items = new List<RadioGroupItem>();

        protected override IList List
        {
            get { return items; }
        }
    }

    /// <summary>
    /// Items of a combo box. When the collection belongs to a ComboBoxEdit it is that combo's own
    /// item list, so changes show at once.
    /// </summary>
    public class ComboBoxItemCollection : EditorItemCollection<object>
    {
        private readonly IList list;
        private readonly System.Windows.Forms.ComboBox owner;

        public ComboBoxItemCollection()
        {
            list = new ArrayList();
        }

        internal ComboBoxItemCollection(System.Windows.Forms.ComboBox owner)
        {
            this.owner = owner;
            list = owner.Items;
        }

        protected override IList List
        {
            get { return list; }
        }

        public override void BeginUpdate()
        {
            base.BeginUpdate();
            if (owner != null)
            {
                owner.BeginUpdate();
            }
        }

        public override void EndUpdate()
        {
            if (owner != null)
            {
                owner.EndUpdate();
            }
            base.EndUpdate();
        }
    }

    /// <summary>
    /// Items of a list box: the list box's own item list.
    /// </summary>
    public class ListBoxItemCollection : EditorItemCollection<object>
    {
        private readonly System.Windows.Forms.ListBox owner;

        internal ListBoxItemCollection(System.Windows.Forms.ListBox owner)
        {
            this.owner = owner;
        }

        protected override IList List
        {
            get { return owner.Items; }
        }

        public override void BeginUpdate()
        {
            base.BeginUpdate();
            owner.BeginUpdate();
        }

        public override void EndUpdate()
        {
            owner.EndUpdate();
            base.EndUpdate();
        }
    }
}
