using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.Android.TreeView;
using Syncfusion.XForms.TreeView;
using ProgressBar = Android.Widget.ProgressBar;
using Typeface = Android.Graphics.Typeface;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Represents the TreeViewAdapter used in SfTreeView
    /// </summary>
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class TreeViewAdapter : RecyclerView.Adapter
    {
        #region Constructor

        /// <summary>
        /// Create the instance of TreeViewAdapter.
        /// </summary>
        public TreeViewAdapter()
        {
        }

        #endregion

        #region Public property

        /// <summary>
        /// Gets the Treeview.
        /// </summary>
        public SfTreeView TreeView { get; internal set; }
       
        /// <summary>
        /// Updates the item count
        /// </summary>
        public override int ItemCount
        {
            get
            {
                // Returns 0 when the tree view, view or root node is missing, so RecyclerView
                // binds nothing before a view is set.
                if (this.TreeView == null || this.TreeView.View == null || this.TreeView.View.RootNode == null)
                    return 0;

                return this.TreeView.View.RootNode.Count;
            }
        }

        #endregion

        #region Callable Override methods

        /// <summary>
        /// Update the tree node view according to the users request.
        /// </summary>
        /// <param name="treeViewNode">tree view node - to be updated</param>
        /// <param name="treeNodeView">tree node view - to be updated</param>
        private void UpdateTreeNodeView(TreeViewNode treeViewNode, TreeNodeView treeNodeView)
        {
            if (treeViewNode == null || treeViewNode.Content == null)
                return;
            // The item info's node is used here rather than the treeViewNode argument, so both are
            // expected to be the same node.
            UpdateExpanderVisibility(treeNodeView.ExpanderView, treeNodeView.TreeViewItemInfo.Node.HasChildNodes);
            UpdateExpanderView(treeNodeView.ExpanderView, treeNodeView.TreeViewItemInfo);
            UpdateContentView(treeNodeView.ContentView.GetChildAt(0), treeNodeView.TreeViewItemInfo);
        }

        /// <summary>
        /// Update the expander visibility
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="hasChildNodes">Specifies whether to the node has child or not.</param>
        internal static void UpdateExpanderVisibility(View view, bool hasChildNodes)
        {
            view.Visibility = hasChildNodes ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Handle the tree node, content and expandere views to the tree node view
        /// </summary>
        /// <param name="itemInfo">Iteminfo used to update the content</param>
        internal virtual void CreateTreeNodeView(TreeViewItemInfoBase itemInfo)
        {
            itemInfo.TreeNodeView = new TreeNodeView(itemInfo.Element.Context);
            TreeNodeView treeNodeView = itemInfo.TreeNodeView;
            treeNodeView.TreeViewItemInfo = itemInfo;
            // Nodes that are loading children show a progress bar in place of the expander icon.
            treeNodeView.ExpanderView = itemInfo.Node.ShowExpanderAnimation ? CreateProgressIndicatorView(itemInfo) : CreateExpanderView(itemInfo);
            treeNodeView.ContentView = new ContentView(treeNodeView.Context);
            treeNodeView.ContentView.AddView(CreateContentView(itemInfo));
            // The order matters: the expander is child 0 and the content is child 1, and
            // LayoutTreeViewItem lays out child 0.
            treeNodeView.AddView(treeNodeView.ExpanderView, 0);
            treeNodeView.AddView(treeNodeView.ContentView, 1);
          }

        /// <summary>
        /// Create the expander view
        /// </summary>
        /// <param name="itemInfo">Item info</param>
        /// <returns>View</returns>
        protected virtual View CreateExpanderView(TreeViewItemInfoBase itemInfo)
        {
            Typeface typeFace = Typeface.Default;
            if (!TreeView.IsInEditMode)
            typeFace = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "Treeview_ExpanderIcon.ttf");

            TextView expanderView = new TextView(itemInfo.Element.Context)
            {
                TextAlignment = TextAlignment.Center,
                Gravity = GravityFlags.Center,
                Typeface = typeFace
            };
            expanderView.SetTextColor(Color.ParseColor("#767676"));
            return expanderView;
        }

        /// <summary>
        /// Create the content view
        /// </summary>
        /// <param name="itemInfo">Item info</param>
        /// <returns>View</returns>
        protected virtual View CreateContentView(TreeViewItemInfoBase itemInfo)
        {
          	Typeface typeFace =  Typeface.Default;

          	bool rtl = itemInfo.TreeView.LayoutDirection == global::Android.Views.LayoutDirection.Rtl;
          	if(!TreeView.IsInEditMode)
            typeFace = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "Roboto-Regular.ttf");
                        
            TextView contentView = new TextView(itemInfo.Element.Context);
            contentView.LayoutDirection = rtl? global::Android.Views.LayoutDirection.Rtl: global::Android.Views.LayoutDirection.Ltr;
            contentView.TextDirection = rtl? global::Android.Views.TextDirection.Rtl: global::Android.Views.TextDirection.Ltr;
            contentView.Gravity = GravityFlags.CenterVertical;
            contentView.TextSize = 16;
            contentView.Typeface = typeFace;

            	if(!rtl)
                contentView.SetPadding((int)(5 * this.TreeView.Density), 0, 0, 0);
           	else
                contentView.SetPadding(0,0, (int)(5 * this.TreeView.Density), 0);
            return contentView;
        }

        /// <summary>
        /// Update the expander view.
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="itemInfo">ItemInfo</param>
        protected virtual void UpdateExpanderView(View view, TreeViewItemInfoBase itemInfo)
        {
            TextView defaultexpanderIcon = view as TextView;
            ImageView imageExpanderIcon = view as ImageView;

            var expanderPosition = this.TreeView.ExpanderPosition;

            if (defaultexpanderIcon != null)
            {
                if (itemInfo.Node.HasChildNodes)
                {
                    if (TreeView.LayoutDirection == global::Android.Views.LayoutDirection.Rtl)
                        expanderPosition = expanderPosition == ExpanderPosition.Start ? ExpanderPosition.End : ExpanderPosition.Start;

                    if (TreeView.IsInEditMode)
                        defaultexpanderIcon.Text = itemInfo.Node.IsExpanded ? "-" : "+";
                    else if (expanderPosition == ExpanderPosition.End)
                        defaultexpanderIcon.Text = itemInfo.Node.IsExpanded ? "\xE705" : "\xE706";
                    else
                        defaultexpanderIcon.Text = itemInfo.Node.IsExpanded ? "\xE705" : "\xE703";

                }

                defaultexpanderIcon.SetTextColor(this.TreeView.ExpanderColor);

            }
            else if (imageExpanderIcon != null)
            {
                var imageExpanderIconDrawable = CreateExpanderImageDrawable(itemInfo.Node);
                if (imageExpanderIconDrawable != null)
                    imageExpanderIcon.SetImageDrawable(imageExpanderIconDrawable);
                else
                {
                    var id = CreateExpanderImageId(itemInfo.Node);
                    if (id != 0)
                        imageExpanderIcon.SetImageResource(id);
                }
            }
        }

        /// <summary>
        /// Update the content view.
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="itemInfo">ItemInfo</param>
        protected virtual void UpdateContentView(View view, TreeViewItemInfoBase itemInfo)
        {
            var content = view as TextView;
            if (content == null)
                return;

            content.Text = itemInfo.Node.Content.ToString();
            // Selected rows keep the colour set by the selection view.
            if (!itemInfo.IsSelectedItem)
                content.SetTextColor(this.TreeView.ContentForegroundColor);
        }

        /// <summary>
        /// Refresh the expander and content views
        /// </summary>
        /// <param name="itemInfoBase">ItemInfo</param>
        /// <param name="treeView">Treeview</param>
        /// <param name="expanderTemplate">Expander template</param>
        /// <param name="itemTemplate">Item template</param>
        internal virtual void RefreshExpanderAndContentView(TreeViewItemInfoBase itemInfoBase, SfTreeView treeView, Xamarin.Forms.DataTemplate expanderTemplate, Xamarin.Forms.DataTemplate itemTemplate)
        {
            // The content will be rebuilt anyway, so the expander is not swapped here.
            if (itemInfoBase.NeedToReloadContentView)
                return; // no need to invalidate because of content template this will be create new content view

            var width = (int)(treeView.ExpanderWidth * treeView.Density);
            var itemHeight = (int)(treeView.ItemHeight * treeView.Density);
            var treeNodeView = itemInfoBase.TreeNodeView;
            // The new expander is put back at the old child index so the child order stays the
            // same.
            var index = treeNodeView.IndexOfChild(treeNodeView.ExpanderView);
            treeNodeView.RemoveViewAt(index);
            treeNodeView.ExpanderView = itemInfoBase.Node.ShowExpanderAnimation ? CreateProgressIndicatorView(itemInfoBase) : CreateExpanderView(itemInfoBase);
            treeNodeView.ExpanderView.SetMinimumHeight(itemHeight);
            treeNodeView.ExpanderView.SetMinimumWidth(width);
            // The new view is measured and laid out at once, because it is added after the
            // parent's layout pass. In RTL layouts it is placed at the right edge.
            treeNodeView.ExpanderView.Measure(width, itemHeight);
            if (treeView.LayoutDirection == global::Android.Views.LayoutDirection.Rtl)
                treeNodeView.ExpanderView.Layout(treeNodeView.Width - width, 0, treeNodeView.Width, itemHeight);
            else
                treeNodeView.ExpanderView.Layout(0, 0, width, itemHeight);
            treeNodeView.AddView(treeNodeView.ExpanderView, index);
        }
        internal static View CreateProgressIndicatorView(TreeViewItemInfoBase itemInfoBase)
        {
            SfTreeView treeView = itemInfoBase.TreeView;
            View childView = new ProgressBar(itemInfoBase.Element.Context);
            // The spinner is inset by 7 dp on every side so it sits within the expander cell.
            int padding = (int)(7 * treeView.Density);
            childView.SetPadding(padding, padding, padding, padding);
            return childView;
        }
        /// <summary>
        /// Create the expander image view collapsed and expanded image Id. Override this method and return the image id to create the new image drawable
        /// </summary>
        /// <param name="treeViewNode">Treeview node</param>
        /// <returns>Image Id</returns>
        internal virtual int CreateExpanderImageId(TreeViewNode treeViewNode)
        {
            if (treeViewNode.HasChildNodes)
            {
                // expander image ID
                if (!treeViewNode.IsExpanded)
                    return Resource.Drawable.NodeCollapse;  // Expander in off state
                else
                    return Resource.Drawable.NodeExpand; // Expander in on state
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Create the expander image view collapsed and expanded image drawable. Override this method and return the expander image drawable to create the new image drawable
        /// </summary>
        /// <param name="treeViewNode">Treeview node</param>
        /// <returns>Expander image drawable</returns>
        internal virtual Drawable CreateExpanderImageDrawable(TreeViewNode treeViewNode)
        {
            return null;
        }

        /// <summary>
        /// Layout the child view of the tree view item
        /// </summary>
        /// <param name="treeViewItem">Treeview item</param>
        internal virtual void LayoutTreeViewItem(TreeViewItem treeViewItem)
        {
            // Indent is level × Indentation × Density. For example, level 2 with 20 and density 2
            // gives 80px, taken from the left edge in LTR and the right edge in RTL.
            var x = (int)(treeViewItem.TreeViewItemInfo.Node.Level * (this.TreeView.Indentation * this.TreeView.Density));
            if (this.TreeView.LayoutDirection == global::Android.Views.LayoutDirection.Rtl)
                treeViewItem.GetChildAt(0).Layout(0, 0, treeViewItem.Width - x, treeViewItem.Height);
            else
                treeViewItem.GetChildAt(0).Layout(x, 0, treeViewItem.Width, treeViewItem.Height);
		}
        #endregion

        #region Override Methods

        /// <summary>
        /// Create the view holder.
        /// </summary>
        /// <param name="parent">The view group used to create the view holder</param>
        /// <param name="viewType">view type</param>
        /// <returns>View holder</returns>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var treeViewItem = parent as TreeViewItem;
            // The holder is built on the row passed in as the parent, and it expects that row to
            // be a TreeViewItem that already has item info.
            var viewHolder = new TreeViewItemHolder(parent);
            var itemInfoBase = treeViewItem.TreeViewItemInfo;
            CreateTreeNodeView(itemInfoBase);
            viewHolder.AddChildView(itemInfoBase.TreeNodeView);
            return viewHolder;
        }

        /// <summary>
        /// Binds the view holder
        /// </summary>
        /// <param name="itemview">The view holder</param>
        /// <param name="position">The position</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder itemview, int position)
        {
            var treeNodeView = ((TreeViewItemHolder)itemview).GetChildView();
            // The content view shares the node view's item info, so content updates read the
            // current row.
            treeNodeView.ContentView.TreeViewItemInfo = treeNodeView.TreeViewItemInfo;
            UpdateTreeNodeView(this.TreeView.View.RootNode[position], treeNodeView);
        }
 
        /// <summary>
        /// Disposes the object
        /// </summary>
        /// <param name="disposing">disposing or not</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            this.TreeView = null;
        }

        #endregion
    }
}
