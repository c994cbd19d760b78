/*
 * List view options for a stored active filter: a criteria string and a hidden flag.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Core;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model.DomainLogics;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IModelListViewWin {
        /// <summary>
        /// CriteriaOptions points the criteria editor at the list view class's TypeInfo. The Editor
        /// attribute names CriteriaModelEditorControl by type and assembly string, with
        /// AssemblyInfo.VersionSuffix added, so that string must match the assembly that contains
        /// the type.
        /// </summary>
        [DevExpressExpressAppWinLocalizedDescription("IModelListViewWinActiveFilterString")]
        [Category(AttributeCategoryNameProvider.Behavior)]
        [CriteriaOptions("ModelClass.TypeInfo")]
        [Editor("DevExpress.ExpressApp.Win.Core.ModelEditor.CriteriaModelEditorControl, DevExpress.ExpressApp.Win" + AssemblyInfo.VersionSuffix, typeof(System.Drawing.Design.UITypeEditor))]
        string ActiveFilterString { get; set; }
        /// <summary>
        /// Hidden from the property grid; it is stored apart from ActiveFilterString.
        /// </summary>
        [Browsable(false)]
        bool IsActiveFilterEnabled { get;set; }
    }
}
