using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Syncfusion.Android.TreeView.Control.Helpers;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Acts on the touches of the rows: raises the tap events, expands or collapses a node per ExpandActionTarget and
    /// selects per SelectionGesture and SelectionMode, keeping SelectedItems, SelectedItem and CurrentItem together.
    /// </summary>
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class SelectionController : IDisposable
    {
        /// <summary>Set while this controller changes the selection, so the change handlers only repaint the rows.</summary>
        private bool isInternalChange;

        public SelectionController(SfTreeView treeView)
        {
            TreeView = treeView;
        }

        protected SfTreeView TreeView { get; private set; }

        /// <summary>
        /// A tap on the expander (or anywhere on the node when ExpandActionTarget is Node) toggles the node; the
        /// SelectionGesture on the node, not on its expander, selects it. A handled tap event stops both.
        /// </summary>
        public virtual void HandleTouchInteraction(TouchGesture gesture, TreeViewItemInfoBase itemInfo, global::Android.Graphics.Point position, bool isExpanderTapped)
        {
            var node = itemInfo.Node;
            bool handled = gesture == TouchGesture.Tap ? TreeView.RaiseItemTapped(node, position)
                : gesture == TouchGesture.DoubleTap ? TreeView.RaiseItemDoubleTapped(node, position)
                : TreeView.RaiseItemHolding(node, position);
            if (handled)
                return;

            if (gesture == TouchGesture.Tap && node.HasChildNodes && (isExpanderTapped || TreeView.ExpandActionTarget == ExpandActionTarget.Node))
                ToggleNode(node);

            if (gesture == TreeView.SelectionGesture && !isExpanderTapped)
                SelectNode(node);
        }

        public virtual void ProcessSelectedItemsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                TreeView.LayoutManager.RefreshTreeViewItems();
                TreeViewHelper.InvalidateForceLayout(TreeView.TreeNodeContainer);
            }
            else
            {
                PaintRows(e.OldItems, false);
                PaintRows(e.NewItems, true);
            }

            // A selection changed from outside keeps SelectedItem among the selected items.
            if (!isInternalChange && (TreeView.SelectedItem == null || !TreeView.SelectedItems.Contains(TreeView.SelectedItem)))
                SetSelectedItem(TreeView.SelectedItems.FirstOrDefault());
        }

        /// <summary>SelectedItem set from outside: single modes select only it, multiple modes add it, null clears.</summary>
        public virtual void ProcessSelectedItemChanged(object oldValue, object newValue)
        {
            if (isInternalChange || TreeView.SelectionMode == SelectionMode.None)
                return;

            isInternalChange = true;
            var selectedItems = TreeView.SelectedItems;
            if (newValue == null || TreeView.SelectionMode == SelectionMode.Single || TreeView.SelectionMode == SelectionMode.SingleDeselect)
            {
                foreach (var item in selectedItems.Where(item => item != newValue).ToList())
                    selectedItems.Remove(item);
            }
            if (newValue != null && !selectedItems.Contains(newValue))
                selectedItems.Add(newValue);
            isInternalChange = false;
        }

        /// <summary>The current item is only kept: a touch screen shows no current row apart from the selection.</summary>
        public virtual void ProcessCurrentItemChanged(object oldValue, object newValue)
        {
        }

        /// <summary>Multiple and Extended select every row shown.</summary>
        internal void SelectAll(TopLevelNode rootNode)
        {
            if (TreeView.SelectionMode != SelectionMode.Multiple && TreeView.SelectionMode != SelectionMode.Extended)
                return;

            isInternalChange = true;
            for (int i = 0; i < rootNode.Count; i++)
            {
                var item = GetItem(rootNode[i]);
                if (!TreeView.SelectedItems.Contains(item))
                    TreeView.SelectedItems.Add(item);
            }
            isInternalChange = false;
            SetSelectedItem(TreeView.SelectedItem ?? TreeView.SelectedItems.FirstOrDefault());
        }

        public void Dispose()
        {
            TreeView = null;
        }

        /// <summary>Expanding and collapsing go ahead unless a NodeExpanding or NodeCollapsing handler cancels them.</summary>
        private void ToggleNode(TreeViewNode node)
        {
            if (node.IsExpanded)
            {
                if (TreeView.RaiseNodeCollapsingEvent(node))
                    return;
                TreeView.CollapseNode(node);
                TreeView.RaiseNodeCollapsedEvent(node);
            }
            else
            {
                if (TreeView.RaiseNodeExpandingEvent(node))
                    return;
                TreeView.ExpandNode(node);
                TreeView.RaiseNodeExpandedEvent(node);
            }
        }

        /// <summary>
        /// Single keeps one selected item; SingleDeselect also deselects it when tapped again; Multiple and Extended
        /// toggle the tapped item. The change is made unless a SelectionChanging handler cancels it.
        /// </summary>
        private void SelectNode(TreeViewNode node)
        {
            var mode = TreeView.SelectionMode;
            if (mode == SelectionMode.None)
                return;

            var item = GetItem(node);
            var selectedItems = TreeView.SelectedItems;
            bool isSelected = selectedItems.Contains(item);
            var addedItems = new List<object>();
            var removedItems = new List<object>();

            if (mode == SelectionMode.Single || mode == SelectionMode.SingleDeselect)
            {
                if (mode == SelectionMode.Single && isSelected && selectedItems.Count == 1)
                    return;
                removedItems.AddRange(mode == SelectionMode.Single ? selectedItems.Where(selected => selected != item) : selectedItems);
                if (!isSelected)
                    addedItems.Add(item);
            }
            else if (isSelected)
                removedItems.Add(item);
            else
                addedItems.Add(item);

            if (TreeView.RaiseSelectionChangingEvent(addedItems, removedItems))
                return;

            isInternalChange = true;
            foreach (var removed in removedItems)
                selectedItems.Remove(removed);
            foreach (var added in addedItems)
                selectedItems.Add(added);
            isInternalChange = false;

            SetSelectedItem(selectedItems.Contains(item) ? item : selectedItems.FirstOrDefault());
            TreeView.CurrentItem = item;
            TreeView.FormsTreeView.CurrentItem = item;
            TreeView.RaiseSelectionChangedEvent(addedItems, removedItems);
        }

        /// <summary>Sets SelectedItem on the native and the Forms tree view without treating it as a new selection.</summary>
        private void SetSelectedItem(object item)
        {
            isInternalChange = true;
            TreeView.SelectedItem = item;
            if (TreeView.FormsTreeView != null)
                TreeView.FormsTreeView.SelectedItem = item;
            isInternalChange = false;
        }

        private void PaintRows(IList items, bool isSelected)
        {
            if (items == null)
                return;
            foreach (var item in items)
            {
                var itemInfo = TreeView.LayoutManager.GetItemInfo(item);
                if (itemInfo != null)
                    itemInfo.IsSelectedItem = isSelected;
            }
        }

        /// <summary>The selected item of a node: its data object when the tree is bound to an ItemsSource, else the node.</summary>
        private object GetItem(TreeViewNode node)
        {
            return TreeView.ItemsSource != null ? node.Content : node;
        }
    }
}
