/*
 * Adds a coloured flag next to the Score item of the SubjektZaznam detail view and makes
 * OpenObjectAction open linked objects in a nested object space. Activation subscribes to current
 * object changes, layout item creation and the open action, and Deactivated removes all three. The
 * layout item found at creation is kept in flagItem and updated whenever the current object
 * changes.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Win.Layout;
using IRMonitor.Module.BusinessObjects;
using DevExpress.ExpressApp.Win.SystemModule;
using IRMonitor.Module.Win.Properties;
using DevExpress.XtraLayout;
using System.Drawing;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class SubjektZaznamDetailViewController : ViewController
    {
        public SubjektZaznamDetailViewController()
        {
            InitializeComponent();                        
            RegisterActions(components);
        }

        private void SubjektZaznamDetailViewController_Activated(object sender, EventArgs e) {
            View.CurrentObjectChanged += View_CurrentObjectChanged;
            ( ( View as DetailView ).LayoutManager as WinLayoutManager ).ItemCreated += lm_ItemCreated;
            Frame.GetController<OpenObjectController>().OpenObjectAction.Execute += OpenObjectAction_Execute;
        }

        private void OpenObjectAction_Execute( Object sender, SimpleActionExecuteEventArgs e ) {
            View oldView = e.ShowViewParameters.CreatedView;
            IObjectSpace newObjectSpace = View.ObjectSpace.CreateNestedObjectSpace();
            // The new view keeps the old view's Id but works on the object fetched into a nested
            // object space of this view.
            e.ShowViewParameters.CreatedView = Application.CreateDetailView( newObjectSpace, oldView.Id, true, newObjectSpace.GetObject( oldView.CurrentObject ) );
        }


        private void View_CurrentObjectChanged(object sender, EventArgs e) {
            UpdateFlagImage();
        }

        /// <summary>
        /// Stays null until the Score layout item is created, so earlier UpdateFlagImage calls do
        /// nothing.
        /// </summary>
        private LayoutControlItem flagItem;
        private void lm_ItemCreated(object sender, ItemCreatedEventArgs e) {
            var layoutControlItem = e.Item as LayoutControlItem;
            if ( layoutControlItem == null ) {
                return;
            }
            // Any layout item whose name starts with "Score" becomes the flag holder; the image
            // sits to the right.
            if ( e.Item.Name.StartsWith( "Score" ) ) {
                layoutControlItem.ImageAlignment = ContentAlignment.MiddleRight;
                flagItem = layoutControlItem;
                UpdateFlagImage();
            }
        }
        
        private void UpdateFlagImage() {
            if ( View is DetailView && flagItem != null) {
                var obj = (SubjektZaznam)View.CurrentObject;
                if ( obj != null ) {
                    // Thresholds: a score of 10 gives red, 15 yellow, 21 green; no current object
                    // clears the image.
                    if ( obj.Score <= 10 ) {
                        flagItem.Image = Resources.flag_red;
                    }
                    else if ( obj.Score <= 20 ) {
                        flagItem.Image = Resources.flag_yellow;
                    }
                    else {
                        flagItem.Image = Resources.flag_green;
                    }
                }
                else {
                    flagItem.Image = null;
                }
            }
        }

        private void SubjektZaznamDetailViewController_Deactivated(object sender, EventArgs e) {
            View.CurrentObjectChanged -= View_CurrentObjectChanged;
            Frame.GetController<OpenObjectController>().OpenObjectAction.Execute -= OpenObjectAction_Execute;
            ( ( View as DetailView ).LayoutManager as WinLayoutManager ).ItemCreated -= lm_ItemCreated;
        }
    }
}
