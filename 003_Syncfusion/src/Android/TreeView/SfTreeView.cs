using Syncfusion.XForms.TreeView;
using System;
using Syncfusion.TreeView.Engine;
using Android.Views;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections;
using System.Windows.Input;
using Android.Graphics;
using Android.Content.Res;
using Android.Widget;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Java.Lang;
using Android.InputMethodServices;
using Android.Animation;
using Syncfusion.GridCommon.ScrollAxis;
using Android.Runtime;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Represents the Syncfusion Android SfTreeView control which display node-child information in tree format which contains nodes expanded to any level.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class SfTreeView : FrameLayout, IDisposable, ITreeCollectionView
    {
        #region fields

        private bool IsInDisposing;

        internal bool IsViewLoaded;

        internal bool IsLoadedEventFired;

        private bool IsInternalPropertyChanged;

        private TreeViewAdapter adapter;

        private SelectionController selectionController;

        private AutoExpandMode autoExpandMode;

        private ExpanderPosition expanderPosition;

        private TreeViewNodeCollection nodes;

        private object itemSource;

        private string childPropertyName;

        private HierarchyPropertyDescriptors hierarchyPropertyDescriptors;

        private bool fullRowSelect;

        private SelectionMode selectionMode;

        private ObservableCollection<object> selectedItems;

        private object currentItem;

        private object selectedItem;

        private bool enableAnimation;

        private ExpandActionTarget expandActionTarget;

        /// <summary>
        /// This is the field for NotificationSubscriptionMode property.
        /// </summary>
        private NotificationSubscriptionMode notificationSubscriptionMode = NotificationSubscriptionMode.CollectionChange;

        /// <summary>
        /// This is the field for ItemHeight property.
        /// </summary>
        private double itemHeight = 40;

        /// <summary>
        /// This is the field for indentation property.
        /// </summary>
        private double indentation = 30;

        /// <summary>
        /// This is the field for expanderWidth property.
        /// </summary>
        private double expanderWidth = 30;

        /// <summary>
        /// This is the property for SelectionBackgroundColor property.
        /// </summary>
        private global::Android.Graphics.Color selectionBackgroundColor = global::Android.Graphics.Color.ParseColor("#F4F4F4");

        /// <summary>
        /// This is the field for SelectionForegroundColor property.
        /// </summary>
        private global::Android.Graphics.Color selectionForegroundColor = global::Android.Graphics.Color.ParseColor("#007CEE");

        /// <summary>
        /// This is the field forIsScrollBarVisible property.
        /// </summary>
        private bool isScrollBarVisible = true;

        /// <summary>
        /// This is the field for ContentForegroundColor property.
        /// </summary>
        private global::Android.Graphics.Color contentForegroundColor = global::Android.Graphics.Color.ParseColor("#414141");

        /// <summary>
        /// This is the field for ExpanderColor property.
        /// </summary>
        private global::Android.Graphics.Color expanderColor = global::Android.Graphics.Color.ParseColor("#767676");

        #endregion

        #region internal Properties

        /// <summary>
        /// Defaults to 1 and is replaced in the constructor by the system display density. It
        /// scales ItemHeight to pixels.
        /// </summary>
        internal float Density { get; set; } = 1f;

        #endregion

        #region Constructor

        public SfTreeView(global::Android.Content.Context context) : base(context)
        {
            Density = Resources.System.DisplayMetrics.Density;
            InitializeTreeView();
        }

        #endregion

        #region public Properties

        /// <summary>
        /// Gets or sets a value that defines whether the node which has ChildNodes will be expanded or collapsed while tapping the node.
        /// </summary>
        /// <value>The areas where nodes expand or collapse, which include, </value>
        public AutoExpandMode AutoExpandMode
        {
            get
            {
                return autoExpandMode;
            }

            set
            {
                if (autoExpandMode != value)
                {
                    autoExpandMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that represents the mode, TreeView responds to the notifications provided by the CollectionChanged and PropertyChanged events.
        /// </summary>
        public NotificationSubscriptionMode NotificationSubscriptionMode
        {
            get
            {
                return notificationSubscriptionMode;
            }

            set
            {
                if (notificationSubscriptionMode != value)
                {
                    notificationSubscriptionMode = value;
                }
            }
        }

        /// <summary>
        /// Gets and Sets a value that defines whether expander button either leading or trailing position to the content of TreeView item.
        /// </summary>
        /// <value>The values that define position for the expander which include, </value>
        public ExpanderPosition ExpanderPosition
        {
            get { return expanderPosition; }
            set
            {
                if (expanderPosition != value)
                {
                    var oldValue = expanderPosition;
                    expanderPosition = value;
                    OnExpanderPositionChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets and sets the indentation amount between the two consecutive hierarchical levels.
        /// </summary>
        /// <value>
        /// A double value that determines the indentation amount between the two consecutive hierarchical levels. The default value is 30.
        /// </value>
        public double Indentation
        {
            get { return indentation; }
            set
            {
                if (indentation != value)
                {
                    double oldValue = indentation;
                    indentation = value;
                    OnIndentationChanged(oldValue, value);
                }
            }
        }
        /// <summary>
        /// Gets and sets the width of the expander button.
        /// </summary>
        /// <value> A double value that determines the width of expander button. The default value is 30.</value>
        public double ExpanderWidth
        {
            get { return expanderWidth; }
            set
            {
                if (expanderWidth != value)
                {
                    double oldValue = expanderWidth;
                    expanderWidth = value;
                    OnExpanderWidthChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a collection of TreeViewNode that populates the root level child nodes of the TreeView.
        /// </summary>
        /// <value>The collection of root level nodes.</value>
        public TreeViewNodeCollection Nodes
        {
            get
            {
                return nodes;
            }

            set
            {
                if (nodes != value)
                {
                    var oldValue = nodes;
                    nodes = value;
                    OnNodesChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the property name which represents the child collection for the TreeViewItems.The default value is Empty.
        /// </summary>
        /// <value>
        /// The string type value specify the property name which represents the child collection for the items in the SfTreeView.The default value is Empty.
        /// </value>
        public string ChildPropertyName
        {
            get
            {
                return childPropertyName;
            }

            set
            {
                if (childPropertyName != value)
                {
                    var oldValue = childPropertyName;
                    childPropertyName = value;
                    OnChildPropertyChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the HierarchyPropertyDescriptors that describes how SfTreeView populates child nodes of each node.
        /// </summary>
        /// <value>A HierarchyPropertyDescriptor object representing the property descriptors of TreeViewItem.</value>
        public HierarchyPropertyDescriptors HierarchyPropertyDescriptors
        {
            get
            {
                return hierarchyPropertyDescriptors;
            }

            set
            {
                if (hierarchyPropertyDescriptors != value)
                {
                    var oldValue = hierarchyPropertyDescriptors;
                    hierarchyPropertyDescriptors = value;
                    OnHierarchyPropertyDescriptorsChanged(oldValue, value);
                }

            }
        }

        /// <summary>
        /// Gets or sets the enumerable collection that contains the items that are populated in the root level of the TreeView.
        /// </summary>
        /// <value>The source of the ItemsSource, </value>
        public object ItemsSource
        {
            get
            {
                return itemSource;
            }

            set
            {
                if (itemSource != value)
                {
                    var oldValue = itemSource;
                    itemSource = value;
                    OnItemsSourceChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a TreeViewAdapter to populate the expander view, content view and nodes of SfTreeView in TreeView.
        /// </summary>
        /// <value>A TreeViewAdapter object that populates the expander view, content view and nodes in SfTreeView.</value>
        public TreeViewAdapter Adapter
        {
            get
            {
                return adapter;
            }

            set
            {
                if (adapter != value)
                {
                    var oldValue = adapter;
                    adapter = value;
                    OnTreeViewAdapterChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets and sets the height for the node in the TreeView.
        /// </summary>
        /// <value>
        /// A double value that determines the height of the node in the TreeView. The default value is 40.
        /// </value>
        public double ItemHeight
        {
            get
            {
                return itemHeight;
            }

            set
            {
                if (itemHeight != value)
                {
                    double oldValue = itemHeight;
                    itemHeight = value;
                    OnItemHeightChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets and sets a bool value that highlights the entire row for selected item when set to true.
        /// </summary>
        /// <value>
        ///  A bool value that highlights the entire row for selected item when set to true.The default value is false.
        /// </value>
        public bool FullRowSelect
        {
            get
            {
                return fullRowSelect;
            }
            set
            {
                if (fullRowSelect != value)
                {
                    bool oldValue = fullRowSelect;
                    fullRowSelect = value;
                    OnFullRowSelectChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that represents the type of selection to be apply on node.
        /// </summary>
        /// <value>
        /// A <see cref="SelectionMode"/> values that represents the type of selection to be apply on node.
        /// The default value is <see cref="SelectionMode.Single"/>.
        /// </value>

        public SelectionMode SelectionMode
        {
            get
            {
                return selectionMode;
            }

            set
            {
                if (selectionMode != value)
                {
                    var oldValue = selectionMode;
                    selectionMode = value;
                    OnSelectionModeChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets an observable collection that contain the data objects of selected items.
        /// </summary>
        /// <value>The observable collection which contains the selected items.</value>
        public ObservableCollection<object> SelectedItems
        {
            get
            {
                return selectedItems;
            }

            set
            {
                if (selectedItems != value)
                {
                    var oldValue = selectedItems;
                    selectedItems = value;
                    OnSelectedItemsChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the object which holds the data item on which the current cell is displayed.
        /// </summary>
        /// <value>The object, holds the data item on which the current cell will be displayed.</value>
        public object CurrentItem
        {
            get
            {
                return currentItem;
            }

            set
            {
                if (currentItem != value)
                {
                    var oldValue = currentItem;
                    currentItem = value;
                    OnCurrentItemChanged(oldValue, value);
                }

            }
        }

        /// <summary>
        /// Gets or sets the selected item of the SfTreeView.
        /// </summary>
        /// <value>The selected item of the SfTreeView, includes, </value>
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }

            set
            {
                if (selectedItem != value)
                {
                    var oldValue = selectedItem;
                    selectedItem = value;
                    OnSelectedItemChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color for the selected node.
        /// </summary>
        /// <value>
        /// The <see cref="global::Android.Graphics.Color"/> that represents the background color which is applied for selected node.
        /// The default value is Color.ParseColor("#F4F4F4")
        /// </value>
        public global::Android.Graphics.Color SelectionBackgroundColor
        {
            get
            {
                return selectionBackgroundColor;
            }

            set
            {
                if (selectionBackgroundColor != value)
                {
                    var oldValue = selectionBackgroundColor;
                    selectionBackgroundColor = value;
                    OnSelectionBackgroundColorChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreground color for the selected node.
        /// </summary>
        /// <value>
        /// The <see cref="global::Android.Graphics.Color"/> that represents the foreground color which is applied for selected node.
        /// The default value is Color.ParseColor("#007CEE")
        /// </value>
        public global::Android.Graphics.Color SelectionForegroundColor
        {
            get
            {
                return selectionForegroundColor;
            }

            set
            {
                if (selectionForegroundColor != value)
                {
                    var oldValue = selectionForegroundColor;
                    selectionForegroundColor = value;
                    OnSelectionForegroundColorChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreground color for the content view.
        /// </summary>
        /// <value>The <see cref="global::Android.Graphics.Color"/> for the ContentForegroundColor property.The default value is Color.ParseColor("#414141")</value>
        internal global::Android.Graphics.Color ContentForegroundColor
        {
            get
            {
                return contentForegroundColor;
            }

            set
            {
                if (contentForegroundColor != value)
                {
                    var oldValue = contentForegroundColor;
                    contentForegroundColor = value;
                    OnContentForegroundColorChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the expander color.
        /// </summary>
        /// <value>The <see cref="global::Android.Graphics.Color"/> for the ExpanderColor property.The default value is Color.ParseColor("#767676")</value>
        internal global::Android.Graphics.Color ExpanderColor
        {
            get
            {
                return expanderColor;
            }

            set
            {
                if (expanderColor != value)
                {
                    var oldValue = expanderColor;
                    expanderColor = value;
                    OnExpanderColorChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Gets and sets a bool value that defines whether the scrollbar indicator visibility.
        /// </summary>
        /// <value>
        /// A <see cref="bool"/> value that determines the visibility of scrollbar indicator. The default value is True.
        /// </value>
        public bool IsScrollBarVisible
        {
            get { return isScrollBarVisible; }
            set { isScrollBarVisible = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the node should use item height animation.
        /// </summary>
        /// <value>
        /// A <see cref="bool"/> value that determines whether the node should use item animation. The default value is false.
        /// </value>
        public bool IsAnimationEnabled
        {
            get { return enableAnimation; }
            set { enableAnimation = value; }
        }

        /// <summary>
        /// Gets or sets the ExpandActionTarget that defines the target to trigger the Tree node expanding/collapsing action.
        /// </summary>
        /// <value>
        /// The target to trigger the Tree node expanding/collapsing action.
        /// </value>
        public ExpandActionTarget ExpandActionTarget
        {
            get
            {
                return expandActionTarget;
            }
            set
            {
                expandActionTarget = value;
            }
        }

        /// <summary>
        /// Gets or sets the SelectionController to extend the customization of selection behavior in SfTreeViewControl
        /// </summary>
        public SelectionController SelectionController
        {
            get { return selectionController; }
            set { selectionController = value; }
        }

        /// <summary>
        /// Gets the TouchGesture for Selection
        /// </summary>
        internal TouchGesture SelectionGesture { get; set; }

        #endregion

        #region Explicit Properties

        ICommand ITreeCollectionView.LoadOnDemandCommand
        {
            // The setter ignores the value; the command is always read from the wrapper control
            // and is null when there is none.
            get { return FormsTreeView?.LoadOnDemandCommand; }
            set { }
        }

        /// <summary>
		/// Gets or sets checkbox mode.
		/// </summary>
        CheckBoxMode ITreeCollectionView.CheckBoxMode
        {
            get
            {
                // The setter ignores the value. Without a wrapper control, check boxes are
                // reported as None.
                return FormsTreeView?.CheckBoxMode ?? CheckBoxMode.None;
            }
            set
            {
            }
        }

        #endregion

        #region internal Properties

        internal Syncfusion.XForms.TreeView.SfTreeView FormsTreeView { get; set; }

        internal LayoutBase LayoutManager { get; set; }

        internal TreeCollectionView View { get; set; }

        internal ItemGenerator ItemGenerator { get; set; }

        internal ExtendedScrollView ExtendedScrollView { get; set; }

        internal TreeNodeContainer TreeNodeContainer { get; set; }

        #endregion
        #region methods

        #region public

        /// <summary>
        /// Expands the hierarchy of child nodes of the specified node.
        /// </summary>
        /// <param name="treeViewNode">A TreeViewNode type value that determines the node to Expand.</param>
        public void ExpandNode(TreeViewNode treeViewNode)
        {
            if (treeViewNode == null)
                return;

            IsInternalPropertyChanged = true;
            // The flag marks the IsExpanded change raised by View.ExpandNode as internal.
            // Node_PropertyChanged then skips it and does not call ExpandNode again for the same
            // node. It must be reset straight after the call.
            int expandCount = View.ExpandNode(treeViewNode, treeViewNode.Level);
            IsInternalPropertyChanged = false;
            // The root's cached line data is marked stale before RefreshTreeView. Otherwise
            // UpdateRowCount would read the row count from before the expansion.
            View.RootNode.SetDirty();
            // With animation on, the layout manager is given the node's row and the number of rows
            // that appeared. This is recorded before the refresh that lays them out.
            if (IsAnimationEnabled)
                UpdateItemInfoProperties(treeViewNode, expandCount);

            RefreshTreeView(false);
        }

        /// <summary>
        /// Collapses the hierarchy of child nodes of the specified node.
        /// </summary>
        /// <param name="treeViewNode">A TreeViewNode type value that determines the node to Collapse.</param>
        public void CollapseNode(TreeViewNode treeViewNode)
        {
            if (treeViewNode == null)
                return;

            // Same guard as in ExpandNode, so the IsExpanded change raised by the collapse is not
            // routed back into CollapseNode.
            IsInternalPropertyChanged = true;
            int collapsedCount = View.CollapseNode(treeViewNode, treeViewNode.Level);
            IsInternalPropertyChanged = false;
            View.RootNode.SetDirty();

            if (IsAnimationEnabled)
                UpdateItemInfoProperties(treeViewNode, collapsedCount);

            RefreshTreeView(false);
        }

        /// <summary>
        /// Collapses the nodes by level.
        /// </summary>
        /// <param name="level">Int value to collapse tree nodes </param>
        public void CollapseNodes(int level = -1)
        {
            // Level -1 is the default passed by CollapseAll. The flag keeps every IsExpanded
            // change raised per node from being handled again one node at a time.
            IsInternalPropertyChanged = true;
            View.CollapseNodes(level);
            IsInternalPropertyChanged = false;
            View.RootNode.SetDirty();
            RefreshTreeView(false);
        }

        /// <summary>
        /// Expands the nodes by level.
        /// </summary>
        /// <param name="level">Int value to Expands tree nodes </param>
        public void ExpandNodes(int level = -1)
        {
            // Level -1 is the default passed by ExpandAll. Per-node IsExpanded notifications are
            // suppressed for the same reason as in CollapseNodes.
            IsInternalPropertyChanged = true;
            View.ExpandNodes(level);
            IsInternalPropertyChanged = false;
            View.RootNode.SetDirty();
            RefreshTreeView(false);
        }

        /// <summary>
        /// Expands all Nodes in TreeView
        /// </summary>
        public void ExpandAll()
        {
            ExpandNodes();
        }

        /// <summary>
        /// Collapses all Nodes in TreeView
        /// </summary>
        public void CollapseAll()
        {
            CollapseNodes();
        }

        /// <summary>
        /// Selects the Nodes in TreeView
        /// </summary>
        public void SelectAll()
        {
            // Selection does nothing when there is no view, no rows or no controller.
            if ((View == null) || (View.RootNode == null) || (View.RootNode.Count <= 0) || (SelectionController == null)) { return; }

            SelectionController.SelectAll(this.View.RootNode);
        }

        /// <summary>
        ///  Scrolls to the specified node.
        /// </summary>
        /// <param name="item">TreeViewNode type value that determines the node to bring into view.</param>
        /// <param name="disableAnimation">
        /// Bool type value that indicates whether to enable animation when scroll to item
        /// </param>
        public void BringIntoView(TreeViewNode item, bool disableAnimation = false)
        {
            if (View == null || View.RootNode == null || item == null)
                return;

            // IndexOf returns the display line index of the node in the flattened tree. That line
            // index is what the container measures distances by.
            int itemIndex = View.RootNode.IndexOf(item);
            this.BringIntoView(itemIndex, disableAnimation);
        }

        /// <summary>
        /// Scrolls to the specified dataobject.
        /// </summary>
        /// <param name="dataObject">Data object to bring into view.</param>
        /// <param name="disableAnimation">
        /// Bool type value that indicates whether to enable animation when scrolling to item
        /// </param>
        public void BringIntoView(object dataObject, bool disableAnimation = false)
        {
            if (View == null || View.RootNode == null || dataObject == null)
                return;

            int itemIndex = View.RootNode.IndexOf(dataObject);
            this.BringIntoView(itemIndex, disableAnimation);
        }

        /// <summary>
        /// Refreshes the view for node by notifying the TreeCollection
        /// </summary>
        public void RefreshView()
        {
            RefreshTreeView(true);
        }

        /// <summary>
        /// Reset the treeview items and refresh all treeview item info by clearing ItemInfo List
        /// </summary>
        /// <param name="data">Optional parameter. Reset specific treeviewitem</param>
        public void ResetTreeViewItems(object data = null)
        {
            // Nothing is reset before the control is loaded or once disposal has begun.
            if (!IsViewLoaded || IsInDisposing)
                return;

            if (data != null)
            {
                var itemInfo = LayoutManager.GetItemInfo(data);

                if (itemInfo != null)
                {
                    // An ItemIndex of -1 together with IsDirty marks only this row for re-binding
                    // on the next layout.
                    itemInfo.ItemIndex = -1;
                    itemInfo.IsDirty = true;
                }
            }
            else
            {
                this.LayoutManager.ResetTreeViewItems(ItemType.Node, false);
            }

            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        #endregion

        #region internal

        /// <summary>
        /// This method refreshes the entire treeview items
        /// </summary>
        internal void RefreshTreeView(bool canResetRowHeight)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            // The row count is updated before row heights and items are reset, so both use the
            // current number of lines.
            LayoutManager.UpdateRowCount();

            // Passing true discards custom row heights as well. Expand and collapse pass false,
            // which keeps them.
            if (canResetRowHeight)
                this.TreeNodeContainer.ResetRowHeights();

            LayoutManager.ResetTreeViewItems();
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        internal void CreateTreeCollectionView(object itemsSource)
        {
            if (itemsSource == null)
            {
                // Assigning Nodes runs OnNodesChanged. Because ItemsSource is null at that point,
                // this builds an unbound view over the new empty collection.
                Nodes = new TreeViewNodeCollection(null);
                return;
            }

            View = new TreeNestedCollectionView(GetSourceList(itemsSource), this);
            // With no wrapper control the checked items passed on are null.
            View.SetCheckedItems((ObservableCollection<object>)FormsTreeView?.CheckedItems, false);
            // The root node is built over the current Nodes before Nodes is replaced by the view's
            // own collection. RootNodes is then pointed at that new collection, so the root and
            // the Nodes property end up sharing it.
            View.RootNode = new TopLevelNode(this.Nodes);
            View.RootNode.ResetCache = true;
            // With ItemsSource set, this assignment makes OnNodesChanged forward the new
            // collection to the wrapper instead of building an unbound view.
            Nodes = View.Nodes;
            View.RootNode.RootNodes = View.Nodes;
            View.RootNode.SetDirty();

            if (this.TreeNodeContainer != null)
                TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);

        }

        internal void CreateTreeUnboundCollectionView()
        {
            // The view is built directly over the user-supplied Nodes. The root cache is reset so
            // line counts are recalculated from them.
            View = new TreeUnboundCollectionView(Nodes, this);
            View.RootNode = new TopLevelNode(this.Nodes);
            View.RootNode.SetDirty();
            View.RootNode.RootNodes = View.Nodes;
            View.RootNode.ResetCache = true;

            // LayoutManager is null only before construction finishes, so the check covers the
            // first Nodes assignment in InitializeTreeView.
            if (LayoutManager != null)
                LayoutManager.ResetTreeViewItems(ItemType.Node, true);

            if (this.TreeNodeContainer != null)
                TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        internal IEnumerable GetSourceList(object source)
        {
            IEnumerable list = null;

            if (source != null)
                list = source as IEnumerable;

            return list;
        }

        internal void BringIntoView(int itemIndex, ScrollToPosition scrolltoPosition = ScrollToPosition.MakeVisible, bool disableAnimation = false)
        {
            if ((this.TreeNodeContainer.ScrollRows.GetVisibleLines(false)).Count <= 0 || (Nodes != null && Nodes.Count <= 0))
                return;

            // The index is clamped into the row range. For example, with RowCount 10 an index of
            // 12 becomes 9 and -1 becomes 0.
            if (itemIndex < 0)
                itemIndex = 0;

            else if (itemIndex >= this.TreeNodeContainer.RowCount - 1)
                itemIndex = this.TreeNodeContainer.RowCount - 1;

            double defaultDistance = itemIndex >= 0 ? this.TreeNodeContainer.GetCumulativeDistance(itemIndex) : this.TreeNodeContainer.ScrollOffset;
            //To handle clip issue while Scrolled to a last row which is partially visible.
            if (defaultDistance > this.TreeNodeContainer.ScrollBar.Value && itemIndex == this.TreeNodeContainer.RowCount - 1)
                defaultDistance += this.TreeNodeContainer.RowHeights[itemIndex];

            var position = ProcessPositionToScroll(defaultDistance, scrolltoPosition, itemIndex);

            TreeView.Control.Helpers.TreeViewHelper.UpdateScrollPosition(this, position, disableAnimation);
        }

        internal double ProcessPositionToScroll(double position, ScrollToPosition scrollToPosition, int rowIndex)
        {
            var visibleLines = this.TreeNodeContainer.ScrollRows.GetVisibleLines(false);
            // clipPoints.End is the extent of the viewport up to the last visible body line. Every
            // case below measures the visible height against it.
            int lineIndex = visibleLines[visibleLines.LastBodyVisibleIndex].LineIndex;
            var clipPoints = this.TreeNodeContainer.ScrollRows.GetVisibleLinesClipPoints(lineIndex, lineIndex);
            double itemHeight = this.TreeNodeContainer.RowHeights[rowIndex];

            switch (scrollToPosition)
            {
                case ScrollToPosition.MakeVisible:
                    double bottom = position + itemHeight;
                    double scrollY = TreeView.Control.Helpers.TreeViewHelper.GetNativeScrollOffset(this.TreeNodeContainer.ScrollOwner);
                    double nativeScrollOffset = scrollY + clipPoints.End;

                    // For Visible, the offset is kept when the row already lies wholly inside
                    // [scrollY, scrollY + End]. For example, with position 400, height 40, scrollY
                    // 300 and End 600, the bottom is 440 ≤ 900, so 300 is returned. With position
                    // 900 the bottom is 940 > 900, so 940 − 600 = 340 is returned, which aligns
                    // the row's bottom with the viewport's bottom.
                    if (position >= scrollY && bottom <= nativeScrollOffset)
                        return scrollY;
                    else if (bottom > nativeScrollOffset)
                        return (position + itemHeight) - clipPoints.End;
                    else
                        return position; // need to scroll to top

                // Centers the row. For example, with position 400, height 40 and End 600 this
                // gives 400 + 20 − 300 = 120.
                case ScrollToPosition.Center:
                    return position + (itemHeight / 2) - (clipPoints.End / 2);

                // Aligns the row's bottom with the viewport's bottom. For example, 400 + 40 − 600
                // gives −160, so the result can be negative near the top.
                case ScrollToPosition.End:
                    return position + itemHeight - clipPoints.End;

                default:
                    // Scroll to Top
                    return position; // need to scroll to top
            }
        }


        internal void BringIntoView(int itemIndex, bool disableAnimation = false)
        {
            // A negative index (the IndexOf result for a node not in the view) is ignored while
            // Nodes is set. A container with no visible lines cannot scroll at all.
            if ((this.TreeNodeContainer.ScrollRows.GetVisibleLines(false)).Count <= 0 || (Nodes != null && itemIndex < 0))
                return;

            // The index is clamped to the last row. For example, index 12 with RowCount 10 becomes
            // 9.
            if (itemIndex >= this.TreeNodeContainer.RowCount - 1)
                itemIndex = this.TreeNodeContainer.RowCount - 1;

            double distance = itemIndex >= 0 ? this.TreeNodeContainer.GetCumulativeDistance(itemIndex) : this.TreeNodeContainer.ScrollOffset;
            //To handle clip issue while Scrolled to a last row which is partially visible.
            if (distance > this.TreeNodeContainer.ScrollBar.Value && itemIndex == this.TreeNodeContainer.RowCount - 1)
                distance += this.TreeNodeContainer.RowHeights[itemIndex];

            TreeView.Control.Helpers.TreeViewHelper.UpdateScrollPosition(this, distance, disableAnimation);
        }

        internal void RefreshTreeNodeContainer()
        {
            if (IsViewLoaded)
                TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        #endregion

        #endregion

        #region  ITreeCollectionView Members 

        /// <summary>
        /// Raises this event when the tree items' property was changed.
        /// </summary>
        /// <param name="node">The treeviewnode instance.</param>
        /// <param name="notificationSource">The property change notification source.</param>
        /// <param name="e">The property change notification event argumetns.</param>
        void ITreeCollectionView.Node_PropertyChanged(TreeViewNode node, PropertyChangeNotificationSource notificationSource, PropertyChangedEventArgs e)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            // These properties alter the expander or the content of one row. Only that row's info
            // is marked for an expander reload and redraw, instead of resetting every item.
            if (e.PropertyName == "ShowExpanderAnimation" || e.PropertyName == "Content" || e.PropertyName == "HasChildNodes")
            {
                var itemInfo = LayoutManager.GetItemInfo(node);

                if (itemInfo != null)
                {
                    itemInfo.NeedToReloadExpanderView = true;
                    itemInfo.IsDirty = true;
                    TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
                }
            }
            else if (e.PropertyName == "IsExpanded" && !IsInternalPropertyChanged)
            {
                if (node.IsExpanded)
                    ExpandNode(node);
                else
                    CollapseNode(node);

                View.RootNode.SetDirty();
                RefreshTreeView(false);
            }
        }

        /// <summary>
        /// Raises when the child nodes of the child nodes were changed.
        /// </summary>
        /// <param name="node">The treeview node</param>
        /// <param name="oldChildNodesCount">The old child count.</param>
        /// <param name="newChildNodesCount">The new child count.</param>
        /// <param name="e">The new property change event argument</param>
        void ITreeCollectionView.ChildItemsSourceChanged(TreeViewNode node, int oldChildNodesCount, int newChildNodesCount, PropertyChangedEventArgs e)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            // A node's children start on the line after the node itself, hence the +1. For
            // example, a node on line 5 has its children begin at line 6.
            int nodeLineIndex = View.RootNode.IndexOf(node) + 1;
            // The old child lines are removed and the new ones inserted at the same start. The row
            // heights and the layout manager then shift every following line by the difference.
            // For example, 3 old and 5 new children move later rows down by 2.
            UpdateLineIndex(NotifyCollectionChangedAction.Remove, nodeLineIndex, oldChildNodesCount);
            UpdateLineIndex(NotifyCollectionChangedAction.Add, nodeLineIndex, newChildNodesCount);
        }

        /// <summary>
        /// Raises when the child nodes of the child nodes were changed.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="count">The child node count.</param>
        /// <param name="e">The notify collection changed event argument.</param>
        void ITreeCollectionView.Node_CollectionChanged(TreeViewNode parentNode, int count, NotifyCollectionChangedEventArgs e)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            if (this.TreeNodeContainer != null)
            {
                // GetYAmountCache is the number of display lines the node takes, which includes
                // its expanded descendants. Only the first item of NewItems is measured.
                if (e.Action == NotifyCollectionChangedAction.Add)
                    UpdateLineIndex(e.Action, e.NewStartingIndex, (e.NewItems[0] as TreeViewNode).GetYAmountCache());
                else if (e.Action == NotifyCollectionChangedAction.Move)
                {
                    // A move is handled as a removal of the node's lines at the old index followed
                    // by an insertion of the same count at the new index.
                    UpdateLineIndex(NotifyCollectionChangedAction.Remove, e.OldStartingIndex, (e.OldItems[0] as TreeViewNode).GetYAmountCache());
                    UpdateLineIndex(NotifyCollectionChangedAction.Add, e.NewStartingIndex, (e.OldItems[0] as TreeViewNode).GetYAmountCache());
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    // The removed node is taken out of the selection before its lines go, so no
                    // selected item is left pointing at a row that no longer exists.
                    SelectedItems.Remove(e.OldItems[0] as TreeViewNode);
                    UpdateLineIndex(e.Action, e.OldStartingIndex, (e.OldItems[0] as TreeViewNode).GetYAmountCache());
                }
                else if (e.Action == NotifyCollectionChangedAction.Replace)
                {
                    // The replacement is looked up by display index in the root. Its old and new
                    // line counts can differ when the nodes differ in expanded descendants.
                    int nodeIndex = View.RootNode.IndexOf(e.NewItems[0]);
                    int oldNodeCount = (e.OldItems[0] as TreeViewNode).GetYAmountCache();
                    int newNodeCount = (e.NewItems[0] as TreeViewNode).GetYAmountCache();

                    UpdateLineIndex(NotifyCollectionChangedAction.Remove, nodeIndex, oldNodeCount);
                    UpdateLineIndex(NotifyCollectionChangedAction.Add, nodeIndex, newNodeCount);
                }
                else if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    // A null parent means the root level was reset, so lines from 0 are removed.
                    // Otherwise removal starts on the line after the parent.
                    int nodeIndex = parentNode == null ? 0 : this.View.RootNode.IndexOf(parentNode) + 1;
                    UpdateLineIndex(NotifyCollectionChangedAction.Remove, nodeIndex, count);
                }

                TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
            }
        }
        [System.Security.SecuritySafeCritical]
        private void UpdateLineIndex(NotifyCollectionChangedAction action, int index, int count)
        {
            var rowHeights = this.TreeNodeContainer.RowHeights;
            // Updates are suspended so the insert or remove is applied as one change. The layout
            // manager is notified only after ResumeUpdates, so it sees the new line layout.
            rowHeights.SuspendUpdates();

            // Any action other than Add is treated as a removal of count lines starting at index.
            if (action == NotifyCollectionChangedAction.Add)
                rowHeights.InsertLines(index, count);
            else
                rowHeights.RemoveLines(index, count);

            rowHeights.ResumeUpdates();
            LayoutManager.ProcessCollectionChanged(action, index, count);
        }

        #endregion

        #region  OverrideMethod 

        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            // Set before anything else so that the setters below (Nodes, Adapter, SelectedItems,
            // SelectedItem, CurrentItem) hit the early IsInDisposing returns in their change
            // handlers. Without it, clearing Nodes would rebuild an unbound view during teardown.
            IsInDisposing = true;
            base.Dispose(disposing);

            for (int i = 0; i < ChildCount; i++)
            {
                RemoveViewAt(0);
                GC.Collect();
            }

            // OnSelectedItemsChanged returns at once while disposing, so it would not unhook the
            // handler when SelectedItems is set to null below. The unhook must happen here, before
            // that assignment.
            UnWireEvents();

            // Because IsInDisposing is already true, OnNodesChanged returns without building a new
            // collection view.
            Nodes = null;

            Adapter = null;

            if (View != null)
            {
                View.Dispose();
                View = null;
            }

            if (SelectedItems != null)
            {
                SelectedItems.Clear();
                SelectedItems = null;
            }

            SelectedItem = null;

            CurrentItem = null;

            if (SelectionController != null)
            {
                SelectionController.Dispose();
                SelectionController = null;
            }

            // The container is released through its Java peer. The reference is then cleared so
            // later layout calls see null.
            if (TreeNodeContainer != null)
            {
                this.TreeNodeContainer.Dispose();
                this.TreeNodeContainer = null;
            }

            if (LayoutManager != null)
            {
                LayoutManager.Dispose();
                LayoutManager = null;
            }

            if (ItemGenerator != null)
            {
                ItemGenerator.Dispose();
                ItemGenerator = null;
            }

            this.ExtendedScrollView = null;
            FormsTreeView = null;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            InitializeContainer();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            LayoutManager.UnLoadTreeViewItems();
            this.TreeNodeContainer.ClearChildren();
            TreeView.Control.Helpers.TreeViewHelper.RemoveChildrens(this.ExtendedScrollView, false);
            TreeView.Control.Helpers.TreeViewHelper.RemoveChildrens(this, false);
            // Clearing the flag makes the next OnMeasure after re-attaching run
            // RefreshLayoutandView again.
            this.IsViewLoaded = false;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Loading is deferred to the first measure after the container exists, so the control
            // is loaded only once it is in a window.
            if (!IsViewLoaded && this.TreeNodeContainer != null)
                this.RefreshLayoutandView();

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // The scroll view takes the whole area, in this view's own coordinates. Its height is
            // bottom − top, which is this view's height.
            if (this.ExtendedScrollView != null)
                this.ExtendedScrollView.Layout(0, 0, right - left, bottom - top);
        }

        #endregion

        #region PropertyChangedMethods


        private void OnTreeViewAdapterChanged(TreeViewAdapter oldValue, TreeViewAdapter newValue)
        {
            // Adapter already holds newValue here, so a null adapter stops all further work.
            if (Adapter == null || IsInDisposing) { return; }

            if (newValue != null)
                newValue.TreeView = this;

            if (ItemsSource != null)
            {
                if (View != null)
                {
                    View.RootNode.RootNodes = this.View.Nodes;
                    View.RootNode.ResetCache = true;
                    View.RootNode.SetDirty();
                }
            }
            else
            {
                // Unbound mode relies on View existing, which the Nodes assignment in
                // InitializeTreeView guarantees because it runs before the Adapter assignment.
                if (View.RootNode.RootNodes != null)
                    Nodes = View.RootNode.RootNodes;
                else
                {
                    View.RootNode.RootNodes = Nodes;
                    View.RootNode.ResetCache = true;
                    View.RootNode.SetDirty();
                }
            }

            // Before the control is loaded the first OnMeasure does the layout refresh, so nothing
            // more is needed here.
            if (!IsViewLoaded) return;
            RefreshLayoutandView();
            RefreshTreeView(true);
        }

        private void OnItemHeightChanged(double oldValue, double newValue)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            // ItemHeight is in device-independent units and the container works in pixels. For
            // example, 40 × 2.75 density gives 110 px rows.
            this.TreeNodeContainer.SetDefaultLineSize(newValue * Density);
            LayoutManager.UpdateSelectedItems();
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        private void OnNodesChanged(TreeViewNodeCollection oldValue, TreeViewNodeCollection newValue)
        {
            if (IsInDisposing)
                return;

            // Without ItemsSource the nodes are the data, so the view is rebuilt over them. With
            // ItemsSource the nodes come from the bound view and are only passed on to the
            // wrapper.
            if (ItemsSource == null)
            {
                CreateTreeUnboundCollectionView();
                return;
            }

            if (FormsTreeView != null) FormsTreeView.Nodes = Nodes;
        }

        private void OnIndentationChanged(double oldValue, double newValue)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            LayoutManager.ResetTreeViewItems(ItemType.Node, true);
            LayoutManager.UpdateSelectedItems();
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        private void OnExpanderPositionChanged(ExpanderPosition oldValue, ExpanderPosition newValue)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            this.LayoutManager.ResetTreeViewItems(ItemType.Node, false);
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        private void OnExpanderWidthChanged(double oldValue, double newValue)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            LayoutManager.ResetTreeViewItems(ItemType.Node, true);
            LayoutManager.UpdateSelectedItems();
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        private void OnChildPropertyChanged(string oldValue, string newValue)
        {
            if (!IsViewLoaded || IsInDisposing)
                return;

            this.LayoutManager.ResetTreeViewItems(ItemType.Node, true);
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        private void OnHierarchyPropertyDescriptorsChanged(HierarchyPropertyDescriptors oldValue, HierarchyPropertyDescriptors newValue)
        {
            // A change of descriptors only matters for a bound source, so the bound view is
            // rebuilt from the existing ItemsSource.
            if (!IsViewLoaded || IsInDisposing || ItemsSource == null)
                return;

            CreateTreeCollectionView(ItemsSource);
        }

        private void OnSelectionModeChanged(SelectionMode oldValue, SelectionMode newValue)
        {
            // In the single modes, only CurrentItem is kept once more than one item is selected.
            // The clear and add pass through the SelectedItems collection handler.
            if (SelectionMode == SelectionMode.Single || SelectionMode == SelectionMode.SingleDeselect)
            {
                if (this.SelectedItems.Count > 1)
                {
                    var item = CurrentItem;
                    this.SelectedItems.Clear();
                    this.SelectedItems.Add(item);
                }
            }
            // Switching to None empties the selection through the same handler.
            if (SelectionMode == SelectionMode.None)
            {
                if (SelectedItems.Count > 0)
                    SelectedItems.Clear();
            }
        }

        private void OnFullRowSelectChanged(bool oldValue, bool newValue)
        {
            if (!IsViewLoaded)
                return;

            // Row visuals are redrawn only when something is selected, since an empty selection
            // draws the same either way.
            if (SelectedItems.Count > 0)
            {
                LayoutManager.ResetTreeViewItems(ItemType.Node, false);
                LayoutManager.UpdateSelectedItems();
                TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(TreeNodeContainer);
            }
        }

        private void OnSelectedItemsChanged(ObservableCollection<object> oldValue, ObservableCollection<object> newValue)
        {
            if (IsInDisposing) { return; }
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= SelectedItemsCollectionChanged;
            }
            // A null collection leaves the control with no selection handler attached.
            if (newValue == null) return;

            if (newValue != null)
            {
                newValue.CollectionChanged += SelectedItemsCollectionChanged;
            }

            // Items already in a newly assigned collection are replayed as a Reset, so the
            // selection controller picks them up.
            if (this.SelectedItems.Count > 0)
                this.SelectedItemsCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

            // Compared by reference, so the wrapper is updated only when it holds a different
            // collection. This stops the wrapper's own assignment from echoing back.
            if ((FormsTreeView != null && FormsTreeView.SelectedItems != newValue as IList))
                FormsTreeView.SelectedItems = newValue;

        }

        private void OnCurrentItemChanged(object oldValue, object newValue)
        {
            // CurrentItem and SelectedItem changes are ignored until a selection controller exists
            // and once disposal has begun.
            if (IsInDisposing || SelectionController == null) { return; }

            SelectionController.ProcessCurrentItemChanged(oldValue, newValue);
        }

        private void OnSelectedItemChanged(object oldValue, object newValue)
        {
            if (IsInDisposing || SelectionController == null) { return; }

            SelectionController.ProcessSelectedItemChanged(oldValue, newValue);
        }

        private void OnSelectionBackgroundColorChanged(object oldValue, object newValue)
        {
            if (!this.IsViewLoaded)
                return;

            // Items are reset even when nothing is selected. The selected rows are redrawn only
            // when there are nodes and a selection.
            this.LayoutManager.ResetTreeViewItems(ItemType.Node, false);

            if (this.Nodes.Count > 0 && this.SelectedItems.Count > 0)
            {
                this.LayoutManager.UpdateSelectedItems();
                TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
            }
        }

        private void OnSelectionForegroundColorChanged(object oldValue, object newValue)
        {
            if (!this.IsViewLoaded)
                return;

            this.LayoutManager.ResetTreeViewItems(ItemType.Node, false);

            if (this.Nodes.Count > 0 && this.SelectedItems.Count > 0)
            {
                this.LayoutManager.UpdateSelectedItems();
                TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
            }
        }

        private void OnContentForegroundColorChanged(object oldValue, object value)
        {
            if (!this.IsViewLoaded || IsInDisposing)
                return;

            this.LayoutManager.ResetTreeViewItems(ItemType.Node, false);
            this.LayoutManager.UpdateSelectedItems();
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        private void OnExpanderColorChanged(object oldValue, object value)
        {
            if (!this.IsViewLoaded || IsInDisposing)
                return;

            this.LayoutManager.ResetTreeViewItems(ItemType.Node, false);
            this.LayoutManager.UpdateSelectedItems();
            TreeView.Control.Helpers.TreeViewHelper.InvalidateForceLayout(this.TreeNodeContainer);
        }

        private void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (IsInDisposing)
                return;

            CreateTreeCollectionView(ItemsSource);
        }

        #endregion

        #region private methods

        private void InitializeTreeView()
        {
            // The order matters. LayoutManager must exist before Nodes, and Nodes must come before
            // Adapter, because the Adapter handler reads View.RootNode in unbound mode. That View
            // is created by the Nodes assignment.
            LayoutManager = new LinearLayout();
            SelectedItems = new ObservableCollection<object>();
            Nodes = new TreeViewNodeCollection(null);
            HierarchyPropertyDescriptors = new HierarchyPropertyDescriptors();
            Adapter = new TreeViewAdapter();
            this.ItemGenerator = new ItemGenerator(this);
            this.LayoutManager.TreeView = this;
            // The backing field is set directly rather than through the SelectionController
            // property.
            selectionController = new SelectionController(this);
            this.SetBackgroundColor(Color.Transparent);
            this.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        }

        private void InitializeContainer()
        {
            // A new container and scroll view are created on every attach. OnDetachedFromWindow
            // removes the previous ones.
            this.TreeNodeContainer = new TreeNodeContainer(Context);
            this.ExtendedScrollView = new ExtendedScrollView(Context);
            this.TreeNodeContainer.TreeViewLayoutManager = LayoutManager;
            this.TreeNodeContainer.TreeViewLayoutManager.TreeView = this;
            this.ExtendedScrollView.AddView(this.TreeNodeContainer);

            // The scroll view is added only if it is not already a child, so repeated attaches do
            // not stack it.
            if (this.ExtendedScrollView != null && (this.IndexOfChild(this.ExtendedScrollView) == -1))
                this.AddView(this.ExtendedScrollView);
        }

        private void RefreshLayoutandView()
        {
            // Set first so that property handlers running afterwards take their loaded paths.
            // OnMeasure also stops calling this once it is set.
            this.IsViewLoaded = true;
            this.TreeNodeContainer.TreeViewLayoutManager = LayoutManager;
            this.TreeNodeContainer.TreeViewLayoutManager.TreeView = this;
            this.TreeNodeContainer.TreeViewLayoutManager.ResetTreeViewItems();
            // The default row size is applied in pixels from ItemHeight × Density, as in
            // OnItemHeightChanged.
            TreeNodeContainer.SetDefaultLineSize(ItemHeight * Density);
        }

        private void SelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsInDisposing || SelectionController == null) { return; }

            SelectionController.ProcessSelectedItemsCollectionChanged(e);
        }

        private void UnWireEvents()
        {
            if (this.SelectedItems != null)
            {
                this.SelectedItems.CollectionChanged -= SelectedItemsCollectionChanged;
            }
        }

        private void UpdateItemInfoProperties(TreeViewNode treeViewNode, int visibleChildCount)
        {
            // RowIndex is the node's line index in the flattened display order, not its index
            // among its siblings.
            LayoutManager.RowIndex = View.RootNode.IndexOf(treeViewNode);

            // The sign encodes direction: expanding gives a negative count and collapsing a
            // positive one. For example, expanding the node on row 3 that reveals 4 rows gives
            // RowIndex 3 and Count -4. Collapsing it back gives Count 4.
            LayoutManager.Count = treeViewNode.IsExpanded ? -visibleChildCount : visibleChildCount;
        }

        #endregion

        #region Control events

        internal void RaiseTreeViewLoadedEvent()
        {
            IsLoadedEventFired = true;
            // Every event raiser here goes through FormsTreeView, so a wrapper must be assigned
            // before any of them is called.
            FormsTreeView.RaiseTreeViewLoadedEvent();
        }

        internal bool RaiseNodeExpandingEvent(TreeViewNode treeViewNode)
        {
            // The wrapper's result is returned unchanged to the caller.
            return FormsTreeView.RaiseNodeExpandingEvent(treeViewNode);
        }

        internal void RaiseNodeExpandedEvent(TreeViewNode treeViewNode)
        {
            FormsTreeView.RaiseNodeExpandedEvent(treeViewNode);
        }

        internal bool RaiseNodeCollapsingEvent(TreeViewNode treeViewNode)
        {
            return FormsTreeView.RaiseNodeCollapsingEvent(treeViewNode);
        }

        internal void RaiseNodeCollapsedEvent(TreeViewNode treeViewNode)
        {
            FormsTreeView.RaiseNodeCollapsedEvent(treeViewNode);
        }

        internal bool RaiseSelectionChangingEvent(IList<object> addeditems, IList<object> removeditems)
        {
            return FormsTreeView.RaiseSelectionChangingEvent(addeditems, removeditems);
        }

        internal void RaiseSelectionChangedEvent(IList<object> addeditems, IList<object> removeditems)
        {
            FormsTreeView.RaiseSelectionChangedEvent(addeditems, removeditems);
        }

        void ITreeCollectionView.RaiseNodeCheckedEvent(TreeViewNode treeViewNode)
        {
            FormsTreeView.RaiseNodeCheckedEvent(treeViewNode);
        }

        internal bool RaiseItemTapped(TreeViewNode treeViewNode, Point position)
        {
            // The Android point is copied into a Xamarin.Forms point with the same X and Y values,
            // without conversion by Density.
            return FormsTreeView.RaiseItemTapped(treeViewNode, new Xamarin.Forms.Point(position.X, position.Y));
        }

        internal bool RaiseItemDoubleTapped(TreeViewNode treeViewNode, Point position)
        {
            return FormsTreeView.RaiseItemDoubleTapped(treeViewNode, new Xamarin.Forms.Point(position.X, position.Y));
        }

        internal bool RaiseItemHolding(TreeViewNode treeViewNode, Point position)
        {
            return FormsTreeView.RaiseItemHolding(treeViewNode, new Xamarin.Forms.Point(position.X, position.Y));
        }

        #endregion
    }
}
