/*
 * Turns raw touches on a tree view row into tap, double-tap and hold gestures and passes them to
 * the tree view's selection controller. OnTouchEvent records where the finger went down and feeds
 * events to an Android GestureDetector, which calls back OnSingleTapUp or OnLongPress. Both of
 * these lead to ProcessTreeViewTouchEvents, which checks whether the touch fell on the expander
 * and which gesture it is. The class also lays out its children across the full row height, and it
 * serves as the base for TreeNodeView and TreeViewItem.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Syncfusion.XForms.TreeView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Syncfusion.TreeView.Mapping;
using static Syncfusion.Android.TreeView.Control.Helpers.TreeViewHelper;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Provides ability for arranging the treeview item and raise the touch interaction events.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ContentView : ViewGroup, GestureDetector.IOnGestureListener, IDisposable
    {
        #region Fields     
        /// <summary>
        /// Receives every touch event that survives the movement filter in OnTouchEvent and calls
        /// this object's listener methods.
        /// </summary>
        GestureDetector gestureDetector;
        #endregion

        #region Ctor
        /// <summary>
        /// Set after a long press has been handled and cleared on each Down, so a single press
        /// raises at most one Hold.
        /// </summary>
        bool longClickStarted;
        /// <summary>
        /// Time in milliseconds of the last tap that counted as a single tap, or 0 when the next
        /// tap must start a new sequence.
        /// </summary>
        long previousClickTime;
        /// <summary>
        /// Raw screen coordinates of the last Down event, in pixels.
        /// </summary>
        float downX;
        float downY;
        /// <summary>
        /// Pixels per density-independent unit, used to turn screen pixels into the units that
        /// ExpanderWidth is given in.
        /// </summary>
        float density;
        public ContentView(global::Android.Content.Context context) : base(context)
        {
            gestureDetector = new GestureDetector(context, this);
            density = Resources.DisplayMetrics.Density;
            this.SetBackgroundResource(XForms.Android.TreeView.Resource.Layout.borderlayout);
        }
        #endregion

        #region Properties
        internal TreeViewItemInfoBase TreeViewItemInfo { get; set; }

        #endregion

        #region Internal Methods
        /// <summary>
        /// Works out whether the touch landed on the expander and raises Tap, DoubleTap or Hold. It
        /// does nothing when no item info is attached, and it ignores taps on the far side of the
        /// expander when FullRowSelect is off.
        /// </summary>
        private void ProcessTreeViewTouchEvents(bool isLongpressed)
        {
            if (TreeViewItemInfo == null) return;

            var treeView = TreeViewItemInfo.TreeView;
            var expanderView = TreeViewItemInfo.TreeNodeView.ExpanderView;

            // Under right-to-left layout the configured side is mirrored, so Start means the
            // physical right edge and the reverse.
            var isRTL = treeView.LayoutDirection == LayoutDirection.Rtl;
            var expanderPosition = treeView.ExpanderPosition;
            if (isRTL)
            {
                expanderPosition = expanderPosition == ExpanderPosition.Start ? ExpanderPosition.End : ExpanderPosition.Start;
            }

            // Filled with the expander's on-screen x and y in pixels.
            int[] pos = new int[2];
            expanderView.GetLocationOnScreen(pos);

            // For a left expander the reference edge is its start; for a right expander it is the
            // start plus the expander width, that is its far edge. Example: screen x 300 px at
            // density 2 with width 40 gives 150 for Start and 190 for End.
            var expanderPosX = expanderPosition == ExpanderPosition.Start ? pos[0] / density : pos[0] / density + treeView.ExpanderWidth;

            var actualPoint = new global::Android.Graphics.Point();
            // The down position is converted to the same units as expanderPosX so the two can be
            // compared.
            actualPoint.X = (int)(downX / density);
            actualPoint.Y = (int)(downY / density);

            bool isTappedOnExpander = false;

            if (expanderPosition == ExpanderPosition.Start)
            {
                // Without full-row selection, a tap before the expander's left edge (in the indent
                // area) selects nothing.
                if (!treeView.FullRowSelect && actualPoint.X < expanderPosX)
                    return;

                var rightPos = expanderPosX + treeView.ExpanderWidth;
                isTappedOnExpander = actualPoint.X >= expanderPosX && actualPoint.X <= rightPos;
            }
            else
            {
                if (!treeView.FullRowSelect && actualPoint.X > expanderPosX)
                    return;

                var leftPos = expanderPosX - treeView.ExpanderWidth;
                isTappedOnExpander = actualPoint.X <= expanderPosX && actualPoint.X >= leftPos;
            }

            // Taps on the expander are dropped while its animation is running or while it is not
            // visible.
            if (isTappedOnExpander && (TreeViewItemInfo.Node.ShowExpanderAnimation || expanderView.Visibility != ViewStates.Visible))
                return;

            if (!isLongpressed)
            {
                var currentTime = Java.Lang.JavaSystem.CurrentTimeMillis();
                // A second tap within 250 ms of the last single tap becomes a double tap. Example:
                // taps at 1000 and 1200 ms differ by 200, so the second raises DoubleTap and
                // resets the time; a third tap at 1600 ms then raises Tap again.
                if (previousClickTime == 0 || currentTime - previousClickTime > 250)
                {
                    previousClickTime = currentTime;
                    if (previousClickTime != 0)
                        treeView.SelectionController.HandleTouchInteraction(TouchGesture.Tap, TreeViewItemInfo, actualPoint, isTappedOnExpander);
                }
                else
                {
                    // The double tap takes both taps, so the next tap starts afresh.
                    previousClickTime = 0;
                    treeView.SelectionController.HandleTouchInteraction(TouchGesture.DoubleTap, TreeViewItemInfo, actualPoint, isTappedOnExpander);
                }
            }
            else if (isLongpressed && !longClickStarted)
                treeView.SelectionController.HandleTouchInteraction(TouchGesture.Hold, TreeViewItemInfo, actualPoint, false);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Consumes every event. Move events reach the gesture detector only after the finger has
        /// moved more than 10 units from the down point, so small jitter does not cancel a tap or a
        /// long press.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            float deltaX = Math.Abs(downX - e.RawX) / density;
            float deltaY = Math.Abs(downY - e.RawY) / density;
            bool isScroll = deltaX > 10f || deltaY > 10f;
            if (e.Action != MotionEventActions.Move || isScroll)
                gestureDetector.OnTouchEvent(e);

            if (e.Action == MotionEventActions.Down)
                longClickStarted = false;

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    {
                        downX = e.RawX;
                        downY = e.RawY;
                        break;
                    }
            }
            return true;
        }
        /// <summary>
        /// Measures each child with the same specs this view received, then lets the base class set
        /// this view's own size.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                child.SetMinimumHeight(heightMeasureSpec);
                child.SetMinimumWidth(widthMeasureSpec);
                child.Measure(widthMeasureSpec, heightMeasureSpec);
            }
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// Places each child from its running x offset to the right and bottom edges it was given,
        /// using the full height.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            int currentWidth = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                child.Layout(currentWidth, 0, right, bottom);
                currentWidth += right;
            }
        }
        #endregion

        #region Interface implementation
        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return true;
        }

        /// <summary>
        /// The Hold is processed before the flag is set, so the check inside
        /// ProcessTreeViewTouchEvents lets this first long press through.
        /// </summary>
        public void OnLongPress(MotionEvent e)
        {
            ProcessTreeViewTouchEvents(true);
            longClickStarted = true;
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            ProcessTreeViewTouchEvents(false);
            return true;
        }

        /// <summary>
        /// Releases the gesture detector and detaches the item info only on an explicit dispose,
        /// not on finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (gestureDetector != null)
            {
                gestureDetector.Dispose();
                gestureDetector = null;
            }
            this.TreeViewItemInfo = null;

            base.Dispose(disposing);
        }
        #endregion
    }
}
