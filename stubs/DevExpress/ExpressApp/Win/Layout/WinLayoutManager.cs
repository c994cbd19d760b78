// Stand-in for the DevExpress XAF framework (not available here): the Windows Forms layout of a detail view.
// Each item becomes a layout item (named by the item's id, captioned by it) of a layout control, one per row,
// and each static text of the model a label item; ItemCreated is raised for every layout item it creates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.ExpressApp.Win.Layout
{
    public class ItemCreatedEventArgs : EventArgs
    {
        public ItemCreatedEventArgs(BaseLayoutItem item, ViewItem viewItem)
        {
            Item = item;
            ViewItem = viewItem;
        }
        public BaseLayoutItem Item { get; private set; }
        public ViewItem ViewItem { get; private set; }
    }

    public class WinLayoutManager : DevExpress.ExpressApp.Layout.LayoutManager, ISupportItemVisibility
    {
        private readonly Dictionary<string, BaseLayoutItem> layoutItems = new Dictionary<string, BaseLayoutItem>();
        private LayoutControl layoutControl;

        public event EventHandler<ItemCreatedEventArgs> ItemCreated;

        public LayoutControl LayoutControl { get { return layoutControl; } }

        /// <summary>
        /// This stub ignores the layout groups, tabs and item order of the detail view model: it
        /// adds the model's static texts first, then each view item, one per row in the root group.
        /// XAF builds the layout from the model's Layout node.
        /// </summary>
        public override object LayoutControls(IModelDetailView model, IList<ViewItem> items)
        {
            layoutControl = new LayoutControl();
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.AutoScroll = true;
            layoutControl.BeginInit();
            foreach (KeyValuePair<string, string> text in model.StaticTexts)
            {
                SimpleLabelItem label = new SimpleLabelItem();
                label.Name = text.Key;
                label.Text = text.Value;
                Add(label, null);
            }
            foreach (ViewItem item in items)
            {
                LayoutControlItem layoutItem = new LayoutControlItem();
                layoutItem.Name = item.Id;
                layoutItem.Text = item.Caption;
                layoutItem.Control = item.Control as Control;
                Add(layoutItem, item);
            }
            layoutControl.EndInit();
            return layoutControl;
        }

        private void Add(BaseLayoutItem layoutItem, ViewItem viewItem)
        {
            layoutControl.Root.Items.Add(layoutItem);
            layoutItems[layoutItem.Name] = layoutItem;
            if (ItemCreated != null) ItemCreated(this, new ItemCreatedEventArgs(layoutItem, viewItem));
        }

        public BaseLayoutItem FindItem(string id)
        {
            BaseLayoutItem item;
            return layoutItems.TryGetValue(id, out item) ? item : null;
        }

        public void SetItemVisibility(string itemId, bool visible)
        {
            BaseLayoutItem item = FindItem(itemId);
            if (item == null) return;
            LayoutVisibility visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
            if (item.Visibility != visibility) item.Visibility = visibility;
        }

        public override void Dispose()
        {
            layoutItems.Clear();
            layoutControl = null;
        }
    }
}
