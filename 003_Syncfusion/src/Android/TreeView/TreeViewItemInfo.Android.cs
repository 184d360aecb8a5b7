/*
 * Holds the state for one on-screen tree row: its node, owning tree view, container element, view
 * holder and node view. It also holds the flags the item generator uses to decide between
 * rebuilding, partly refreshing or reusing the row. Setting IsSelectedItem repaints the selection
 * background on either the whole row or only the content area, depending on FullRowSelect. Dispose
 * releases the holder, node view and element that this object owns.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Base class for the treeview item infos
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TreeViewItemInfoBase : IDisposable
    {
        #region Fields

        bool isSelectedItem;

        #endregion

        #region Constructor
        public TreeViewItemInfoBase()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Setting the same value again does nothing; a change repaints the row at once.
        /// </summary>
        public bool IsSelectedItem
        {
            get
            {
                return isSelectedItem;
            }

            internal set
            {
                if (value == isSelectedItem)
                    return;

                isSelectedItem = value;
                InvalidateSelectedItemView();
            }
        }

        public TreeViewNode Node { get; internal set; }

        public SfTreeView TreeView { get; internal set; }

        public TreeViewItem Element { get; internal set; }

        /// <summary>
        /// Forces UpdateNodeItem to create a new view holder instead of reusing the current one.
        /// </summary>
        internal bool NeedToReloadNodeView { get; set; }

        internal bool NeedToReloadExpanderView { get; set; }

        internal bool NeedToReloadContentView { get; set; }

        internal RecyclerView.ViewHolder ViewHolder { get; set; }

        internal int ViewType { get; set; }

        /// <summary>
        /// Cleared, along with setting IsEnsured, by UpdateNodeItem once the row has been bound for
        /// its current index.
        /// </summary>
        internal bool IsDirty { get; set; }

        internal bool IsEnsured { get; set; }

        internal ItemType ItemType { get; set; }

        internal int ItemIndex { get; set; }

        internal TreeNodeView TreeNodeView { get; set; }

        internal AnimationType AnimationType { get; set; }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Paints the selection color on the layer marked BorderView and makes the other background
        /// transparent. With FullRowSelect the whole element is painted; otherwise only the content
        /// area is. It returns early when there is no node view or when either background is not a
        /// LayerDrawable.
        /// </summary>
        internal void InvalidateSelectedItemView()
        {
            if (TreeNodeView == null)
                return;

            global::Android.Graphics.Color color = this.IsSelectedItem ? this.TreeView.SelectionBackgroundColor : global::Android.Graphics.Color.Transparent;
            var contentView = this.TreeNodeView.ContentView.Background as LayerDrawable;
            var element = this.Element.Background as LayerDrawable;

            if (element == null || contentView == null)
                return;

            if (!this.TreeView.FullRowSelect)
            {
                (contentView.FindDrawableByLayerId(XForms.Android.TreeView.Resource.Id.BorderView) as GradientDrawable).SetColor(color);
                (element.FindDrawableByLayerId(XForms.Android.TreeView.Resource.Id.BorderView) as GradientDrawable).SetColor(global::Android.Graphics.Color.Transparent);
            }
            else
            {
                (element.FindDrawableByLayerId(XForms.Android.TreeView.Resource.Id.BorderView) as GradientDrawable).SetColor(color);
                (contentView.FindDrawableByLayerId(XForms.Android.TreeView.Resource.Id.BorderView) as GradientDrawable).SetColor(global::Android.Graphics.Color.Transparent);
            }
            // The text color is changed only when no ItemsSource is bound.
            if (this.TreeView.ItemsSource == null)
                this.TreeNodeView.UpdateTextColor(this.TreeView.SelectionForegroundColor, IsSelectedItem);

        }
        #endregion

        #region IDispose

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The holder and node view are disposed before the element that contains them.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (ViewHolder != null)
                {
                    ViewHolder.Dispose();
                    ViewHolder = null;
                }

                if (TreeNodeView != null)
                {
                    TreeNodeView.Dispose();
                    TreeNodeView = null;
                }

                Node = null;

                TreeView = null;

                if (Element != null)
                {
                    Element.Dispose();
                    Element = null;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds the information of a tree node item.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TreeViewItemInfo : TreeViewItemInfoBase
    {
        #region Constructor
        /// <summary>
        /// Starts with a reload flagged so the first UpdateNodeItem always builds a view holder.
        /// </summary>
        public TreeViewItemInfo()
        {
            NeedToReloadNodeView = true;
        }
        #endregion
    }
}
