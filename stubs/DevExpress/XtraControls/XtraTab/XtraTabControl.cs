// Stand-in for the DevExpress controls (DevExpress.XtraTab): a Windows Forms tab control whose pages can be hidden
// (PageVisible) and whose tab headers can be switched off (ShowTabHeader).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>
    /// A tab page that can be hidden without being removed from its control: a hidden page keeps its
    /// place among the control's TabPages and comes back there.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;

        internal XtraTabControl TabControlOwner { get; set; }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value)
                {
                    return;
                }
                pageVisible = value;
                if (TabControlOwner != null)
                {
                    TabControlOwner.SyncPages();
                }
            }
        }

        /// <summary>
        /// The image is stored but never drawn in this stub, unlike DevExpress, which shows a
        /// page's Image in its tab header.
        /// </summary>
        public Image Image { get; set; }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return pages[index]; }
        }

        public void AddRange(XtraTabPage[] newPages)
        {
            foreach (XtraTabPage page in newPages)
            {
                if (!pages.Contains(page))
                {
                    pages.Add(page);
                    page.TabControlOwner = owner;
                }
            }
            owner.SyncPages();
        }

        public int IndexOf(XtraTabPage page)
        {
            return pages.IndexOf(page);
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            return pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return pages.GetEnumerator();
        }
    }

    /// <summary>
    /// Built on the Windows Forms TabControl, unlike DevExpress, whose XtraTabControl is a control
    /// that paints its own tab headers. The TabPages here hide the base collection: the base
    /// collection holds only the visible pages, while TabPages keeps every added page in order.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection pages;
        private XtraTabPage pendingSelection;
        private XtraTabPage lastSelected;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private bool syncing;

        public XtraTabControl()
        {
            pages = new XtraTabPageCollection(this);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public new XtraTabPageCollection TabPages
        {
            get { return pages; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && base.TabPages.Contains(value))
                {
                    SelectedTab = value;
                    pendingSelection = null;
                }
                else
                {
                    // Designer code selects a page before the pages are added.
                    pendingSelection = value;
                }
            }
        }

        /// <summary>
        /// With False the pages fill the whole control and no tab headers show; pages are then
        /// switched from code.
        /// </summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                showTabHeader = value;
                foreach (TabPage page in base.TabPages)
                {
                    page.Bounds = DisplayRectangle;
                }
                PerformLayout();
                Invalidate();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get { return showTabHeader == DefaultBoolean.False ? ClientRectangle : base.DisplayRectangle; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Makes the shown tabs the visible pages, in collection order, keeping the selected page
        /// when it stays visible.
        /// </summary>
        internal void SyncPages()
        {
            XtraTabPage selected = pendingSelection ?? SelectedTabPage;
            syncing = true;
            try
            {
                int position = 0;
                foreach (XtraTabPage page in pages)
                {
                    bool shown = base.TabPages.Contains(page);
                    if (page.PageVisible)
                    {
                        if (!shown)
                        {
                            base.TabPages.Insert(position, page);
                        }
                        position++;
                    }
                    else if (shown)
                    {
                        base.TabPages.Remove(page);
                    }
                }
                foreach (TabPage page in new ArrayList(base.TabPages))
                {
                    if (!(page is XtraTabPage) || pages.IndexOf((XtraTabPage)page) < 0)
                    {
                        base.TabPages.Remove(page);
                    }
                }
                if (selected != null && base.TabPages.Contains(selected))
                {
                    SelectedTab = selected;
                    pendingSelection = null;
                }
            }
            finally
            {
                syncing = false;
            }
            RaiseSelectedPageChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing)
            {
                RaiseSelectedPageChanged();
            }
        }

        private void RaiseSelectedPageChanged()
        {
            XtraTabPage current = SelectedTabPage;
            if (current == lastSelected)
            {
                return;
            }
            XtraTabPage previous = lastSelected;
            lastSelected = current;
            if (SelectedPageChanged != null)
            {
                SelectedPageChanged(this, new TabPageChangedEventArgs(previous, current));
            }
        }
    }
}
