/*
 * Builds and refreshes the on-screen views for tree nodes on behalf of the layout. CreateNodeItem
 * makes a TreeViewItem, links it to a new TreeViewItemInfo both ways, adds it to the tree's node
 * container and then calls UpdateNodeItem. UpdateNodeItem reuses the item's view holder when it
 * can, or asks the adapter for a new one. It then binds the row, sets its selection state and
 * animation type, and marks it as ensured. LayoutBase reaches this class through the tree view's
 * ItemGenerator property.
 */
using System;
using Android.Views;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;
using Syncfusion.Android.TreeView.Control.Helpers;
using Xamarin.Forms;

namespace Syncfusion.Android.TreeView
{
    internal class ItemGenerator
    {
        #region Fields
        private SfTreeView TreeView;
        #endregion

        #region Constructor
        public ItemGenerator(SfTreeView treeView)
        {
            this.TreeView = treeView;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Only drops the tree view reference; the items that were created are not released here.
        /// </summary>
        public void Dispose()
        {
            this.TreeView = null;
        }
        #endregion

        #region Internal methods 

        /// <summary>
        /// Creates the tree view item for tree view child item.
        /// </summary>
        /// <param name="rowindex">Row index value.</param>
        /// <param name="treeViewNode">node item</param>
        /// <returns>returns the node item info.</returns>
        internal TreeViewItemInfo CreateNodeItem(int rowindex,  TreeViewNode treeViewNode)
        {
            TreeViewItemInfo iteminfo = new TreeViewItemInfo();

            iteminfo.Element = this.OnCreateTreeViewItem(ItemType.Node);

            iteminfo.ItemType = ItemType.Node;
            iteminfo.TreeView = this.TreeView;
            iteminfo.Element.TreeViewItemInfo = iteminfo;
            this.TreeView.TreeNodeContainer.AddChild(iteminfo.Element);
            this.UpdateNodeItem(iteminfo, rowindex, treeViewNode);
            return iteminfo;
        }

        /// <summary>
        /// Overridable hook that decides which view is created for a row; the type argument is not
        /// used here.
        /// </summary>
        protected virtual TreeViewItem OnCreateTreeViewItem(ItemType type)
        {
            return new TreeViewItem(this.TreeView.Context);
        }

        /// <summary>
        /// Refreshes an item for the node at the given row. It reuses the existing view holder
        /// unless a reload is flagged, and it clears all reload flags afterwards.
        /// </summary>
        internal void UpdateNodeItem(TreeViewItemInfoBase itemInfo, int rowindex, TreeViewNode treeViewnode)
        {
            itemInfo.Node = treeViewnode;
            // Only one view type exists, so a holder made with another type would be replaced.
            int viewtype = 0;

            TreeViewHelper.ValidateExpanderView(TreeView,itemInfo);

            #region Refresh Expander And Content Template For Loaded-UnLoaded ViewHolder
            DataTemplate existingExpanderTemplate = null;
            DataTemplate existingContentTemplate = null;
            // The templates now in use are captured only when the holder will be kept, so the
            // adapter can compare them with the new ones during a partial refresh.
            if (itemInfo.ViewHolder != null && !itemInfo.NeedToReloadNodeView && !itemInfo.Node.ShowExpanderAnimation)
            {
                existingExpanderTemplate = TreeViewHelper.ValidateExpanderAndContentViewToRefresh(this.TreeView, itemInfo, true);
                existingContentTemplate = TreeViewHelper.ValidateExpanderAndContentViewToRefresh(this.TreeView, itemInfo, false);
            }
            #endregion
            if (itemInfo.NeedToReloadNodeView || itemInfo.ViewHolder == null || itemInfo.ViewType != viewtype)
            {
                itemInfo.ViewHolder = this.TreeView.Adapter.OnCreateViewHolder(itemInfo.Element, viewtype);                
                itemInfo.Element.AddChild(itemInfo.ViewHolder.ItemView);                
                itemInfo.ViewType = viewtype;
            }
            #region Refresh Expander And Content Template For Loaded-UnLoaded ViewHolder
            else if (itemInfo.NeedToReloadExpanderView || itemInfo.NeedToReloadContentView)
            {
                this.TreeView.Adapter.RefreshExpanderAndContentView(itemInfo, this.TreeView,existingExpanderTemplate,existingContentTemplate);
            }
            #endregion
            itemInfo.NeedToReloadNodeView = false;
            itemInfo.NeedToReloadContentView = false;
            itemInfo.NeedToReloadExpanderView = false;

            // A row counts as selected when SelectedItems holds either the node itself or its
            // bound content object.
            itemInfo.IsSelectedItem = this.TreeView.SelectedItems.Contains(treeViewnode) || this.TreeView.SelectedItems.Contains(treeViewnode.Content);
            if (TreeViewHelper.ContainsChildren(itemInfo.Element))
                this.TreeView.Adapter.OnBindViewHolder(itemInfo.ViewHolder, rowindex);

            // RowIndex is -1 unless a row is being expanded or changed. While it is set, children
            // of that row or of a parent already scrolling animate by Scroll, and later rows
            // otherwise animate as Insert. Example: with RowIndex 4, a child of row 4 gets Scroll,
            // and row 7 under an unaffected parent gets Insert.
            if (this.TreeView.LayoutManager.RowIndex > -1)
            {
                var pinfo = this.TreeView.LayoutManager.GetItemInfo(treeViewnode.ParentNode);
                if (pinfo != null)
                {
                    if (pinfo.AnimationType == AnimationType.Scroll || pinfo.ItemIndex == this.TreeView.LayoutManager.RowIndex)
                        itemInfo.AnimationType = AnimationType.Scroll;
                }

                if (rowindex > this.TreeView.LayoutManager.RowIndex && itemInfo.AnimationType != AnimationType.Scroll)
                    itemInfo.AnimationType = AnimationType.Insert;
            }            
            TreeViewHelper.SetItemVisibility(itemInfo.Element, true);
            itemInfo.ItemIndex = rowindex;
            itemInfo.IsDirty = false;
            itemInfo.IsEnsured = true;
        }
        #endregion
    }
}
