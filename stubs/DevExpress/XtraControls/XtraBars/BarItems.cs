// Stand-in for the DevExpress controls (DevExpress.XtraBars): bar items, their links and the bar manager. Items
// are shown by the status bar (Ribbon/RibbonStatusBar.cs); a change of an item repaints the bars that hold it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarStaticItemSize { None, Content, Spring }

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private readonly AppearanceObject appearance = new AppearanceObject();
        private string caption = string.Empty;
        private string hint;
        private Image glyph;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private BarItemPaintStyle paintStyle;

        public BarItem()
        {
            appearance.Changed += delegate { OnItemChanged(); };
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnItemChanged(); }
        }

        public string Hint
        {
            get { return hint; }
            set { hint = value; OnItemChanged(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; OnItemChanged(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnItemChanged(); }
        }

        public BarItemPaintStyle PaintStyle
        {
            get { return paintStyle; }
            set { paintStyle = value; OnItemChanged(); }
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Every place the item is shown.
        /// </summary>
        public IEnumerable<BarItemLink> Links
        {
            get { return links.AsReadOnly(); }
        }

        /// <summary>
        /// Space a bar leaves before and after the item, and whether the item takes the bar's spare width;
        /// subclasses such as the static item set them.
        /// </summary>
        internal virtual int IndentLeft
        {
            get { return 0; }
        }

        internal virtual int IndentRight
        {
            get { return 0; }
        }

        internal virtual bool Spring
        {
            get { return false; }
        }

        internal void AddLink(BarItemLink link)
        {
            links.Add(link);
        }

        internal void RemoveLink(BarItemLink link)
        {
            links.Remove(link);
        }

        internal void PerformClick(BarItemLink link)
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, link));
            }
        }

        /// <summary>
        /// Subclasses call this after a setting that changes how the item looks.
        /// </summary>
        protected void OnItemChanged()
        {
            foreach (BarItemLink link in links)
            {
                link.Holder.OnItemChanged();
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>
    /// An item that shows an editor: Edit says which kind, EditValue is the value shown (an Image for a
    /// picture editor) and Width its width.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private int width = 100;

        public RepositoryItem Edit
        {
            get { return edit; }
            set { edit = value; OnItemChanged(); }
        }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; OnItemChanged(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; OnItemChanged(); }
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, BarItemLinkCollection holder)
        {
            Item = item;
            Holder = holder;
        }

        public BarItem Item { get; private set; }

        internal BarItemLinkCollection Holder { get; private set; }

        public string Caption
        {
            get { return Item.Caption; }
        }

        private bool beginGroup;

        /// <summary>
        /// The link starts a new group: a separator is drawn before it.
        /// </summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; Holder.OnItemChanged(); }
        }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        internal event EventHandler Changed;

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, this);
            links.Add(link);
            item.AddLink(link);
            link.BeginGroup = beginGroup;
            OnItemChanged();
            return link;
        }

        /// <summary>
        /// Removes every link (the XAF host's status bar and action bars rebuild their links).
        /// </summary>
        public void Clear()
        {
            foreach (BarItemLink link in links)
            {
                link.Item.RemoveLink(link);
            }
            links.Clear();
            OnItemChanged();
        }

        internal void OnItemChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return links.GetEnumerator();
        }
    }

    public class BarItems : Collection<BarItem>
    {
    }

    /// <summary>
    /// Holds the bar items of a form.
    /// </summary>
    public class BarManager : Component
    {
        private readonly BarItems items = new BarItems();

        public BarItems Items
        {
            get { return items; }
        }
    }

    /// <summary>
    /// Base of the objects that hold item links; the program only names the type.
    /// </summary>
    public abstract class BarLinksHolder : Component
    {
    }
}
