/*
 * Hidden node that keeps the search controller's selected nodes in a single string.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.SystemModule {
    [Browsable(false)]
    public interface IModelSearchControllerSettings : IModelNode {
        String SelectedNodes { get; set; }
    }
}
