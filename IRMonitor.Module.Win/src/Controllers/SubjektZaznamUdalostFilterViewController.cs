/*
 * Fills a single-choice action with saved filtering criteria for SubjektZaznamUdalost list views
 * and applies the chosen one to the list's collection source. On activation it builds the choices
 * and hooks the frame's Refresh action. On deactivation it unhooks it. Each time criteria are
 * rebuilt, the "ListViewFilter" entry is read as a string first and re-parsed afterwards, so the
 * user's own list filter survives. A second action opens the saved criteria in a modal list view,
 * and closing that window resets the choices and the applied filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Templates;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.Module.Win.Controllers
{
    public class SubjektZaznamUdalostFilterViewController : ViewController
    {
        private System.ComponentModel.IContainer components;
        private SingleChoiceAction filterActionSZO;
        private SimpleAction mojeFiltrySZO;

        public SubjektZaznamUdalostFilterViewController()
        {
            InitializeComponent();
            RegisterActions(components);
        }
        private void SubjektZaznamUdalostFilterViewController_Activated(Object sender, EventArgs e)
        {
            DevExpress.ExpressApp.SystemModule.RefreshController refreshController
                = Frame.GetController<DevExpress.ExpressApp.SystemModule.RefreshController>();
            if (refreshController != null)
            {
                // Before each refresh, the choice list is rebuilt and any applied saved criterion
                // is removed, so a refresh always returns to the "(žádný filtr)" state.
                refreshController.RefreshAction.Executing +=
                    new System.ComponentModel.CancelEventHandler(RefreshAction_Executing);
            }
            LoadFilters();
        }
        private void RefreshAction_Executing(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            ClearFilters();
        }
        private void SubjektZaznamUdalostFilterViewController_Deactivated(Object sender, EventArgs e)
        {
            DevExpress.ExpressApp.SystemModule.RefreshController refreshController
                = Frame.GetController<DevExpress.ExpressApp.SystemModule.RefreshController>();
            if (refreshController != null)
            {
                // Removing with a new delegate instance works because delegate removal matches by
                // target and method, so the handler does not stay attached to the frame's refresh
                // action after deactivation.
                refreshController.RefreshAction.Executing -=
                    new System.ComponentModel.CancelEventHandler(RefreshAction_Executing);
            }
        }

        private void filterAction_Execute(Object sender, SingleChoiceActionExecuteEventArgs e)
        {
            String listViewFilterCriteriaString = null;
            // The list filter is kept as a string because Criteria.Clear() below removes it and it
            // must be rebuilt afterwards.
            if ((View as ListView).CollectionSource.Criteria.ContainsKey("ListViewFilter"))
            {
                DevExpress.Data.Filtering.CriteriaOperator listViewFilter
                    = (View as ListView).CollectionSource.Criteria["ListViewFilter"];
                if (!ReferenceEquals(listViewFilter, null))
                {
                    listViewFilterCriteriaString = listViewFilter.ToString();
                }
            }
            (View as ListView).CollectionSource.Criteria.Clear();
            (View as ListView).CollectionSource.Criteria[e.SelectedChoiceActionItem.Caption] = CriteriaEditorHelper.GetCriteriaOperator(
                e.SelectedChoiceActionItem.Data as String, typeof(SubjektZaznamUdalost), View.ObjectSpace);
            // The selected criterion is stored under its item caption, and Clear ran first, so
            // only one saved criterion is applied at a time; the list filter is re-added after it.
            if (listViewFilterCriteriaString != null)
            {
                (View as ListView).CollectionSource.Criteria["ListViewFilter"] = CriteriaEditorHelper.GetCriteriaOperator(
                    listViewFilterCriteriaString, typeof(SubjektZaznamUdalost), View.ObjectSpace);
            }
        }
        private void mojeFiltry_Execute(Object sender, SimpleActionExecuteEventArgs e)
        {
            // The saved criteria are shown through a separate object space, not this view's one.
            IObjectSpace os = Application.CreateObjectSpace();
            String listViewId = Application.FindListViewId(typeof(FilteringCriterionSubjektZaznamUdalost));
            CollectionSourceBase cs = Application.CreateCollectionSource(os, typeof(FilteringCriterionSubjektZaznamUdalost), listViewId);
            e.ShowViewParameters.CreatedView = Application.CreateListView(listViewId, cs, true);
            e.ShowViewParameters.Context = TemplateContext.View;
            e.ShowViewParameters.TargetWindow = TargetWindow.NewModalWindow;
            // Closing the modal window reloads the choices, so edited, added or removed criteria
            // appear, and drops the currently applied saved criterion.
            e.ShowViewParameters.CreatedView.Closed += (aa, b) =>
                {
                    ClearFilters();
                };
        }
        private void LoadFilters()
        {
            // The list is rebuilt from scratch each time. Index 0 is the "(žádný filtr)" entry
            // with null data, and it is reselected at the end.
            filterActionSZO.Items.Clear();
            filterActionSZO.Items.Add(new ChoiceActionItem("(žádný filtr)", null));
            filterActionSZO.Items.Last().ImageName = "State_DashboardItemVisibility_Visible";
            if ((View as ListView).ObjectSpace != null)
            {
                IList<FilteringCriterionSubjektZaznamUdalost> criteria = (View as ListView).ObjectSpace.GetObjects<FilteringCriterionSubjektZaznamUdalost>();
                if (criteria != null && criteria.Count > 0)
                {
                    // Choices are sorted by Description, and each item's Data is the Criterion
                    // string that filterAction_Execute parses.
                    foreach (FilteringCriterionSubjektZaznamUdalost item in criteria.OrderBy(a => a.Description))
                    {
                        filterActionSZO.Items.Add(new ChoiceActionItem(item.Description, item.Criterion));
                        // ImageIndex is turned into text and used as the image name.
                        filterActionSZO.Items.Last().ImageName = item.ImageIndex.ToString();
                    }
                }
            }
            filterActionSZO.SelectedIndex = 0;
        }
        private void ClearFilters()
        {
            // Reloading the choices resets the selection to index 0. The rest matches
            // filterAction_Execute, except that no saved criterion is added.
            LoadFilters();
            String listViewFilterCriteriaString = null;
            if ((View as ListView).CollectionSource.Criteria.ContainsKey("ListViewFilter"))
            {
                DevExpress.Data.Filtering.CriteriaOperator listViewFilter
                    = (View as ListView).CollectionSource.Criteria["ListViewFilter"];
                if (!ReferenceEquals(listViewFilter, null))
                {
                    listViewFilterCriteriaString = listViewFilter.ToString();
                }
            }
            (View as ListView).CollectionSource.Criteria.Clear();
            if (listViewFilterCriteriaString != null)
            {
                (View as ListView).CollectionSource.Criteria["ListViewFilter"] = CriteriaEditorHelper.GetCriteriaOperator(
                    listViewFilterCriteriaString, typeof(SubjektZaznamUdalost), View.ObjectSpace);
            }
        }

        /// <summary>
        /// The components container owns both actions created in InitializeComponent, so disposing
        /// it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs in the constructor before RegisterActions, so both actions exist before they are
        /// registered. It restricts the controller to list views of SubjektZaznamUdalost.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            filterActionSZO = new SingleChoiceAction(components);
            mojeFiltrySZO = new SimpleAction(components);
            // 
            // filterActionSZO
            // 
            filterActionSZO.Caption = "Moje filtry";
            filterActionSZO.Category = "Filters";
            filterActionSZO.ConfirmationMessage = null;
            filterActionSZO.Id = "filterActionSZO";
            filterActionSZO.ImageName = "Action_Filter";
            filterActionSZO.Shortcut = null;
            filterActionSZO.Tag = null;
            filterActionSZO.TargetObjectsCriteria = null;
            filterActionSZO.TargetViewId = null;
            filterActionSZO.ToolTip = null;
            filterActionSZO.TypeOfView = null;
            filterActionSZO.Execute += new SingleChoiceActionExecuteEventHandler(filterAction_Execute);
            // 
            // mojeFiltrySZO
            // 
            mojeFiltrySZO.Caption = "Spravovat moje filtry";
            mojeFiltrySZO.Category = "Filters";
            mojeFiltrySZO.ConfirmationMessage = null;
            mojeFiltrySZO.Id = "mojeFiltrySZO";
            mojeFiltrySZO.ImageName = "Action_Filter";
            mojeFiltrySZO.PaintStyle = ActionItemPaintStyle.Image;
            mojeFiltrySZO.Shortcut = null;
            mojeFiltrySZO.Tag = null;
            mojeFiltrySZO.TargetObjectsCriteria = null;
            mojeFiltrySZO.TargetViewId = null;
            mojeFiltrySZO.ToolTip = null;
            mojeFiltrySZO.TypeOfView = null;
            mojeFiltrySZO.Execute += new SimpleActionExecuteEventHandler(mojeFiltry_Execute);
            // 
            // SubjektZaznamUdalostFilterViewController
            // 
            TargetObjectType = typeof(SubjektZaznamUdalost);
            TargetViewType = ViewType.ListView;
            TypeOfView = typeof(ListView);
            Activated += new EventHandler(SubjektZaznamUdalostFilterViewController_Activated);
            Deactivated += new EventHandler(SubjektZaznamUdalostFilterViewController_Deactivated);
        }
    }
}
