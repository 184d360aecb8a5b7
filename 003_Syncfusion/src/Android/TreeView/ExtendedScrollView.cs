using Android.Content;
using Android.Widget;
using Syncfusion.Android.TreeView.Control.Helpers;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Scrolls the tree node container; when the offset changes the container lays out the rows now in view.
    /// </summary>
    internal class ExtendedScrollView : ScrollView
    {
        public ExtendedScrollView(Context context) : base(context)
        {
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);
            TreeViewHelper.InvalidateForceLayout(GetChildAt(0) as TreeNodeContainer);
        }
    }
}
