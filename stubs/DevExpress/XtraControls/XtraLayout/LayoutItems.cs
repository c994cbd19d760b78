// Stand-in for the DevExpress controls (DevExpress.XtraLayout): the layout items that LayoutControl arranges.
// An item holds a control with a caption, a text, or empty space; groups hold items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearanceItemCaption = new AppearanceObject();
        private string text;
        private bool textVisible = true;
        private LayoutVisibility visibility = LayoutVisibility.Always;
        private Image image;
        private ContentAlignment imageAlignment = ContentAlignment.MiddleLeft;
        private int imageToTextDistance = 5;
        private Point location;
        private Size size;

        protected BaseLayoutItem()
        {
            appearanceItemCaption.Changed += delegate { Update(); };
        }

        public string Name { get; set; }

        public string Text
        {
            get { return text ?? string.Empty; }
            set { text = value; Update(); }
        }

        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; Update(); }
        }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Update(); }
        }

        public AppearanceObject AppearanceItemCaption
        {
            get { return appearanceItemCaption; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Update(); }
        }

        public ContentAlignment ImageAlignment
        {
            get { return imageAlignment; }
            set { imageAlignment = value; Update(); }
        }

        public int ImageToTextDistance
        {
            get { return imageToTextDistance; }
            set { imageToTextDistance = value; Update(); }
        }

        /// <summary>
        /// Place in the layout: items with the same Y form one row, ordered by X.
        /// </summary>
        public Point Location
        {
            get { return location; }
            set { location = value; Update(); }
        }

        /// <summary>
        /// Wanted size; a zero height means the height the item's content needs.
        /// </summary>
        public Size Size
        {
            get { return size; }
            set { size = value; Update(); }
        }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        internal LayoutControl Owner { get; set; }

        internal Rectangle Bounds { get; set; }

        internal bool IsShown
        {
            get { return visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Lays the owning layout control out again and repaints it.
        /// </summary>
        public void Update()
        {
            if (Owner != null)
            {
                Owner.UpdateLayout();
            }
        }

        internal virtual void SetOwner(LayoutControl owner)
        {
            Owner = owner;
        }

        internal virtual int GetHeight(Graphics g, int width, int captionWidth)
        {
            int height = size.Height > 0 ? size.Height : 24;
            // Only the height is held to MinSize and MaxSize here, and their widths are never
            // applied, unlike DevExpress, where a Custom size constraint bounds both the width and
            // the height of the item.
            if (SizeConstraintsType == SizeConstraintsType.Custom)
            {
                height = Math.Max(height, MinSize.Height);
                if (MaxSize.Height > 0)
                {
                    height = Math.Min(height, MaxSize.Height);
                }
            }
            return height;
        }

        internal virtual bool Stretches
        {
            get { return false; }
        }
    }

    /// <summary>
    /// A control with its caption to the left. An image shows beside the caption, or at the item's right
    /// edge when aligned right.
    /// </summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                if (Owner != null)
                {
                    Owner.AdoptControl(value);
                }
                Update();
            }
        }

        internal override void SetOwner(LayoutControl owner)
        {
            base.SetOwner(owner);
            if (owner != null)
            {
                owner.AdoptControl(control);
            }
        }

        internal override int GetHeight(Graphics g, int width, int captionWidth)
        {
            if (Size.Height > 0 || control == null)
            {
                return base.GetHeight(g, width, captionWidth);
            }
            return Math.Max(control.Height, Image != null ? 20 : 0) + 6;
        }

        /// <summary>
        /// Multi-line editors, lists and grids take a share of the spare height.
        /// </summary>
        internal override bool Stretches
        {
            get
            {
                TextBox textBox = control as TextBox;
                return (textBox != null && textBox.Multiline) || control is ListBox || control is DataGridView
                    || control is TabControl || control is Panel || control is UserControl;
            }
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }

        internal override int GetHeight(Graphics g, int width, int captionWidth)
        {
            return Size.Height > 0 ? base.GetHeight(g, width, captionWidth) : 10;
        }
    }

    /// <summary>
    /// A text across the item's width, drawn with the caption appearance (background, image, wrapping).
    /// </summary>
    public class SimpleLabelItem : LayoutControlItem
    {
        private bool allowHtmlStringInCaption;

        public bool AllowHtmlStringInCaption
        {
            get { return allowHtmlStringInCaption; }
            set { allowHtmlStringInCaption = value; Update(); }
        }

        internal override int GetHeight(Graphics g, int width, int captionWidth)
        {
            int textWidth = width - 8 - (Image != null ? Image.Width + ImageToTextDistance : 0);
            bool wrap = AppearanceItemCaption.TextOptions.WordWrap == WordWrap.Wrap;
            SizeF textSize = HtmlText.Measure(g, Text, AppearanceItemCaption.Font, wrap ? Math.Max(20, textWidth) : 0, allowHtmlStringInCaption);
            int height = Math.Max((int)Math.Ceiling(textSize.Height), Image != null ? Image.Height : 0) + 8;
            if (Size.Height > 0)
            {
                height = Size.Height;
            }
            if (SizeConstraintsType == SizeConstraintsType.Custom)
            {
                height = Math.Max(height, MinSize.Height);
                if (MaxSize.Height > 0)
                {
                    height = Math.Min(height, MaxSize.Height);
                }
            }
            return height;
        }
    }

    public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        private readonly LayoutControlGroup group;

        internal LayoutGroupItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public BaseLayoutItem this[int index]
        {
            get { return items[index]; }
        }

        public void Add(BaseLayoutItem item)
        {
            AddRange(new BaseLayoutItem[] { item });
        }

        public void AddRange(BaseLayoutItem[] newItems)
        {
            foreach (BaseLayoutItem item in newItems)
            {
                if (!items.Contains(item))
                {
                    items.Add(item);
                    item.SetOwner(group.Owner);
                }
            }
            group.Update();
        }

        public IEnumerator<BaseLayoutItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// Items arranged in rows; with GroupBordersVisible the group draws a frame with its Text as title.
    /// </summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        private const int TitleHeight = 20;
        private bool groupBordersVisible = true;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
        }

        public LayoutGroupItemCollection Items { get; private set; }

        public bool GroupBordersVisible
        {
            get { return groupBordersVisible; }
            set { groupBordersVisible = value; Update(); }
        }

        internal bool ShowsBorder
        {
            // The root group never draws a frame in this stub, whatever GroupBordersVisible says,
            // unlike DevExpress, where the root group shows its border and caption when
            // GroupBordersVisible is true.
            get { return groupBordersVisible && Owner != null && Owner.Root != this; }
        }

        internal override void SetOwner(LayoutControl owner)
        {
            base.SetOwner(owner);
            foreach (BaseLayoutItem item in Items)
            {
                item.SetOwner(owner);
            }
        }

        internal Rectangle GetInnerBounds(Rectangle bounds)
        {
            if (!ShowsBorder)
            {
                return bounds;
            }
            return new Rectangle(bounds.X + 6, bounds.Y + TitleHeight, Math.Max(0, bounds.Width - 12), Math.Max(0, bounds.Height - TitleHeight - 6));
        }

        internal override int GetHeight(Graphics g, int width, int captionWidth)
        {
            if (Size.Height > 0)
            {
                return base.GetHeight(g, width, captionWidth);
            }
            Rectangle inner = GetInnerBounds(new Rectangle(0, 0, width, 1000));
            int height = 0;
            foreach (List<BaseLayoutItem> row in GetRows())
            {
                height += RowHeight(g, row, inner.Width, captionWidth);
            }
            return height + (ShowsBorder ? TitleHeight + 6 : 0);
        }

        internal override bool Stretches
        {
            get
            {
                foreach (BaseLayoutItem item in Items)
                {
                    if (item.IsShown && item.Stretches)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The shown items in rows. Items that were given places are ordered by them (same Y = same row);
        /// otherwise each item is a row of its own, in the order added.
        /// </summary>
        internal List<List<BaseLayoutItem>> GetRows()
        {
            List<BaseLayoutItem> shown = new List<BaseLayoutItem>();
            bool placed = false;
            foreach (BaseLayoutItem item in Items)
            {
                if (item.IsShown)
                {
                    placed |= shown.Count > 0 && item.Location != shown[0].Location;
                    shown.Add(item);
                }
            }
            List<List<BaseLayoutItem>> rows = new List<List<BaseLayoutItem>>();
            if (!placed)
            {
                foreach (BaseLayoutItem item in shown)
                {
                    rows.Add(new List<BaseLayoutItem> { item });
                }
                return rows;
            }
            List<BaseLayoutItem> ordered = new List<BaseLayoutItem>(shown);
            ordered.Sort(delegate(BaseLayoutItem a, BaseLayoutItem b)
            {
                int result = a.Location.Y.CompareTo(b.Location.Y);
                if (result == 0)
                {
                    result = a.Location.X.CompareTo(b.Location.X);
                }
                return result == 0 ? shown.IndexOf(a).CompareTo(shown.IndexOf(b)) : result;
            });
            foreach (BaseLayoutItem item in ordered)
            {
                if (rows.Count == 0 || rows[rows.Count - 1][0].Location.Y != item.Location.Y)
                {
                    rows.Add(new List<BaseLayoutItem>());
                }
                rows[rows.Count - 1].Add(item);
            }
            return rows;
        }

        internal static int RowHeight(Graphics g, List<BaseLayoutItem> row, int width, int captionWidth)
        {
            int height = 0;
            foreach (BaseLayoutItem item in row)
            {
                height = Math.Max(height, item.GetHeight(g, Math.Max(1, width / row.Count), captionWidth));
            }
            return height;
        }
    }
}
