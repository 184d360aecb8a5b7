using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// The engine of a tree view over its root nodes: expanding, collapsing, check states and the
    /// display lines. It reaches the tree view only through ITreeCollectionView.
    /// </summary>
    internal class TreeCollectionView : IDisposable
    {
        private ObservableCollection<object> checkedItems;

        private bool isUpdatingCheckedItems;

        private bool isLoading;

        internal TreeCollectionView(TreeViewNodeCollection nodes, ITreeCollectionView treeView)
        {
            Nodes = nodes;
            TreeView = treeView;
        }

        internal ITreeCollectionView TreeView { get; }

        internal TreeViewNodeCollection Nodes { get; }

        internal TopLevelNode RootNode { get; set; }

        /// <summary>
        /// Takes the nodes over and expands them per AutoExpandMode, without telling the tree view.
        /// </summary>
        protected void Load()
        {
            isLoading = true;
            Nodes.RootView = this;
            foreach (var node in Nodes)
                node.Attach(null, this);
            if (TreeView.AutoExpandMode == AutoExpandMode.AllNodesExpanded)
                ExpandNodes(-1);
            else if (TreeView.AutoExpandMode == AutoExpandMode.RootNodesExpanded)
                ExpandNodes(0);
            isLoading = false;
        }

        /// <summary>
        /// Returns the number of lines that appeared.
        /// </summary>
        internal int ExpandNode(TreeViewNode node, int level)
        {
            if (node.IsExpanded || !node.HasChildNodes)
                return 0;
            node.IsExpanded = true;
            RootNode?.SetDirty();
            return node.GetYAmountCache() - 1;
        }

        /// <summary>
        /// Returns the number of lines that went.
        /// </summary>
        internal int CollapseNode(TreeViewNode node, int level)
        {
            if (!node.IsExpanded)
                return 0;
            int count = node.GetYAmountCache() - 1;
            node.IsExpanded = false;
            RootNode?.SetDirty();
            return count;
        }

        /// <summary>
        /// Expands the nodes of the given level and above (-1: all); returns the lines that appeared.
        /// </summary>
        internal int ExpandNodes(int level)
        {
            return AllNodes(Nodes).Where(node => level < 0 || node.Level <= level).Sum(node => ExpandNode(node, node.Level));
        }

        /// <summary>
        /// Collapses the nodes of the given level and below (-1: all); returns the lines that went.
        /// </summary>
        internal int CollapseNodes(int level)
        {
            int count = Nodes.Sum(node => node.GetYAmountCache());
            foreach (var node in AllNodes(Nodes).Where(node => node.Level >= level))
                CollapseNode(node, node.Level);
            return count - Nodes.Sum(node => node.GetYAmountCache());
        }

        /// <summary>
        /// Keeps the check states and the given collection of checked contents in step.
        /// </summary>
        internal void SetCheckedItems(ObservableCollection<object> items, bool isPropertyChanged)
        {
            if (checkedItems != null)
                checkedItems.CollectionChanged -= OnCheckedItemsChanged;
            checkedItems = items;
            if (items == null)
                return;
            items.CollectionChanged += OnCheckedItemsChanged;
            OnCheckedItemsChanged(items, null);
        }

        /// <summary>
        /// A user's check of the node: per CheckBoxMode, Recursive gives a checked or unchecked
        /// state to all children and makes each parent true, false or null (mixed) from its children.
        /// </summary>
        internal void CheckNode(TreeViewNode node)
        {
            var mode = TreeView.CheckBoxMode;
            if (mode == CheckBoxMode.None)
                return;
            UpdateCheckedItem(node);
            if (mode == CheckBoxMode.Recursive)
            {
                if (node.IsChecked != null)
                {
                    foreach (var child in AllNodes(node.ChildNodes))
                        SetChecked(child, node.IsChecked);
                }
                for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    var states = parent.ChildNodes.Select(child => child.IsChecked).Distinct().ToList();
                    SetChecked(parent, states.Count == 1 ? states[0] : null);
                }
            }
            TreeView.RaiseNodeCheckedEvent(node);
        }

        /// <summary>
        /// The display line of the child at index in nodes, the children of parent (null: the roots).
        /// </summary>
        internal int LineIndex(TreeViewNode parent, TreeViewNodeCollection nodes, int index)
        {
            int line = 0;
            if (parent != null)
            {
                var siblings = parent.ParentNode?.ChildNodes ?? Nodes;
                line = LineIndex(parent.ParentNode, siblings, siblings.IndexOf(parent)) + 1;
            }
            for (int i = 0; i < index; i++)
                line += nodes[i].GetYAmountCache();
            return line;
        }

        internal void OnNodesChanged(TreeViewNode parent, int count, NotifyCollectionChangedEventArgs e)
        {
            RootNode?.SetDirty();
            if (IsShown(parent))
                TreeView.Node_CollectionChanged(parent, count, e);
        }

        internal void OnNodePropertyChanged(TreeViewNode node, string propertyName)
        {
            if (!isLoading)
                TreeView.Node_PropertyChanged(node, PropertyChangeNotificationSource.Node, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void Dispose()
        {
            SetCheckedItems(null, false);
            if (Nodes.RootView != this)
                return;
            Nodes.RootView = null;
            foreach (var node in Nodes)
                node.Attach(null, null);
        }

        protected static IEnumerable<TreeViewNode> AllNodes(IEnumerable<TreeViewNode> nodes)
        {
            foreach (var node in nodes)
            {
                yield return node;
                foreach (var child in AllNodes(node.ChildNodes))
                    yield return child;
            }
        }

        /// <summary>
        /// Whether the children of parent are on display lines (null: the roots always are).
        /// </summary>
        private bool IsShown(TreeViewNode parent)
        {
            return parent == null || (parent.IsExpanded && IsShown(parent.ParentNode));
        }

        private void OnCheckedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (isUpdatingCheckedItems)
                return;
            foreach (var node in AllNodes(Nodes))
                node.SetChecked(checkedItems.Contains(node.Content));
        }

        private void SetChecked(TreeViewNode node, bool? value)
        {
            node.SetChecked(value);
            UpdateCheckedItem(node);
        }

        private void UpdateCheckedItem(TreeViewNode node)
        {
            if (checkedItems == null)
                return;
            isUpdatingCheckedItems = true;
            if (node.IsChecked != true)
                checkedItems.Remove(node.Content);
            else if (!checkedItems.Contains(node.Content))
                checkedItems.Add(node.Content);
            isUpdatingCheckedItems = false;
        }
    }
}
