namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// The view over nodes the user builds (SfTreeView.Nodes).
    /// </summary>
    internal class TreeUnboundCollectionView : TreeCollectionView
    {
        internal TreeUnboundCollectionView(TreeViewNodeCollection nodes, ITreeCollectionView treeView) : base(nodes, treeView)
        {
            Load();
        }
    }
}
