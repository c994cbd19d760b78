// Stand-in for the DevExpress XAF framework (not available here): the window templates. The main form has the
// navigation on the left, the actions on top, the view in the middle and the status bar at the bottom; a view
// form (a detail view's window, a dialog) has the actions and the view; a nested frame template sits inside a
// detail view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.ExpressApp.Win.Controls
{
    public interface IBarManagerHolder
    {
        BarManager BarManager { get; }
    }
}

namespace DevExpress.ExpressApp.Win.Templates
{
    /// <summary>Shows the frame's view in a panel and keeps it there when the view changes.</summary>
    internal class ViewSite
    {
        private readonly Frame frame;
        private readonly Control panel;

        public ViewSite(Frame frame, Control panel)
        {
            this.frame = frame;
            this.panel = panel;
            frame.ViewChanged += delegate { ShowView(); };
            ShowView();
        }

        public void ShowView()
        {
            foreach (Control old in panel.Controls.Cast<Control>().ToList())
                panel.Controls.Remove(old);
            if (frame.View == null) return;
            Control control = frame.View.CreateControls() as Control;
            if (control == null) return;
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
        }
    }

    public class MainForm : RibbonForm, IWindowTemplate, IBarManagerHolder
    {
        private readonly BarManager barManager = new BarManager();
        private readonly TreeView navigation = new TreeView();
        private readonly Panel viewPanel = new Panel();
        private Window window;
        private ActionToolbar toolbar;
        private SingleChoiceAction navigationAction;

        public MainForm()
        {
            Size = new Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;
            viewPanel.Dock = DockStyle.Fill;
            navigation.Dock = DockStyle.Left;
            navigation.Width = 220;
            navigation.HideSelection = false;
            navigation.AfterSelect += Navigation_AfterSelect;
            Controls.Add(viewPanel);
            Controls.Add(navigation);
        }

        public BarManager BarManager { get { return barManager; } }

        /// <summary>Binds the template to the main window: its actions, its navigation, its view.</summary>
        public void SetWindow(Window window)
        {
            this.window = window;
            ShowNavigationItemController navigationController = window.GetController<ShowNavigationItemController>();
            navigationAction = navigationController != null ? navigationController.ShowNavigationItemAction : null;
            toolbar = new ActionToolbar(window, barManager, "ShowNavigationItem");
            Controls.Add(toolbar);
            window.OnProcessActionContainer(toolbar);
            new ViewSite(window, viewPanel);
            viewPanel.BringToFront();
            if (navigationAction != null)
            {
                navigationAction.Changed += delegate { FillNavigation(); };
                FillNavigation();
            }
            FormClosed += delegate { window.Dispose(); };
        }

        private void FillNavigation()
        {
            navigation.BeginUpdate();
            navigation.Nodes.Clear();
            AddNodes(navigation.Nodes, navigationAction.Items);
            navigation.ExpandAll();
            navigation.EndUpdate();
        }

        private void AddNodes(TreeNodeCollection nodes, IEnumerable<ChoiceActionItem> items)
        {
            foreach (ChoiceActionItem item in items.Where(i => i.Active.ResultValue))
            {
                TreeNode node = nodes.Add(item.Id, item.Caption);
                node.Tag = item;
                AddNodes(node.Nodes, item.Items);
                if (item == navigationAction.SelectedItem) navigation.SelectedNode = node;
            }
        }

        private void Navigation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ChoiceActionItem item = e.Node.Tag as ChoiceActionItem;
            if (e.Action == TreeViewAction.Unknown || item == null || string.IsNullOrEmpty(item.Data as string) || item == navigationAction.SelectedItem) return;
            ActionToolbar.Execute(navigationAction, item);
        }

        public void SetCaption(string caption) { Text = caption; }

        public void SetStatus(ICollection<string> statusMessages)
        {
            Ribbon.StatusBar.ItemLinks.Clear();
            foreach (string message in statusMessages)
            {
                BarItem item = new BarItem();
                item.Caption = message;
                Ribbon.StatusBar.ItemLinks.Add(item);
            }
        }
    }

    /// <summary>The window of a view opened from another one (a detail view, a dialog).</summary>
    public class ViewForm : Form, IWindowTemplate, IBarManagerHolder
    {
        private readonly BarManager barManager = new BarManager();
        private readonly Panel viewPanel = new Panel();
        private readonly StatusStrip statusBar = new StatusStrip();
        private Window window;
        private ActionToolbar toolbar;

        public ViewForm()
        {
            Size = new Size(760, 600);
            StartPosition = FormStartPosition.CenterParent;
            viewPanel.Dock = DockStyle.Fill;
            Controls.Add(viewPanel);
            Controls.Add(statusBar);
        }

        public BarManager BarManager { get { return barManager; } }
        public Window Window { get { return window; } }

        public void SetWindow(Window window)
        {
            this.window = window;
            toolbar = new ActionToolbar(window, barManager);
            Controls.Add(toolbar);
            window.OnProcessActionContainer(toolbar);
            new ViewSite(window, viewPanel);
            FormClosing += ViewForm_FormClosing;
            FormClosed += delegate { window.Dispose(); };
        }

        /// <summary>Unsaved changes of a root detail view: save them, drop them, or stay.</summary>
        private void ViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            View view = window.View;
            ModificationsController modifications = window.GetController<ModificationsController>();
            if (view == null || !view.IsRoot || !(view is DetailView) || view.ObjectSpace == null || !view.ObjectSpace.IsModified
                || modifications == null || !modifications.IsActivated) return;
            DialogResult answer = DevExpress.XtraEditors.XtraMessageBox.Show("Chcete uložit provedené změny?", Text,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel) e.Cancel = true;
            else if (answer == DialogResult.Yes)
            {
                try { modifications.Save(); }
                catch (Exception exception)
                {
                    e.Cancel = true;
                    window.Application.HandleException(exception);
                }
            }
        }

        public void SetCaption(string caption) { Text = caption; }

        public void SetStatus(ICollection<string> statusMessages)
        {
            statusBar.Items.Clear();
            foreach (string message in statusMessages)
                statusBar.Items.Add(message);
        }
    }

    /// <summary>A nested frame inside a detail view: its actions above its view.</summary>
    public class NestedFrameTemplate : Panel, IBarManagerHolder
    {
        private readonly BarManager barManager = new BarManager();
        private readonly Panel viewPanel = new Panel();

        public NestedFrameTemplate(Frame frame)
        {
            viewPanel.Dock = DockStyle.Fill;
            Controls.Add(viewPanel);
            Controls.Add(new ActionToolbar(frame, barManager));
            new ViewSite(frame, viewPanel);
        }

        public BarManager BarManager { get { return barManager; } }
    }
}
