/*
 * Hidden node that saves a search control's splitter position and schema visibility, both as
 * strings.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.SystemModule {
    [Browsable(false)]
    public interface IModelSearchControlSettings : IModelNode {
        string SearchSplitterPosition { get; set; }
        string SchemaVisible { get; set; }
    }
}
