using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Drawing;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;
using Syncfusion.Android.TreeView.Control;
using Syncfusion.Android.TreeView.Control.Helpers;
using Syncfusion.GridCommon.ScrollAxis;
using global::Android.Animation;
using global::Android.Views;
using global::Android.Views.Animations;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Preserve keeps every member from being stripped by the linker, since some are reached only
    /// through base-class calls.
    /// </summary>
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal class LinearLayout : LayoutBase
    {
        #region Constructor

        public LinearLayout()
        {
            // Pool of row views reused across layout passes; it only grows in EnsureItems and is
            // emptied only by UnLoadTreeViewItems.
            items = new List<TreeViewItemInfo>();
        }

        #endregion

        #region Private Property

        private List<TreeViewItemInfo> items { get; set; }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Positions each pooled row at its visible line. Rows whose index is no longer on screen
        /// are hidden and marked dirty so the next ensure pass rebinds them.
        /// </summary>
        internal override void ArrangeItems(Size size)
        {
            var width = 0.0;
            var height = 0.0;
            var y = 0.0;
            var x = 0.0;
            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                if (TreeViewHelper.CheckItemVisibility(item.Element))
                    continue;
                var visibleLine = this.GetVisibleLineInfo(item.ItemIndex);
                if (visibleLine == null)
                {
                    TreeViewHelper.SetItemVisibility(item.Element, false);
                    item.IsDirty = true;
                    continue;
                }
                // The line origin is relative to the viewport, so the scroll offset is added back
                // only when a scroll owner exists.
                y = visibleLine.Origin;
                if (this.TreeView.TreeNodeContainer.ScrollOwner != null)
                     y += (int)this.TreeView.TreeNodeContainer.ScrollOffset;
               
                width = size.Width;
                height = visibleLine.Size;

                // need to layout item, if item is already in its position or need to layout the tree view item, we still need to do it
                // because we might be scrolling the tree view alone.

                TreeViewHelper.LayoutItem(item.Element, x, y, width, height);

                if (this.TreeView.IsAnimationEnabled && item.AnimationType != AnimationType.None)
                {
                    // The row at RowIndex is the one being expanded or collapsed, so it keeps its
                    // place and is not animated.
                    if (item.ItemIndex == RowIndex)
                        item.AnimationType = AnimationType.None;
                     if (item.AnimationType != AnimationType.None)
                        ApplyAnimationOnExpandCollapse(item);
                }
            }
            // Resetting RowIndex ends the expand/collapse pass, so later layouts run without
            // animation and without recycle limits.
            RowIndex = -1;
        }

        /// <summary>
        /// Apply animation on expand collapse.
        /// </summary>
        /// <param name="item">TreeViewItemInfo</param>
        private void ApplyAnimationOnExpandCollapse(TreeViewItemInfo item)
        {
            // Move slides the row up from Count row heights below its final place. For example, a
            // 40px row with Count 3 starts 120px lower and moves into place over 350 ms.
            if (item.AnimationType == AnimationType.Move)
            {
                var itemView = item.Element;
                var translateanimation = new TranslateAnimation(0, 0, item.Element.Height * (Count), 0);
                translateanimation.Duration = 350;
               itemView.StartAnimation(translateanimation);
 
            }
            else if (item.AnimationType == AnimationType.Fade)
            {
                var itemView = item.Element;
                // Fade waits 350 ms, the length of the move animation, so new rows appear after
                // the shifted rows have settled.
                var alphaAnimation = new AlphaAnimation(0, 1);
                alphaAnimation.StartOffset = 350;
                alphaAnimation.Duration = 150;
                itemView.StartAnimation(alphaAnimation);
            }

            // Cleared so the same animation is not replayed on the next layout pass.
            item.AnimationType = AnimationType.None;
        }

        /// <summary>
        /// Used to load the tree view items at required row indexes. If there is no item to load then we just remove the item and remove the same to the view
        /// If there is item to load then, then we check whether current item is dirty or in need to reload. If it's so then we call to create treeviewitem 
        /// used to update that tree view item with its member value
        /// </summary>
        /// <param name="visibleLines">Visible lines</param>
        internal override void EnsureItems(VisibleLinesCollection visibleLines)
        {
            // With no visible lines there is no first or last body index to read, so nothing is
            // ensured.
            if (visibleLines.Count <= 0)
                return;
            //Get the first and last item indexes to be visible on screen base on visible lines count.
            var firstRowIndex = visibleLines[visibleLines.FirstBodyVisibleIndex].LineIndex;
            var lastRowIndex = visibleLines[visibleLines.LastBodyVisibleIndex].LineIndex;

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                // Outside an expand/collapse pass (RowIndex is -1), any pending animation is
                // dropped. IsEnsured is cleared so that only rows matched below stay visible.
                if (RowIndex == -1)
                    item.AnimationType = AnimationType.None;
                item.IsEnsured = false;
            }

            //current calculated item origin.
            var rY = visibleLines.GetVisibleLineAtLineIndex(firstRowIndex).Origin;

            //current tree view displaying area.
            var renderedSize  = this.TreeView.TreeNodeContainer.ScrollRows.RenderSize + (this.items.Count == 0 ? this.TreeView.ItemHeight * this.TreeView.Density : 0.0);

            //spacing between the items.
            var itemSpace = 0.0;

            // Row height changes are batched here and applied together at ResumeUpdates. The two
            // calls must stay paired.
            this.TreeView.TreeNodeContainer.RowHeights.SuspendUpdates();

            //Draw items based on visiblelines linecollection.
            for (int index = firstRowIndex; rY < renderedSize && index <= this.TreeView.TreeNodeContainer.RowCount - 1; index++)
            {
                //create item with null.
                var rowType = ItemType.Node;
                TreeViewNode node = null;
                bool showExpanderAnimation = false;
                int childnodecount = 0;
                var hasNode = false;
                var level = 0;

                //used to get item index. Because of not lazily loading child nodes
                //in the treeview. All nodes will be loaded and count can get as expected.
                //because of this we have to return same as [rowIndex]. since we count only
                //rootnode count itself.
                int itemIndex = this.GetItemIndex(index, out childnodecount);

                TopLevelNode tlvNodes = this.TreeView.View.RootNode;
                this.TreeView.View.RootNode.ResetCache = true;
                    if (tlvNodes.Count > itemIndex)
                    {
                     node = tlvNodes[itemIndex];
                    hasNode = tlvNodes[itemIndex].HasChildNodes;
                    level = tlvNodes[itemIndex].Level;
                     showExpanderAnimation = tlvNodes[itemIndex].ShowExpanderAnimation;
                }
                else
                {
                    // RowCount is taken from RootNode.Count, so a row index past the node count
                    // means the two are out of step.
                    throw new InvalidOperationException("Something happened wrongly, look into the code");
                }

                TreeViewItemInfo item = null;
                //Search the tree view item to update from the ensured item collection.
                for (int i = 0; i < items.Count; i++)
                {
                    TreeViewItemInfo itemInfo = items[i];
                    // A row is reused as-is only if its node, expander state and loading indicator
                    // state all still match. Otherwise it would show the wrong expander view.
                    if (itemInfo.Node == node && itemInfo.ItemType == rowType &&
                        itemInfo.Node.HasChildNodes == hasNode && itemInfo.Node.ShowExpanderAnimation == showExpanderAnimation)
                    {
                        // The same node at a different row has shifted, so the row must be rebuilt
                        // at the new position.
                        if (itemInfo.ItemIndex != index)
                            itemInfo.IsDirty = true;
                        item = itemInfo; break;
                    }
                    else
                        continue;
                }

                if (item != null && !item.IsDirty)
                {
                    rY += this.TreeView.TreeNodeContainer.RowHeights[index];
                    if (item.NeedToReloadNodeView)
                        throw new InvalidOperationException("Set IsDirty as true when setting NeedToReload as true");
                    item.IsEnsured = true;
                }

                else
                {
                    if (item == null)
                    {
                        // When no row matches the node, an off-screen row of the same shape is
                        // taken over before a new one is created.
                        item = RecycleTreeViewItem(index, lastRowIndex, rowType, hasNode, level);
                    }

                    if (item != null)
                    {
                        UpdateTreeViewItem(item, index, rowType, node);
                    }
                    else
                    {
                        //If item is null, we have to create new item
                        item = CreateTreeViewItem(index, rowType, node);

                        items.Add(item);
                    }

                    // SetRowHeight returns the height it applied, and this advances rY to the next
                    // row's origin.
                    rY += SetRowHeight(item, itemSpace);

                    // UpdateTreeViewItem and CreateTreeViewItem must leave the row ensured and
                    // bound to a node.
                    if (!item.IsEnsured || (item.ItemType == ItemType.Node && item.Node == null))
                        throw new InvalidOperationException("Something went wrong, contact syncfusion support with stack trace");
                }
            }

            this.TreeView.TreeNodeContainer.RowHeights.ResumeUpdates();

            //Update scroll rows to show proper scrollBar dimension.
            this.TreeView.TreeNodeContainer.UpdateScrollBar();

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                // Rows that were not matched this pass are hidden and given index -1, which makes
                // them free for recycling.
                if(!item.IsEnsured){
                    TreeViewHelper.SetItemVisibility(item.Element, false);
                    item.ItemIndex = -1;
                }

            }
        }

        /// <summary>
        /// THis method is called inside the OnDraw method of the tree view container,
        /// we need to add the views inside the tree view container
        /// </summary>
        internal override void AddChildren()
        {


            if (items == null)
                return;
            
            for (int i = 0; i < items.Count; i++)
            {
                TreeViewItemInfo item = items[i];
            	// Only rows ensured in the last pass are attached; hidden pooled rows stay out of
            	// the container.
            	if(!item.IsEnsured){
            		continue;
            	}
                //need to use add child when we we change widow which has cnontrol again. or when we use laodable In tab view.
                this.TreeView.TreeNodeContainer.AddChild(item.Element);
            }

        }

        internal override void UpdateRowCount()
        {
            this.TreeView.TreeNodeContainer.RowCount = this.TreeView.View.RootNode.Count;
        }

        internal override TreeViewItemInfoBase GetItemInfo(object itemdata)
        {
            if (itemdata == null)
                return null;

            for (int i = 0; i < items.Count; i++)
            {
                TreeViewItemInfo itemInfo = items[i];
                // The node lookup depends only on itemdata, not on the loop variable. Rows with a
                // negative index are skipped because they are hidden.
                TreeViewNode treeViewNode = this.TreeView.View.RootNode.GetNode(itemdata);
                if (itemInfo.ItemIndex < 0 || itemInfo.Node != treeViewNode)
                    continue;
                return itemInfo;
            }
            return null;
        }

        internal override int GetItemIndex(int rowIndex, out int childcount)
        {
            // Each row stands for exactly one node, so the child count is always 1.
            childcount = 1;
            return rowIndex;

        }

        internal override void RefreshTreeViewItem(object itemData, TreeViewItemInfoBase itemInfo = null)
        {
            if (itemInfo == null)
            {
                var node = itemData as TreeViewNode;
                if (node == null)
                    node = this.TreeView.View.RootNode.GetNode(itemData);
                itemInfo = this.GetItemInfo(node);
            }
            // Marking the row dirty defers the rebuild to the next EnsureItems pass.
            if (itemInfo != null)
                itemInfo.IsDirty = true;
        }

        internal override void RefreshTreeViewItems(int itemIndex = -1)
        {
            if (this.TreeView == null || this.items == null)
                return;

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                // An itemIndex of -1 marks every pooled row; any other value marks only the row
                // currently at that index.
                if (itemIndex == -1 || item.ItemIndex == itemIndex)
                    item.IsDirty = true;
            }
        }

        internal override void ResetTreeViewItems()
        {
            if (this.items == null)
                return;

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                // An index of -1 makes every row unmatched, so the next pass can rebind or recycle
                // all of them.
                item.ItemIndex = -1;
                item.IsDirty = true;
            }
        }

        internal override void ResetTreeViewItems(ItemType type, bool needToReload = false)
        {
            if (this.items == null)
                return;

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                if (item.ItemType == type)
                {
                    item.IsDirty = true;
                    item.NeedToReloadNodeView = needToReload;
                }
            }
        }

        internal override void ResetExpanderViewItems()
        {
            if (this.items == null)
                return;

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                item.IsDirty = true;
                item.NeedToReloadExpanderView = true;
            }
        }

        internal override void ResetContentViewItems()
        {
            if (this.items == null)
                return;

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                item.IsDirty = true;
                item.NeedToReloadContentView = true;
            }
        }

        /// <summary>
        /// Removes the loaded tree view items.
        /// ie Removes created views and clear the collection.
        /// </summary>
        internal override void UnLoadTreeViewItems()
        {
            if (this.items == null)
                return;

            for (int i = 0; i < items.Count; i++)
               items[i].Dispose();
        
            items.Clear();
        }

        internal override void UpdateSelectedItems()
        {
            if (this.items == null)
                return;

            for (int i = 0; i < items.Count; i++)
            {
                 TreeViewItemInfo item = items[i];
                if (item.IsSelectedItem)
                    item.InvalidateSelectedItemView();
            }
        }

        /// <summary>
        /// Disposes all the resources held in this class
        /// </summary>
        internal override void Dispose()
        {
            UnLoadTreeViewItems();
            // items is set to null after unloading, so the methods that check for null become
            // no-ops after Dispose.
            items = null;
            base.Dispose();
        }

        #endregion

        private TreeViewItemInfo RecycleTreeViewItem(int startRowIndex, int endRowIndex, ItemType rowType, bool haschildnodes, int nodelevel)
        {
            if (this.items == null)
                return null;

            for (int i = 0; i < items.Count; i++)
            {
                TreeViewItemInfo item = items[i];
                if (item.IsEnsured)
                    continue;

                // Rows whose old index still falls inside the visible range are left alone, since
                // their node may still be placed there in this pass.
                if (item.ItemIndex >= startRowIndex && item.ItemIndex <= endRowIndex)
                    continue;

                // During expand/collapse, recycling stops at the first unensured row that is
                // unplaced or at or below the toggled row. Those rows are left for animation, so a
                // new row is created instead.
                if (RowIndex != -1)
                    if (item.ItemIndex == -1 || RowIndex <= item.ItemIndex) return null;


                // Recycled rows must have the same expander state and level, so that indentation
                // and expander view can be reused without rebuilding.
                if (item.ItemType == rowType && item.Node.HasChildNodes == haschildnodes && item.Node.Level == nodelevel)
                    return item;
            }
            return null;
        }

        private double SetRowHeight(TreeViewItemInfo itemInfo, double itemSpacing)
        {
            int index = itemInfo.ItemIndex;
            double newSize = 0;

            if (itemInfo.ItemType == ItemType.Node)
            {
                // ItemHeight is in device-independent units, so it is scaled by Density;
                // itemSpacing is not added.
                double size = this.TreeView.ItemHeight * this.TreeView.Density;
                SetRowHeight(itemInfo, index, ref size, itemSpacing);
                newSize = size;
            }

            return newSize;
        }

        private void SetRowHeight(TreeViewItemInfo itemInfo, int index, ref double size, double itemSpacing)
        {
            //Get line size
            var lines = this.TreeView.TreeNodeContainer.RowHeights;

            var oldsize = lines[index];
            //If new size differs from old size, we will update them.
            if (oldsize != size)
                lines.SetRange(index, index, size);
        }

        internal override void ProcessCollectionChanged(NotifyCollectionChangedAction action, int index, int count)
        {
            if (action == NotifyCollectionChangedAction.Add)
            {
                for (int i = 0; i < items.Count; i++)
                {
                     TreeViewItemInfo item = items[i];
                    // Rows at or after the insert point shift down by count. For example,
                    // inserting 2 at index 5 moves row 7 to 9.
                    if (item.ItemIndex < index)
                        continue;
                    item.ItemIndex += count;
                }
            }
            else if (action == NotifyCollectionChangedAction.Remove)
            {
                for (int i = 0; i < items.Count; i++)
                {
                     TreeViewItemInfo item = items[i];
                    if (item.ItemIndex < index)
                        continue;
                    else if (item.ItemIndex >= index && item.ItemIndex < (index + count))
                        item.ItemIndex = -1;
                    else
                        item.ItemIndex -= count;
                }
            }
        }
    }
}
