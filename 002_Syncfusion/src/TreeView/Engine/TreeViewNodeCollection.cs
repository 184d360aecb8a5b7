/*
 * Keeps tree nodes in order under one parent and reports each insert, remove, replace, move and
 * clear to the owning view. Every override makes the base change first, then attaches or detaches
 * the nodes, then calls OnNodesChanged with a line index from LineIndex. HasChildNodes is raised
 * on the parent only when the count moves between zero and non-zero.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// The child nodes of a node, or the root nodes when the parent is null. Adding a node sets its
    /// parent and level; each change reaches the tree view with display-line indices.
    /// </summary>
    public class TreeViewNodeCollection : ObservableCollection<TreeViewNode>
    {
        private readonly TreeViewNode parentNode;

        public TreeViewNodeCollection(TreeViewNode parentNode)
        {
            this.parentNode = parentNode;
        }

        /// <summary>
        /// The view whose root nodes these are.
        /// </summary>
        internal TreeCollectionView RootView { get; set; }

        private TreeCollectionView View
        {
            // Child collections take the parent's View; only the root collection uses RootView,
            // which is null until set.
            get { return parentNode != null ? parentNode.View : RootView; }
        }

        protected override void InsertItem(int index, TreeViewNode item)
        {
            base.InsertItem(index, item);
            item.Attach(parentNode, View);
            // With no view, the null-conditional call skips its arguments too, so LineIndex is
            // never reached through a null View.
            View?.OnNodesChanged(parentNode, item.GetYAmountCache(), new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, View.LineIndex(parentNode, this, index)));
            // Raised only on the step from zero to one; later inserts leave the parent alone.
            if (Count == 1)
                parentNode?.OnPropertyChanged(nameof(TreeViewNode.HasChildNodes));
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.Attach(null, null);
            View?.OnNodesChanged(parentNode, item.GetYAmountCache(), new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, View.LineIndex(parentNode, this, index)));
            if (Count == 0)
                parentNode?.OnPropertyChanged(nameof(TreeViewNode.HasChildNodes));
        }

        protected override void SetItem(int index, TreeViewNode item)
        {
            var oldItem = this[index];
            base.SetItem(index, item);
            // A replace leaves Count unchanged, so HasChildNodes is not raised here.
            oldItem.Attach(null, null);
            item.Attach(parentNode, View);
            View?.OnNodesChanged(parentNode, item.GetYAmountCache(), new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, View.LineIndex(parentNode, this, index)));
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            // The old line index is read before the move, while oldIndex still points at the moved
            // node; -1 is used when there is no view.
            int oldLineIndex = View?.LineIndex(parentNode, this, oldIndex) ?? -1;
            base.MoveItem(oldIndex, newIndex);
            var item = this[newIndex];
            View?.OnNodesChanged(parentNode, item.GetYAmountCache(), new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, View.LineIndex(parentNode, this, newIndex), oldLineIndex));
        }

        protected override void ClearItems()
        {
            // Copied first because base.ClearItems empties the collection, and the removed nodes
            // are still needed for detaching and summing.
            var items = this.ToList();
            base.ClearItems();
            foreach (var item in items)
                item.Attach(null, null);
            // A reset carries the number of display lines that went.
            View?.OnNodesChanged(parentNode, items.Sum(item => item.GetYAmountCache()), new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            if (items.Count > 0)
                parentNode?.OnPropertyChanged(nameof(TreeViewNode.HasChildNodes));
        }
    }
}
