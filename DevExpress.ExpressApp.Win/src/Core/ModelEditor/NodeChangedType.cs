namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    /// <summary>
    /// Specifies possible changes to a node in an XAF application model.
    /// </summary>
    public enum NodeChangedType {
        /// <summary>
        /// A node has been deleted.
        /// </summary>
        DeleteNode,
        /// <summary>
        /// A node has been added.
        /// </summary>
        AddNode,
        /// <summary>
        /// A node's collection has been changed.
        /// </summary>
        CollectionChanged,
        /// <summary>
        /// A node's property value has been changed.
        /// </summary>
        ObjectChanged,
        /// <summary>
        /// A group node has been changed.
        /// </summary>
        GroupChanged
    }
}
