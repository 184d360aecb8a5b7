/*
 * Arranges one tree node row as an expander view and a content view placed side by side. Sizes
 * come from the tree view's ExpanderWidth and ItemHeight, multiplied by its Density to get pixels.
 * OnSizeChanged gives both children minimum sizes and measures them, and OnLayout sizes the
 * template content and places the expander on the left or right edge, mirrored under right-to-left
 * layout. The class also swaps the label's text color for selection and disposes its child views.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Syncfusion.TreeView.Mapping;
using Syncfusion.XForms.TreeView;
using Xamarin.Forms;

namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// Provides ability to arrange both contentview and expanderview 
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TreeNodeView : ContentView
    {

        #region Fields
        /// <summary>
        /// Holds the label's original text colors from the first call to UpdateTextColor, so
        /// deselecting can restore them.
        /// </summary>
        ColorStateList defaultcolor;

        #endregion

        #region Constructor
        public TreeNodeView(global::Android.Content.Context context) : base(context)
        {
        }
        #endregion

        #region Properties
        public virtual global::Android.Views.View ExpanderView { get; set; }

        public virtual ContentView ContentView { get; set; }        

        internal DataTemplate ExpanderTemplate { get; set; }           

        internal DataTemplate ContentViewTemplate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Splits the row width between the expander and the content in pixels. Example:
        /// ExpanderWidth 40 at density 2 gives 80 px, so a 600 px row leaves 520 px for content.
        /// </summary>
        void UpdateSizeChanged(int width, int height)
        {
            var treeView = this.TreeViewItemInfo.TreeView;
            var expanderWidth = (int)(treeView.ExpanderWidth * treeView.Density);
            var itemHeight = (int)(treeView.ItemHeight * treeView.Density);
            var contentWidth = Math.Abs(width - expanderWidth);
            this.ContentView.SetMinimumHeight(itemHeight);
            this.ContentView.SetMinimumWidth(contentWidth);
            ExpanderView.SetMinimumHeight(itemHeight);
            ExpanderView.SetMinimumWidth(expanderWidth);
            ExpanderView.Measure(expanderWidth, itemHeight);
            this.ContentView.Measure(contentWidth, itemHeight);
        }

        protected override void OnSizeChanged(int width, int height, int oldwidth, int oldheight)
        {
            UpdateSizeChanged(width, height);
            base.OnSizeChanged(width, height, oldwidth, oldheight);
        }
        /// <summary>
        /// Other children start two expander widths from the expander side, which leaves room
        /// beside the expander column.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            var treeView = this.TreeViewItemInfo.TreeView;
            var expanderWidth = (int)(treeView.ExpanderWidth * treeView.Density);
            var itemHeight = (int)(treeView.ItemHeight * treeView.Density);

            // The template layouts take density-independent sizes, so the pixel values are divided
            // back by Density.
            CodeSharingHelper.UpdateTemplateLayout(ExpanderView, expanderWidth / treeView.Density, itemHeight / treeView.Density);
            CodeSharingHelper.UpdateTemplateLayout(this.ContentView.GetChildAt(0), (base.Width - expanderWidth) / treeView.Density, itemHeight / treeView.Density);

            var expanderPosition = treeView.ExpanderPosition;

            var isRTL = treeView.LayoutDirection == LayoutDirection.Rtl;

            if (isRTL)
            {
                expanderPosition = expanderPosition == ExpanderPosition.Start ? ExpanderPosition.End : ExpanderPosition.Start;
            }

            // With the expander at End, it takes the last expanderWidth pixels and the content
            // fills the rest to its left; otherwise the order is reversed.
            if (expanderPosition == ExpanderPosition.End)
            {
                for (int i = 0; i < this.ChildCount; i++)
                {
                    var child = this.GetChildAt(i);
                    if (child == ExpanderView)
                        child.Layout(Width - expanderWidth, 0, Width, itemHeight);
                    else if (child == ContentView)
                        child.Layout(0, 0, Width - expanderWidth, itemHeight);
                    else
                        child.Layout(0, 0, Width - (2 * expanderWidth), itemHeight);
                }
            }
            else
            {
                for (int i = 0; i < this.ChildCount; i++)
                {
                    var child = this.GetChildAt(i);
                    if (child == ExpanderView)
                        child.Layout(0, 0, expanderWidth, itemHeight);
                    else if (child == ContentView)
                        child.Layout(expanderWidth, 0, Width, itemHeight);
                    else
                        child.Layout((2 * expanderWidth), 0, Width, itemHeight);
                }
            }
        }

        /// <summary>
        /// Only applies when the content's first child is a TextView; any other content keeps its
        /// own colors.
        /// </summary>
        internal void UpdateTextColor(global::Android.Graphics.Color color, bool isSelected)
        {
            var labelView = this.ContentView.GetChildAt(0) as TextView;
            if (labelView == null)
                return;

            if (defaultcolor == null)
                defaultcolor = labelView.TextColors;

            if (isSelected)
                labelView.SetTextColor(color);
            else
                labelView.SetTextColor(defaultcolor);
        }

        /// <summary>
        /// Disposes the cached colors and both child views, then drops the template references,
        /// only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (defaultcolor != null)
            {
                defaultcolor.Dispose();
                defaultcolor = null;
            }


            if (ExpanderView != null)
            {
                ExpanderView.Dispose();
                ExpanderView = null;
            }
            if (ContentView != null)
            {
                ContentView.Dispose();
                ContentView = null;
            }

            ExpanderTemplate = null;
            ContentViewTemplate = null;
            base.Dispose(disposing);
        }
        #endregion

    }
}
