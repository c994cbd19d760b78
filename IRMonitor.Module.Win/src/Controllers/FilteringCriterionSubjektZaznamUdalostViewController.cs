/*
 * Disables the subject check action while a FilteringCriterionSubjektZaznamUdalost view is shown.
 * The constructor restricts the controller to that object type, and InitializeComponent wires the
 * Activated event to the handler. The handler then finds SubjektListViewController in the same
 * frame and deactivates its "saCheckSubjects" action.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Utils;
using DevExpress.Xpo;
using IRMonitor.ApplicationCore;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.Module.Win.Controllers
{
    public class FilteringCriterionSubjektZaznamUdalostViewController : ViewController
    {
        private System.ComponentModel.IContainer components;

        public FilteringCriterionSubjektZaznamUdalostViewController()
        {
            InitializeComponent();
            // Because of this, Activated fires only for views of
            // FilteringCriterionSubjektZaznamUdalost.
            this.TargetObjectType = typeof(FilteringCriterionSubjektZaznamUdalost);
            RegisterActions(components);
        }

        private void FilteringCriterionSubjektZaznamUdalostViewController_Activated(object sender, EventArgs e)
        {
            SubjektListViewController controller = Frame.GetController<SubjektListViewController>();
            // The frame may not contain the subject list controller, in which case nothing is
            // changed.
            if (controller != null)
            {
                // The reason key "MojeFiltry" is shared with the other filtering-criterion
                // controller. A false value under that key keeps the action inactive whichever
                // controller set it, and nothing here clears it again.
                controller.Actions["saCheckSubjects"].Active.SetItemValue("MojeFiltry", false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Activated += new EventHandler(this.FilteringCriterionSubjektZaznamUdalostViewController_Activated);
        }
    }
}
