using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using DevExpress.ExpressApp.Editors;
using DevExpress.Data.Filtering;
using System.ComponentModel;
using DevExpress.ExpressApp.Actions;
using IRMonitor.Module.Win.CustomEditors;

namespace IRMonitor.Module.Win.Controllers
{
    // For more typical usage scenarios, be sure to check out http://www.devexpress.com/scid=35.
    public class SubjektZaznamFilterViewController : ViewController
    {
        IContainer components;
        SingleChoiceAction filterAction;
        SimpleAction mojeFiltry;

        public SubjektZaznamFilterViewController()
        {
            InitializeComponent();
            RegisterActions(components);
        }

        private void filterAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            string filterString = null;
            if (((ListView)View).CollectionSource.Criteria.ContainsKey("ListViewFilter"))
            {
                CriteriaOperator listViewFilter = ((ListView)View).CollectionSource.Criteria["ListViewFilter"];
                if (listViewFilter != null)
                    filterString = listViewFilter.ToString();
            }
            ((ListView)View).CollectionSource.Criteria.Clear();
            ((ListView)View).CollectionSource.Criteria[e.SelectedChoiceActionItem.Caption] = CriteriaEditorHelper.GetCriteriaOperator(e.SelectedChoiceActionItem.Data as string, typeof(SubjektZaznam), View.ObjectSpace);
            if (filterString != null)
                ((ListView)View).CollectionSource.Criteria["ListViewFilter"] = CriteriaEditorHelper.GetCriteriaOperator(filterString, typeof(SubjektZaznam), View.ObjectSpace);
        }

        private void mojeFiltry_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            IObjectSpace os = Application.CreateObjectSpace();
            string listView = Application.FindListViewId(typeof(FilteringCriterionSubjektZaznam));
            CollectionSourceBase cs = Application.CreateCollectionSource(os, typeof(FilteringCriterionSubjektZaznam), listView);
            e.ShowViewParameters.CreatedView = Application.CreateListView(listView, cs, true);
            e.ShowViewParameters.Context = TemplateContext.View;            
            e.ShowViewParameters.TargetWindow = TargetWindow.NewModalWindow; 
            e.ShowViewParameters.CreatedView.Closed += (a, b) =>
            {
                ClearFilters();
            };
        }

        private void LoadFilters()
        {
            filterAction.Items.Clear();

            filterAction.Items.Add(new ChoiceActionItem("(žádný filtr)", null));
            filterAction.Items.Last().ImageName = "State_DashboardItemVisibility_Visible";

            if (((ListView)View).ObjectSpace != null)
            {
                IList<FilteringCriterionSubjektZaznam> criteria = ((ListView)View).ObjectSpace.GetObjects<FilteringCriterionSubjektZaznam>(null);
                if (criteria != null && criteria.Count > 0)
                {
                    foreach (FilteringCriterionSubjektZaznam item in criteria.OrderBy(a => a.Description))
                    {
                        filterAction.Items.Add(new ChoiceActionItem(item.Description, item.Criterion));
                        filterAction.Items.Last().ImageName = item.ImageIndex.ToString();
                    }
                }
            }
            filterAction.SelectedIndex = 0;
        }

        private void ClearFilters()
        {
            LoadFilters();

            string filterString = null;
            if (((ListView)View).CollectionSource.Criteria.ContainsKey("ListViewFilter"))
            {
                CriteriaOperator listViewFilter = ((ListView)View).CollectionSource.Criteria["ListViewFilter"];
                if (listViewFilter != null)
                    filterString = listViewFilter.ToString();
            }
            ((ListView)View).CollectionSource.Criteria.Clear();
            if (filterString != null)
                ((ListView)View).CollectionSource.Criteria["ListViewFilter"] = CriteriaEditorHelper.GetCriteriaOperator(filterString, typeof(SubjektZaznam), View.ObjectSpace);
        }

        private void RefreshAction_Executing(object sender, CancelEventArgs e)
        {
            ClearFilters();
        }

        private void SubjektZaznamFilterViewController_Activated(object sender, EventArgs e)
        {
            DevExpress.ExpressApp.SystemModule.RefreshController refreshController = Frame.GetController<DevExpress.ExpressApp.SystemModule.RefreshController>();
            if (refreshController != null)
                refreshController.RefreshAction.Executing += RefreshAction_Executing;

            LoadFilters();
        }

        private void SubjektZaznamFilterViewController_Deactivated(object sender, EventArgs e)
        {
            DevExpress.ExpressApp.SystemModule.RefreshController refreshController = Frame.GetController<DevExpress.ExpressApp.SystemModule.RefreshController>();
            if (refreshController != null)
                refreshController.RefreshAction.Executing -= RefreshAction_Executing;
        }

        #region Component Designer generated code

        //Called by the Form's Dispose() method. Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by Windows Form Designer. InitializeComponent initializes all settings.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.filterAction = new DevExpress.ExpressApp.Actions.SingleChoiceAction(this.components);
            this.mojeFiltry = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // filterAction
            // 
            this.filterAction.Caption = "Moje filtry";
            this.filterAction.Category = "Filters";
            this.filterAction.ConfirmationMessage = null;
            this.filterAction.Id = "filterAction";
            this.filterAction.ImageName = "Action_Filter";
            this.filterAction.Shortcut = null;
            this.filterAction.Tag = null;
            this.filterAction.TargetObjectsCriteria = null;
            this.filterAction.TargetViewId = null;
            this.filterAction.ToolTip = null;
            this.filterAction.TypeOfView = null;
            this.filterAction.Execute += new DevExpress.ExpressApp.Actions.SingleChoiceActionExecuteEventHandler(this.filterAction_Execute);
            //
            // mojeFiltry
            //
            this.mojeFiltry.Caption = "Spravovat moje filtry";
            this.mojeFiltry.Category = "Filters";
            this.mojeFiltry.ConfirmationMessage = null;
            this.mojeFiltry.Id = "mojeFiltry";
            this.mojeFiltry.ImageName = "Action_Filter";
            this.mojeFiltry.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.Image;
            this.mojeFiltry.Shortcut = null;
            this.mojeFiltry.Tag = null;
            this.mojeFiltry.TargetObjectsCriteria = null;
            this.mojeFiltry.TargetViewId = null;
            this.mojeFiltry.ToolTip = null;
            this.mojeFiltry.TypeOfView = null;            
            this.mojeFiltry.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(mojeFiltry_Execute);
            //
            // SubjektZaznamFilterViewController
            //            
            this.TargetObjectType = typeof(SubjektZaznam);
            this.TargetViewType = DevExpress.ExpressApp.ViewType.ListView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.ListView);
            this.Activated += new System.EventHandler(this.SubjektZaznamFilterViewController_Activated);
            this.Deactivated += new System.EventHandler(this.SubjektZaznamFilterViewController_Deactivated);
        }

        #endregion
    }
}
