using Android.Views;
using AndroidX.RecyclerView.Widget;
using Syncfusion.XForms.Android.TreeView;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Class treeview item Holder.
    /// </summary>
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal class TreeViewItemHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewItemHolder" /> class.
        /// </summary>
        /// <param name="itemView">item View</param>
        public TreeViewItemHolder(View itemView) : base(itemView)
        {
        }

        internal void AddChildView(TreeNodeView treeNodeView)
        {
            // This replaces ItemView, so GetChildView's cast holds only after AddChildView has
            // been called.
            this.ItemView = treeNodeView;
        }

        internal TreeNodeView GetChildView()
        {
            return (TreeNodeView)this.ItemView;
        }
    }
}
