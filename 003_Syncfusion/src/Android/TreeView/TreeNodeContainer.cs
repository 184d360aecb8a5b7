using System.Drawing;
using Android.Content;
using Android.Views;
using Syncfusion.GridCommon.ScrollAxis;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// The panel of rows inside the scroll view, as tall as all rows together. On layout it asks the layout manager
    /// for the rows of the lines in view, arranges them on their lines and adds them.
    /// </summary>
    internal class TreeNodeContainer : ViewGroup
    {
        bool isRowCountLoaded;

        public TreeNodeContainer(Context context) : base(context)
        {
            RowHeights = new LineSizeCollection();
            ScrollRows = new ScrollAxisBase(RowHeights);
            ScrollBar = new ScrollInfo();
        }

        internal LayoutBase TreeViewLayoutManager { get; set; }

        internal LineSizeCollection RowHeights { get; }

        internal ScrollAxisBase ScrollRows { get; }

        internal ScrollInfo ScrollBar { get; }

        internal int RowCount
        {
            get { return RowHeights.LineCount; }
            set { RowHeights.LineCount = value; }
        }

        internal ExtendedScrollView ScrollOwner => Parent as ExtendedScrollView;

        internal double ScrollOffset => ScrollOwner?.ScrollY ?? 0;

        internal void AddChild(TreeViewItem treeViewItem)
        {
            if (IndexOfChild(treeViewItem) == -1)
                AddView(treeViewItem);
        }

        internal void ClearChildren()
        {
            RemoveAllViews();
        }

        internal void SetDefaultLineSize(double size)
        {
            RowHeights.DefaultLineSize = size;
        }

        internal void ResetRowHeights()
        {
            RowHeights.ResetLineSizes();
        }

        internal double GetCumulativeDistance(int lineIndex)
        {
            return RowHeights.GetCumulatedOrigin(lineIndex);
        }

        internal void UpdateScrollBar()
        {
            ScrollBar.Value = ScrollOffset;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The rows are counted once, when the tree view has loaded; from then on the tree view inserts and
            // removes row lines as its nodes change.
            if (!isRowCountLoaded && TreeViewLayoutManager.TreeView.IsViewLoaded)
            {
                TreeViewLayoutManager.UpdateRowCount();
                isRowCountLoaded = true;
            }
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), (int)RowHeights.TotalExtent);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var treeView = TreeViewLayoutManager.TreeView;
            if (!treeView.IsViewLoaded)
                return;

            ScrollRows.RenderSize = ScrollOwner?.Height ?? b - t;
            ScrollRows.ScrollValue = ScrollOffset;
            TreeViewLayoutManager.EnsureItems(TreeViewLayoutManager.GetVisibleLines());
            TreeViewLayoutManager.ArrangeItems(new Size(r - l, b - t));
            TreeViewLayoutManager.AddChildren();

            if (!treeView.IsLoadedEventFired)
                treeView.RaiseTreeViewLoadedEvent();
        }
    }
}
