/*
 * Lets test code run the grid list editor's popup-menu customization step directly. It passes in
 * the same PopupMenuShowingEventArgs the grid raises when its menu is about to show.
 */
using System.Windows.Forms;
using DevExpress.ExpressApp.Controllers;
using DevExpress.ExpressApp.Core;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Utils;
using DevExpress.Persistent.Base;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.ExpressApp.Win.Editors {
    public interface IGridListEditorTestable {
        void CustomizeGridMenu(PopupMenuShowingEventArgs e);
    }
}
