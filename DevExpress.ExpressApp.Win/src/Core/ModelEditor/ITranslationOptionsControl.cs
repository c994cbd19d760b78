/*
 * Declares an interface with no members, so a class can implement it without adding any methods or
 * properties.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public interface ITranslationOptionsControl { }
}
