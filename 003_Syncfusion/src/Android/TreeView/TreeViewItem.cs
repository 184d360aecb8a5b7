/*
 * Serves as the container view that holds one tree row. It clips its children to its bounds and
 * adds children through TreeViewHelper. Layout of its contents is handed to the tree view's
 * adapter, which reaches the tree view through the TreeViewItemInfo set when the row is created.
 */
using Android.Runtime;
using System.Drawing;
using Android.Views;
using Syncfusion.XForms.TreeView;
using Syncfusion.Android.TreeView.Control.Helpers;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Provides the ability to arrange the items in the treeview.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TreeViewItem : ContentView
    {
        #region Feilds

        Rectangle clip = Rectangle.Empty;
        #endregion

        #region Constructor
        public TreeViewItem(global::Android.Content.Context context) : base(context)
        {
            SetClipChildren(true);
        }

        #endregion
           
         #region Properties

      
        /// <summary>
        /// Stored clip rectangle; ClipTreeViewItem runs only when the assigned value differs from
        /// the current one.
        /// </summary>
        public Rectangle Clip
        {
            get
            {
                return this.clip;
            }
            internal set
            {
                if (value != this.clip)
                {
                    this.clip = value;
                    this.ClipTreeViewItem();
                }
            }
        }
        #endregion

        #region Internal methods
        internal void ClipTreeViewItem()
        {
        }

        internal void AddChild(View child)
        {
            TreeViewHelper.AddChildInView(this, child, true);
        }

        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {

            base.Dispose(disposing);
        }

        /// <summary>
        /// Depends on TreeViewItemInfo and its TreeView being set, which CreateNodeItem does before
        /// the item joins the container.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            this.TreeViewItemInfo.TreeView.Adapter.LayoutTreeViewItem(this);
        }
        #endregion
    }
}
