/*
 * Defines the abstract layout contract that the tree view uses to create, refresh, reset and
 * arrange its rows. Subclasses implement collection-change handling, item creation and
 * arrangement. The shared helpers read visible lines from the tree node container's row scroll
 * axis and pass item creation and updates to the tree view's ItemGenerator.
 */
using System.Collections.Specialized;
using System.Drawing;
using Android.Runtime;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;

namespace Syncfusion.Android.TreeView
{
    [Preserve(AllMembers = true)]
    internal abstract class LayoutBase
    {
        #region Properties

        internal SfTreeView TreeView { get; set; }

        /// <summary>
        /// Row currently being expanded or changed; -1 means none. ItemGenerator reads it to choose
        /// the row animation.
        /// </summary>
        internal int RowIndex { get; set; } = -1;

        internal int Count { get; set; } = 0;
        #endregion

        #region Methods

        /// <summary>
        /// Looks up the visible line for a line index in the container's row scroll axis.
        /// </summary>
        internal VisibleLineInfo GetVisibleLineInfo(int index)
        {
            return TreeView.TreeNodeContainer.ScrollRows.GetVisibleLineAtLineIndex(index);
        }

        internal VisibleLinesCollection GetVisibleLines()
        {
            return TreeView.TreeNodeContainer.ScrollRows.GetVisibleLines(false);
        }
        internal abstract void ProcessCollectionChanged(NotifyCollectionChangedAction action, int index, int count);

        internal abstract void EnsureItems(VisibleLinesCollection visibleLines);
        internal abstract void ArrangeItems(Size size);

        internal abstract void AddChildren();
        internal abstract void UpdateRowCount();

        internal abstract void RefreshTreeViewItems(int itemIndex = -1);

        internal abstract TreeViewItemInfoBase GetItemInfo(object itemData);
        internal abstract int GetItemIndex(int rowIndex,out int childcount);

        internal abstract void RefreshTreeViewItem(object itemData, TreeViewItemInfoBase itemInfo = null);

        internal abstract void ResetTreeViewItems();

        internal abstract void ResetTreeViewItems(ItemType type, bool needToReload = false);

        internal abstract void ResetExpanderViewItems();

        internal abstract void ResetContentViewItems();

        internal abstract void UnLoadTreeViewItems();

        internal abstract void UpdateSelectedItems();

        internal virtual void Dispose()
        {
            TreeView = null;
        }

        /// <summary>
        /// The item type is ignored; every row is created as a node item.
        /// </summary>
        internal TreeViewItemInfo CreateTreeViewItem(int itemIndex, ItemType itemType, TreeViewNode itemData)
        {
            return TreeView.ItemGenerator.CreateNodeItem(itemIndex,itemData);
        }

        internal void UpdateTreeViewItem(TreeViewItemInfoBase iteminfo, int itemIndex, ItemType itemType, TreeViewNode itemData)
        {
            TreeView.ItemGenerator.UpdateNodeItem(iteminfo, itemIndex, itemData);
        }

        #endregion
    }
}
