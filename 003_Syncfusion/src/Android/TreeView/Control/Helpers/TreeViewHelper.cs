using Android.Views;
using Xamarin.Forms;

namespace Syncfusion.Android.TreeView.Control.Helpers
{
    /// <summary>
    /// Layout, visibility and template helpers shared by the native tree view, its layout manager and its adapters.
    /// </summary>
    internal static class TreeViewHelper
    {
        /// <summary>
        /// Lays the rows out again at once: the scroll view measures the container (its height follows the row count)
        /// and lays it out, which ensures and arranges the rows in view. Nothing happens before the tree view has loaded.
        /// </summary>
        internal static void InvalidateForceLayout(TreeNodeContainer treeNodeContainer)
        {
            var scrollOwner = treeNodeContainer?.ScrollOwner;
            if (scrollOwner == null || !treeNodeContainer.TreeViewLayoutManager.TreeView.IsViewLoaded)
                return;

            scrollOwner.Measure(global::Android.Views.View.MeasureSpec.MakeMeasureSpec(scrollOwner.Width, MeasureSpecMode.Exactly),
                global::Android.Views.View.MeasureSpec.MakeMeasureSpec(scrollOwner.Height, MeasureSpecMode.Exactly));
            scrollOwner.Layout(scrollOwner.Left, scrollOwner.Top, scrollOwner.Right, scrollOwner.Bottom);
        }

        internal static void UpdateScrollPosition(SfTreeView treeView, double offset, bool disableAnimation)
        {
            if (disableAnimation)
                treeView.ExtendedScrollView.ScrollTo(0, (int)offset);
            else
                treeView.ExtendedScrollView.SmoothScrollTo(0, (int)offset);
        }

        internal static double GetNativeScrollOffset(ExtendedScrollView scrollOwner)
        {
            return scrollOwner.ScrollY;
        }

        internal static void RemoveChildrens(ViewGroup parent, bool canDispose)
        {
            while (parent.ChildCount > 0)
            {
                var child = parent.GetChildAt(parent.ChildCount - 1);
                parent.RemoveViewAt(parent.ChildCount - 1);
                if (canDispose)
                    child.Dispose();
            }
        }

        /// <summary>
        /// A row taken over for another node shows a progress indicator while that node loads its children and the
        /// expander otherwise; a row showing the other one gets its expander view rebuilt.
        /// </summary>
        internal static void ValidateExpanderView(SfTreeView treeView, TreeViewItemInfoBase itemInfo)
        {
            var expanderView = itemInfo.TreeNodeView?.ExpanderView;
            if (expanderView != null && itemInfo.Node.ShowExpanderAnimation != expanderView is global::Android.Widget.ProgressBar)
                itemInfo.NeedToReloadExpanderView = true;
        }

        /// <summary>
        /// Returns the template the row's expander (or content) view is to use now, and marks that view for a rebuild
        /// when it was built from another template.
        /// </summary>
        internal static DataTemplate ValidateExpanderAndContentViewToRefresh(SfTreeView treeView, TreeViewItemInfoBase itemInfo, bool isExpander)
        {
            var template = GetDataTemplate(treeView, itemInfo, isExpander);
            if (isExpander && template != itemInfo.TreeNodeView.ExpanderTemplate)
                itemInfo.NeedToReloadExpanderView = true;
            else if (!isExpander && template != itemInfo.TreeNodeView.ContentViewTemplate)
                itemInfo.NeedToReloadContentView = true;
            return template;
        }

        internal static DataTemplate GetDataTemplate(SfTreeView treeView, TreeViewItemInfoBase itemInfo, bool isExpander)
        {
            return isExpander ? treeView.FormsTreeView?.ExpanderTemplate : treeView.FormsTreeView?.ItemTemplate;
        }

        internal static bool ContainsChildren(TreeViewItem treeViewItem)
        {
            return treeViewItem.ChildCount > 0;
        }

        internal static void SetItemVisibility(TreeViewItem treeViewItem, bool isVisible)
        {
            treeViewItem.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>True when the row is hidden.</summary>
        internal static bool CheckItemVisibility(TreeViewItem treeViewItem)
        {
            return treeViewItem.Visibility != ViewStates.Visible;
        }

        /// <summary>Places the row at (x, y) with the given size, in pixels within the container.</summary>
        internal static void LayoutItem(TreeViewItem treeViewItem, double x, double y, double width, double height)
        {
            treeViewItem.Measure((int)width, (int)height);
            treeViewItem.Layout((int)x, (int)y, (int)(x + width), (int)(y + height));
        }

        /// <summary>
        /// Adds the child to the parent; with removeOldChildren the child replaces what the parent held (a row shows
        /// one node view, and a rebuilt one takes the old one's place).
        /// </summary>
        internal static void AddChildInView(ViewGroup parent, global::Android.Views.View child, bool removeOldChildren)
        {
            if (parent.IndexOfChild(child) != -1)
                return;
            if (removeOldChildren)
                parent.RemoveAllViews();
            parent.AddView(child);
        }
    }
}
