namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// An event that fires when a property value is changed.
    /// </summary>
    internal delegate void TreeViewNodePropertyChangedEventHandler(TreeViewNode treeViewNode, PropertyChangeNotificationSource notificationSource, System.ComponentModel.PropertyChangedEventArgs e);
    /// <summary>
    /// An event that fires when a collection changed.
    /// </summary>
    internal delegate void TreeViewNodeChildNodesCollectionChangedEventHandler(TreeViewNode treeViewNode, int count, System.Collections.Specialized.NotifyCollectionChangedEventArgs e);
}
