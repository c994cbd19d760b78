// Stand-in for the DevExpress controls: the text editors TextEdit, MemoEdit and ButtonEdit, built on the Windows
// Forms text box.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A text box whose EditValue is the value last assigned or, after typing, the text.
    /// </summary>
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties;
        private object editValue;
        private bool settingValue;

        public TextEdit()
        {
            properties = CreateRepositoryItem();
            properties.PropertiesChanged += delegate { ApplyProperties(); };
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                settingValue = true;
                try
                {
                    editValue = value;
                    Text = value == null ? string.Empty : value.ToString();
                }
                finally
                {
                    settingValue = false;
                }
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual RepositoryItemTextEdit CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        protected virtual void ApplyProperties()
        {
            PasswordChar = properties.PasswordChar;
            ReadOnly = properties.ReadOnly;
            if (properties.Appearance.Options.UseBackColor && properties.Appearance.BackColor != Color.Transparent)
            {
                BackColor = properties.Appearance.BackColor;
            }
            // Every style but NoBorder draws as Fixed3D in this stub, while DevExpress draws
            // Simple, Flat, Style3D and its other border styles each in its own way.
            BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingValue)
            {
                editValue = Text;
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
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }
    }

    /// <summary>
    /// A text box with a "..." button at its right edge; pressing the button raises ButtonClick (and its settings' ButtonClick).
    /// With TextEditStyle other than Standard the text cannot be typed, only set through the button.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        /// <summary>
        /// This stub has just one button, made in the constructor, while DevExpress keeps the
        /// buttons of a ButtonEdit in Properties.Buttons, where they can be added, removed and
        /// given kinds.
        /// </summary>
        private readonly EditorButton editorButton = new EditorButton();

        public ButtonEdit()
        {
            ButtonPart button = new ButtonPart(editorButton);
            button.Dock = DockStyle.Right;
            button.Width = 22;
            button.Cursor = Cursors.Default;
            button.Click += delegate { OnButtonClick(new ButtonPressedEventArgs(editorButton)); };
            Controls.Add(button);
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            // This stub makes the text read-only for both HideTextEditor and DisableTextEditor,
            // while DevExpress hides the text box for HideTextEditor.
            ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, e);
            }
            Properties.RaiseButtonClick(this, e);
        }

        /// <summary>
        /// The button inside the text box, drawn by hand: a Windows Forms button that small drops its
        /// text under Mono.
        /// </summary>
        private class ButtonPart : Control
        {
            private readonly EditorButton editorButton;
            private bool pressed;

            public ButtonPart(EditorButton editorButton)
            {
                this.editorButton = editorButton;
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                pressed = true;
                Invalidate();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                pressed = false;
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, pressed ? ButtonState.Pushed : ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, editorButton.Caption, Font, ClientRectangle, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }
    }
}
