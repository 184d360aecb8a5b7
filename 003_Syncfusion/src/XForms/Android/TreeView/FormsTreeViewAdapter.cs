/*
 * Fills each tree row with Xamarin.Forms templates instead of the default native views. For a row,
 * the expander and content views are built from the template that TreeViewHelper.GetDataTemplate
 * selects, converted to native views through ViewExtension, and recorded on the row's
 * TreeNodeView. When no template applies, the base adapter's views are used. On reuse, the Update
 * methods push the node or its content into the hosted view's BindingContext and otherwise fall
 * back to the base update. RefreshExpanderAndContentView rebuilds a row's expander or content
 * after a template change, using density-scaled pixel sizes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Content;
using Android.Widget;
using Syncfusion.Android.TreeView;
using Syncfusion.TreeView.Mapping;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using Java.Util;
using Android.Graphics;
using Syncfusion.Android.TreeView.Control.Helpers;
using XamarinColor = Xamarin.Forms.Color;
using NativeColor = Android.Graphics.Color;
using View = Android.Views.View;
using Xamarin.Forms.Internals;
using Android.Runtime;

namespace Syncfusion.XForms.Android.TreeView
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal class FormsTreeViewAdapter : TreeViewAdapter
    {
        #region Constructor

        public FormsTreeViewAdapter() : base()
        {
           
        }

        #endregion

        #region Methods

        protected override View CreateExpanderView(TreeViewItemInfoBase itemInfo)
        {
            var treeView = itemInfo.TreeView;
            View expanderView;
            // While a node shows its expander animation, a progress indicator replaces the
            // templated expander.
            if (!itemInfo.Node.ShowExpanderAnimation)
            {               
                expanderView = CreateNativePlatformView(true, TreeViewHelper.GetDataTemplate(treeView,itemInfo, true),itemInfo.TreeNodeView);
                // A null result means no expander template applies, so the default native expander
                // is used.
                if (expanderView == null)
                    return base.CreateExpanderView(itemInfo);
            }
            else
            {
                expanderView = TreeViewAdapter.CreateProgressIndicatorView(itemInfo);
            }
            return expanderView;
        }

        protected override View CreateContentView(TreeViewItemInfoBase itemInfo)
        {
            var treeView = itemInfo.TreeView;
            // The ?? fallback supplies the base content view whenever no item template applies.
            return CreateNativePlatformView(false, TreeViewHelper.GetDataTemplate(treeView, itemInfo, false), itemInfo.TreeNodeView)
                ?? base.CreateContentView(itemInfo);
        }

        protected override void UpdateExpanderView(View view, TreeViewItemInfoBase itemInfo)
        {
            // A false result means nothing was bound, which hands the view to the base adapter's
            // default update.
            if (!UpdateDataToNativeView(true, view, itemInfo.Node, itemInfo.TreeNodeView))
                base.UpdateExpanderView(view, itemInfo);
        }

        protected override void UpdateContentView(View view, TreeViewItemInfoBase itemInfo)
        {
            if (!UpdateDataToNativeView(false, view, itemInfo.Node, itemInfo.TreeNodeView))
                base.UpdateContentView(view, itemInfo);
        }

        /// <summary>
        /// The template is stored on the row before the null check, so a null template also clears
        /// the recorded one. RefreshExpanderAndContentView compares against this stored template.
        /// The method returns null when the template is null.
        /// </summary>
        internal View CreateNativePlatformView(bool isExpanderView, DataTemplate template, TreeNodeView treeNodeView)
        {
            var treeView = treeNodeView.TreeViewItemInfo.TreeView;
            var formsTreeView = treeView.FormsTreeView;
            var width = (int)treeView.ExpanderWidth;
            var formsWidth = formsTreeView.Width;
            if (isExpanderView)
                treeNodeView.ExpanderTemplate = template;
            else
                treeNodeView.ContentViewTemplate = template;
            // The expander is hosted at ExpanderWidth by ItemHeight, using the native tree view's
            // context.
            if (isExpanderView && template != null)
                return ViewExtension.ConvertFormsToNativeView(formsTreeView, template.GetViewFromTemplate(), width, (int)treeView.ItemHeight, treeView);
            else if (!isExpanderView && template != null)
            {
                // Content width is the Forms width minus the expander and the node's indentation:
                // 400 - (40 + 2 × 30) = 300 for a level-2 node. Abs turns a negative result into
                // its magnitude, so 80 - 100 gives 20.
                var size = System.Math.Abs(formsWidth - (width + (treeNodeView.TreeViewItemInfo.Node.Level * treeView.Indentation)));
                return ViewExtension.ConvertFormsToNativeView(formsTreeView, template.GetViewFromTemplate(), size, (int)treeView.ItemHeight, treeView);
            }
            return null;
        }

        /// <summary>
        /// Returns true only when a Forms template hosts the view. For the expander, the node must
        /// also have child nodes.
        /// </summary>
        internal bool UpdateDataToNativeView(bool isExpanderView, View view, Syncfusion.TreeView.Engine.TreeViewNode treeViewNode, TreeNodeView treeNodeView)
        {
            var treeView = treeNodeView.TreeViewItemInfo.TreeView;
            var formsTreeView = treeView.FormsTreeView;
            if ((isExpanderView && formsTreeView.ExpanderTemplate != null && treeViewNode.HasChildNodes)
                || (!isExpanderView && formsTreeView.ItemTemplate != null))
            {
                // Without an ItemsSource, the node itself always becomes the binding context.
                if (treeView.ItemsSource != null)
                {
                    // With an ItemsSource, ItemTemplateContextType decides what is bound. Node
                    // binds the TreeViewNode itself, and any other value binds its Content data
                    // item.
                    var data = formsTreeView.ItemTemplateContextType == Syncfusion.XForms.TreeView.ItemTemplateContextType.Node ?
                        (object)treeViewNode : treeViewNode.Content;
                    CodeSharingHelper.UpdateValue(view, data);
                }
                else
                    CodeSharingHelper.UpdateValue(view, treeViewNode);
                return true;
            }
            return false;
        }     

        /// <summary>
        /// Rebuilds a row's views after a template change and returns early for rows that have no
        /// TreeNodeView. Sizes here are multiplied by density into pixels.
        /// </summary>
        internal override void RefreshExpanderAndContentView(TreeViewItemInfoBase itemInfoBase,SfTreeView treeView, DataTemplate expanderTemplate, DataTemplate itemTemplate)
        {
            var treeNodeView = itemInfoBase.TreeNodeView;
            if (treeNodeView == null)
                return;
            var formsTreeView = treeView.FormsTreeView;
            var density = treeView.Density;
            // With ExpanderWidth 40 and density 2.5, the expander is 100 px wide.
            var expanderWidth = (int)(treeView.ExpanderWidth * density);
            var height = (int)(treeView.ItemHeight * density);
            var formsWidth = formsTreeView.Width * density;
            if (itemInfoBase.NeedToReloadExpanderView)
            {
                // The index is captured before removal so the new expander is re-added at the same
                // child position.
                var expanderIndex = treeNodeView.IndexOfChild(treeNodeView.ExpanderView);
                treeNodeView.RemoveViewAt(expanderIndex);
                var expanderView = CreateExpanderView(itemInfoBase);
                treeNodeView.ExpanderView = expanderView;
                treeNodeView.ExpanderView.SetMinimumHeight(height);
                treeNodeView.ExpanderView.SetMinimumWidth(expanderWidth);
                //WPF-38353 TreeView does not render content when Template property is being set after instantiation
                treeNodeView.ExpanderView.Measure(expanderWidth, height);
                // Lays out the Forms element behind the new expander, when there is one, at the
                // same pixel size as the native view.
                CodeSharingHelper.UpdateTemplateLayout(expanderView, expanderWidth, height);
                // In right-to-left layout the expander is pinned to the row's right edge. A 500 px
                // row with a 100 px expander gets left 400 and right 500.
                if (treeView.LayoutDirection == global::Android.Views.LayoutDirection.Rtl)
                    treeNodeView.ExpanderView.Layout(treeNodeView.Width - expanderWidth, 0, treeNodeView.Width, height);
                else
                    treeNodeView.ExpanderView.Layout(0, 0, expanderWidth, height);
                treeNodeView.AddView(treeNodeView.ExpanderView, expanderIndex);               
                // Clearing the flag keeps later refreshes from rebuilding the expander again.
                itemInfoBase.NeedToReloadExpanderView = false;
            }
            // Content is rebuilt only when flagged and when the row's recorded template differs
            // from the new one, so an unchanged template keeps its existing view.
            if (itemInfoBase.NeedToReloadContentView && treeNodeView.ContentViewTemplate != itemTemplate)
            {
                treeNodeView.ContentView.RemoveAllViews();

                var childView = CreateNativePlatformView(false, itemTemplate, itemInfoBase.TreeNodeView)
                        ?? base.CreateContentView(itemInfoBase);
                treeNodeView.ContentView.AddView(childView);
                // Uses the same width rule as CreateNativePlatformView, but in pixels: indentation
                // is scaled by density as well.
                var actualWidth = System.Math.Abs(formsWidth - (expanderWidth + (itemInfoBase.Node.Level * (treeView.Indentation * density))));
                // Each child of the content container gets the same minimum size, measure and
                // layout. After RemoveAllViews and one AddView, there is a single child.
                for (int i = 0; i < treeNodeView.ContentView.ChildCount; i++)
                {
                    var contentView = treeNodeView.ContentView.GetChildAt(i);
                    contentView.SetMinimumHeight(height);
                    contentView.SetMinimumWidth((int)actualWidth);
                    contentView.Measure((int)actualWidth, height);
                    contentView.Layout(0, 0, (int)actualWidth, height);
                }
                // Clearing the flag prevents a rebuild on the next refresh.
                itemInfoBase.NeedToReloadContentView = false;
            }
        }
        #endregion        
    }
}
