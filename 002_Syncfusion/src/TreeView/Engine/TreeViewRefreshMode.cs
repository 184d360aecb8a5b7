namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Specifies about what should be refreshed, for given event.
    /// </summary>
    internal enum TreeViewRefreshMode
    {
        /// <summary>
        /// Specifies that no specific action.
        /// </summary>
        None,

        /// <summary>
        /// Specifies that defer refresh of the view.
        /// </summary>
        DeferRefresh,

        /// <summary>
        /// Specifies that NodeRefresh.
        /// </summary>
        NodeRefresh
    }
}
