// Stand-in for the DevExpress XAF framework (not available here): the action container of a window template.
// Every action of the frame's controllers is a bar item of the template's bar manager (so controllers find
// them by caption and can start groups) and a tool strip button: a simple action a button, a single choice
// action a drop-down of its items. Active shows it, Enabled enables it; a click asks the confirmation and
// executes it, and an error goes to the application's HandleException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp.Actions;
using DevExpress.XtraBars;

namespace DevExpress.ExpressApp.Win.Templates
{
    public class ActionToolbar : ToolStrip
    {
        private static readonly string[] CategoryOrder = { "ObjectsCreation", "Save", "Edit", "View", "RecordEdit", "Filters", "OpenObject", "ListView" };

        private readonly Frame frame;
        private readonly BarManager barManager;
        private readonly BarItemLinkCollection links = new BarItemLinkCollection();
        private readonly Dictionary<ActionBase, BarItem> barItems = new Dictionary<ActionBase, BarItem>();
        private readonly string[] excludedIds;
        private bool rebuildPending;

        public ActionToolbar(Frame frame, BarManager barManager, params string[] excludedIds)
        {
            this.frame = frame;
            this.barManager = barManager;
            this.excludedIds = excludedIds;
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = DockStyle.Top;
            foreach (ActionBase action in Actions)
            {
                BarItem item = new BarButtonItem();
                item.Caption = action.Caption;
                item.Hint = action.ToolTip;
                item.Tag = action;
                item.ItemClick += delegate { Execute(action, null); };
                barManager.Items.Add(item);
                barItems[action] = item;
                action.Changed += delegate { ScheduleRebuild(); };
            }
            frame.ViewChanged += delegate { ScheduleRebuild(); };
            Rebuild();
        }

        private IEnumerable<ActionBase> Actions
        {
            get
            {
                return frame.Controllers.SelectMany(c => c.Actions).Where(a => !excludedIds.Contains(a.Id))
                    .OrderBy(a => Array.IndexOf(CategoryOrder, a.Category) < 0 ? CategoryOrder.Length : Array.IndexOf(CategoryOrder, a.Category));
            }
        }

        /// <summary>Redraws once the current event is over, so several changes make one rebuild.</summary>
        public void ScheduleRebuild()
        {
            if (rebuildPending || IsDisposed) return;
            if (!IsHandleCreated) { Rebuild(); return; }
            rebuildPending = true;
            BeginInvoke((MethodInvoker)delegate { rebuildPending = false; if (!IsDisposed) Rebuild(); });
        }

        /// <summary>The links of the bar manager's items, in the order shown; BeginGroup draws a separator.</summary>
        public void Rebuild()
        {
            Dictionary<BarItem, bool> groups = links.ToDictionary(l => l.Item, l => l.BeginGroup);
            links.Clear();
            SuspendLayout();
            Items.Clear();
            string category = null;
            foreach (ActionBase action in Actions)
            {
                BarItem barItem = barItems[action];
                barItem.Caption = action.Caption;
                if (!action.Active.ResultValue) continue;
                bool beginGroup;
                groups.TryGetValue(barItem, out beginGroup);
                BarItemLink link = links.Add(barItem, beginGroup);
                if ((link.BeginGroup || (category != null && category != action.Category)) && Items.Count > 0)
                    Items.Add(new ToolStripSeparator());
                category = action.Category;
                Items.Add(CreateItem(action));
            }
            ResumeLayout();
        }

        private ToolStripItem CreateItem(ActionBase action)
        {
            SingleChoiceAction choiceAction = action as SingleChoiceAction;
            ToolStripItem item;
            if (choiceAction != null && choiceAction.Items.Count == 1 && choiceAction.Items[0].Items.Count == 0)
            {
                item = new ToolStripButton(action.Caption);
                item.Click += delegate { Execute(action, choiceAction.Items[0]); };
            }
            else if (choiceAction != null)
            {
                ToolStripDropDownButton button = new ToolStripDropDownButton(choiceAction.SelectedItem != null
                    ? action.Caption + ": " + choiceAction.SelectedItem.Caption : action.Caption);
                AddChoiceItems(choiceAction, button.DropDownItems, choiceAction.Items);
                item = button;
            }
            else
            {
                item = new ToolStripButton(action.Caption);
                item.Click += delegate { Execute(action, null); };
            }
            item.Name = action.Id;
            item.Tag = action;
            item.ToolTipText = action.ToolTip;
            item.Enabled = action.Enabled.ResultValue;
            return item;
        }

        private void AddChoiceItems(SingleChoiceAction action, ToolStripItemCollection target, IEnumerable<ChoiceActionItem> items)
        {
            foreach (ChoiceActionItem choice in items.Where(i => i.Active.ResultValue))
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(choice.Caption);
                menuItem.Name = choice.Id;
                menuItem.Tag = choice;
                menuItem.Checked = choice == action.SelectedItem;
                if (choice.Items.Count > 0) AddChoiceItems(action, menuItem.DropDownItems, choice.Items);
                else
                {
                    ChoiceActionItem selected = choice;
                    menuItem.Click += delegate { Execute(action, selected); };
                }
                target.Add(menuItem);
            }
        }

        /// <summary>Executes an action as the user's click does.</summary>
        public static void Execute(ActionBase action, ChoiceActionItem item)
        {
            if (!action.Active.ResultValue || !action.Enabled.ResultValue || !action.Confirm()) return;
            try
            {
                if (action is SimpleAction) ((SimpleAction)action).DoExecute();
                else if (action is SingleChoiceAction) ((SingleChoiceAction)action).DoExecute(item ?? ((SingleChoiceAction)action).SelectedItem);
            }
            catch (Exception e)
            {
                if (action.Application == null) throw;
                action.Application.HandleException(e);
            }
        }
    }
}
