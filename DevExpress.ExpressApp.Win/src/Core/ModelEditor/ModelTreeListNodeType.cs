namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    /// <summary>
    /// Specifies a node type in the ModelTreeList control.
    /// </summary>
    public enum ModelTreeListNodeType {
        /// <summary>
        /// A node containing Link Nodes.
        /// </summary>
        Links,
        /// <summary>
        /// A node containing Collection Item Nodes.
        /// </summary>
        Collection,
        /// <summary>
        /// A primary node (one of Root Nodes or TransientNode)
        /// </summary>
        Primary,
        /// <summary>
        /// A node representing an item of a collection node.
        /// </summary>
        CollectionItem,
        /// <summary>
        /// A Group node
        /// </summary>
        Group
    }
}
