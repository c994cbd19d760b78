/*
 * Hidden model node that stores an MRU edit's items as a single string.
 */
using System;
using DevExpress.ExpressApp.Model;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Win.SystemModule {
    [Browsable(false)]
    public interface IModelMRUEditSettings : IModelNode {
        String Items { get; set; }
    }
}
