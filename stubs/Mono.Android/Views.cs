// Stand-in for Mono.Android's Android.Views: a view tree that keeps children, measured size, layout bounds,
// visibility, padding, background and scroll; touches are routed to the view under them. No drawing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public interface IViewParent
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1
    }

    public enum TextDirection
    {
        Ltr = 3,
        Rtl = 4
    }

    public enum TextAlignment
    {
        Center = 4
    }

    [Flags]
    public enum GravityFlags
    {
        CenterVertical = 16,
        Center = 17
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | (int)mode;

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
        }

        public Context Context { get; }

        public Resources Resources => Context.Resources;

        public IViewParent Parent { get; internal set; }

        public bool IsAttachedToWindow { get; private set; }

        public bool IsInEditMode => false;

        public ViewStates Visibility { get; set; }

        public LayoutDirection LayoutDirection { get; set; }

        public TextDirection TextDirection { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public Drawable Background { get; private set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int MinimumWidth { get; private set; }

        public int MinimumHeight { get; private set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int ScrollX { get; private set; }

        public int ScrollY { get; private set; }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetBackgroundResource(int resid) => Background = Resources.GetDrawable(resid);

        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        /// <summary>The spec's size unless the spec is unspecified, then the view's own size.</summary>
        public static int GetDefaultSize(int size, int measureSpec)
        {
            return MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
        }

        public static int ResolveSize(int size, int measureSpec)
        {
            switch (MeasureSpec.GetMode(measureSpec))
            {
                case MeasureSpecMode.Exactly:
                    return MeasureSpec.GetSize(measureSpec);
                case MeasureSpecMode.AtMost:
                    return Math.Min(size, MeasureSpec.GetSize(measureSpec));
                default:
                    return size;
            }
        }

        /// <summary>Sets the bounds (in the parent's coordinates), reports a size change, then lays out.</summary>
        public void Layout(int l, int t, int r, int b)
        {
            int oldWidth = Width, oldHeight = Height;
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            if (Width != oldWidth || Height != oldHeight)
                OnSizeChanged(Width, Height, oldWidth, oldHeight);
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal virtual void DispatchAttachedToWindow()
        {
            IsAttachedToWindow = true;
            OnAttachedToWindow();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            OnDetachedFromWindow();
            IsAttachedToWindow = false;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            return OnTouchEvent(e);
        }

        /// <summary>
        /// Always false here, so a plain View never takes a touch; Android's View.OnTouchEvent
        /// returns true for a clickable or long-clickable view.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        /// <summary>Position on the screen: the window's content starts at (0, 0).</summary>
        public void GetLocationOnScreen(int[] location)
        {
            int x = Left, y = Top;
            for (var parent = Parent as View; parent != null; parent = parent.Parent as View)
            {
                x += parent.Left - parent.ScrollX;
                y += parent.Top - parent.ScrollY;
            }
            location[0] = x;
            location[1] = y;
        }

        public virtual void ScrollTo(int x, int y)
        {
            int oldX = ScrollX, oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            if (x != oldX || y != oldY)
                OnScrollChanged(x, y, oldX, oldY);
        }

        /// <summary>Moves the content without reporting a scroll change (a layout keeping the offset in range).</summary>
        internal void SetScroll(int x, int y)
        {
            ScrollX = x;
            ScrollY = y;
        }

        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
        }

        /// <summary>Nothing is drawn, so an animation ends as soon as it starts.</summary>
        public void StartAnimation(Animations.Animation animation)
        {
        }
    }

    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; }

            public int Height { get; }
        }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        public void AddView(View child) => AddView(child, -1);

        public void AddView(View child, int index)
        {
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call RemoveView() on the child's parent first.");
            children.Insert(index < 0 ? children.Count : index, child);
            child.Parent = this;
            if (IsAttachedToWindow)
                child.DispatchAttachedToWindow();
        }

        public void RemoveView(View child)
        {
            int index = IndexOfChild(child);
            if (index >= 0)
                RemoveViewAt(index);
        }

        public void RemoveViewAt(int index)
        {
            var child = children[index];
            children.RemoveAt(index);
            if (IsAttachedToWindow)
                child.DispatchDetachedFromWindow();
            child.Parent = null;
        }

        public void RemoveAllViews()
        {
            while (children.Count > 0)
                RemoveViewAt(children.Count - 1);
        }

        /// <summary>
        /// Ignored here because nothing is drawn; in Android it decides whether children may draw
        /// outside this view's bounds.
        /// </summary>
        public void SetClipChildren(bool clipChildren)
        {
        }

        protected abstract override void OnLayout(bool changed, int l, int t, int r, int b);

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (var child in children.ToArray())
                child.DispatchAttachedToWindow();
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var child in children.ToArray())
                child.DispatchDetachedFromWindow();
            base.DispatchDetachedFromWindow();
        }

        /// <summary>The top-most visible child under the touch gets it first; if none takes it, this view does.</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Each event is hit-tested on its own here. Android instead sends the moves and the up
            // of a gesture to the child that took the down, and first asks OnInterceptTouchEvent.
            float x = e.X + ScrollX, y = e.Y + ScrollY;
            for (int i = children.Count - 1; i >= 0; i--)
            {
                var child = children[i];
                if (child.Visibility != ViewStates.Visible || x < child.Left || x >= child.Right || y < child.Top || y >= child.Bottom)
                    continue;
                float dx = ScrollX - child.Left, dy = ScrollY - child.Top;
                e.OffsetLocation(dx, dy);
                bool handled = child.DispatchTouchEvent(e);
                e.OffsetLocation(-dx, -dy);
                if (handled)
                    return true;
            }
            return OnTouchEvent(e);
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2
    }

    /// <summary>A touch: X/Y in the receiving view's coordinates, RawX/RawY on the screen.</summary>
    public sealed class MotionEvent : Java.Lang.Object
    {
        float offsetX, offsetY;

        MotionEvent()
        {
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, RawX = x, RawY = y };
        }

        public long DownTime { get; private set; }

        public long EventTime { get; private set; }

        public MotionEventActions Action { get; private set; }

        public float RawX { get; private set; }

        public float RawY { get; private set; }

        public float X => RawX + offsetX;

        public float Y => RawY + offsetY;

        public void OffsetLocation(float deltaX, float deltaY)
        {
            offsetX += deltaX;
            offsetY += deltaY;
        }
    }

    /// <summary>
    /// Turns a touch into the listener's calls: down → OnDown; a move past the touch slop → OnScroll;
    /// up without moving → OnSingleTapUp, or OnLongPress when the touch was held for the long-press timeout.
    /// </summary>
    public class GestureDetector : Java.Lang.Object
    {
        const long LongPressTimeout = 500;

        readonly IOnGestureListener listener;
        readonly float touchSlop;
        MotionEvent down;
        bool moved;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
            touchSlop = 8 * context.Resources.DisplayMetrics.Density;
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    down = e;
                    moved = false;
                    return listener.OnDown(e);
                case MotionEventActions.Move:
                    if (down == null)
                        return false;
                    // The distances are measured from the down event here, so they keep growing
                    // over a drag; Android passes the distance since the previous move.
                    float dx = down.RawX - e.RawX, dy = down.RawY - e.RawY;
                    moved |= Math.Abs(dx) > touchSlop || Math.Abs(dy) > touchSlop;
                    return moved && listener.OnScroll(down, e, dx, dy);
                case MotionEventActions.Up:
                    var pressed = down;
                    down = null;
                    if (pressed == null || moved)
                        return false;
                    // A long press is decided only when the finger lifts, and then no tap is
                    // reported. Android raises OnLongPress on a timer while the finger is still
                    // down. OnShowPress and OnFling are never called here, unlike Android.
                    if (e.EventTime - pressed.DownTime >= LongPressTimeout)
                    {
                        listener.OnLongPress(pressed);
                        return true;
                    }
                    return listener.OnSingleTapUp(e);
                default:
                    down = null;
                    return false;
            }
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }

        public long StartOffset { get; set; }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
        {
        }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
        }
    }
}
