// Stand-in for Mono.Android's Android.Widget and AndroidX RecyclerView types 003 uses (no drawing).
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    /// <summary>Children are measured with the same specs and laid out at their measured size from the padding corner.</summary>
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Padding is not added to the measured size here, unlike Android's FrameLayout, which
            // adds it to the largest child's size.
            int width = MinimumWidth, height = MinimumHeight;
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                    continue;
                child.Measure(widthMeasureSpec, heightMeasureSpec);
                width = Math.Max(width, child.MeasuredWidth);
                height = Math.Max(height, child.MeasuredHeight);
            }
            SetMeasuredDimension(ResolveSize(width, widthMeasureSpec), ResolveSize(height, heightMeasureSpec));
        }

        /// <summary>
        /// Every child goes to the padding corner at its measured size, and layout_gravity and
        /// margins are ignored, unlike Android's FrameLayout, which places each child by them.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility != ViewStates.Gone)
                    child.Layout(PaddingLeft, PaddingTop, PaddingLeft + child.MeasuredWidth, PaddingTop + child.MeasuredHeight);
            }
        }
    }

    /// <summary>
    /// A vertical scroller: its child is measured at the scroller's width and its own height, and the
    /// scroll offset stays within [0, child height - scroller height].
    /// </summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
            for (int i = 0; i < ChildCount; i++)
                GetChildAt(i).Measure(MeasureSpec.MakeMeasureSpec(MeasuredWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            SetScroll(ScrollX, Clamp(ScrollY, ChildCount == 0 ? 0 : GetChildAt(0).MeasuredHeight, bottom - top));
            base.OnLayout(changed, left, top, right, bottom);
        }

        public override void ScrollTo(int x, int y)
        {
            base.ScrollTo(x, Clamp(y, ChildCount == 0 ? 0 : GetChildAt(0).Height, Height));
        }

        /// <summary>Animations end at once, so a smooth scroll lands where it is going.</summary>
        public void SmoothScrollTo(int x, int y)
        {
            ScrollTo(x, y);
        }

        static int Clamp(int y, int childHeight, int height)
        {
            return Math.Max(0, Math.Min(y, childHeight - height));
        }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
            // The text colour starts as fixed black in this stub, whereas Android's TextView takes
            // its default colour from the theme.
            TextColors = ColorStateList.ValueOf(Color.ParseColor("#000000"));
        }

        public string Text { get; set; }

        public GravityFlags Gravity { get; set; }

        public Typeface Typeface { get; set; }

        public float TextSize { get; set; }

        public ColorStateList TextColors { get; private set; }

        public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);

        public void SetTextColor(ColorStateList colors) => TextColors = colors;
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public void SetImageResource(int resId) => Drawable = Resources.GetDrawable(resId);
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }
    }

    public class RadioButton : TextView
    {
        public RadioButton(Context context) : base(context)
        {
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>Only the adapter and view holder bases are used: 003 lays its rows out itself.</summary>
    public class RecyclerView
    {
        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                // A null itemView is kept as it is in this stub, unlike AndroidX, which rejects it
                // with an IllegalArgumentException.
                ItemView = itemView;
            }

            public View ItemView { get; set; }
        }
    }
}
