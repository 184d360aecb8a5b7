/*
 * Forms renderer that backs the cross-platform tree view with a native Android tree view. When an
 * element is attached, a native view is created, given the Forms properties, set up with the
 * Forms-aware adapter, and stored as the element's NativeObject. The dependency service later
 * receives that NativeObject. After that, each property change on the Forms element is copied onto
 * the native control by name, with colors converted to Android colors. Template changes instead
 * reset the row views and force a relayout.
 */
using Xamarin.Forms.Platform.Android;
using Syncfusion.XForms.TreeView;
using System.ComponentModel;
using Android.Content;
using Syncfusion.TreeView.Mapping;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using RadioButton = Android.Widget.RadioButton;
using Orientation = Android.Widget.Orientation;
using Android.Views.InputMethods;
using Syncfusion.Android.TreeView;
using Android.Database;
using Xamarin.Forms.Internals;
using Android.Runtime;
using Syncfusion.Android.TreeView.Control.Helpers;
using A = Android.Graphics.Color;
using Android.Views;
using Android.Content.PM;
using static Xamarin.Forms.GestureRecognizer;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.TreeView.SfTreeView), typeof(Syncfusion.XForms.Android.TreeView.TreeViewRenderer))]

namespace Syncfusion.XForms.Android.TreeView
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    public class TreeViewRenderer : ViewRenderer<Syncfusion.XForms.TreeView.SfTreeView, Syncfusion.Android.TreeView.SfTreeView>
    {
        #region Constructor

        public TreeViewRenderer(Context context) : base(context)
        {
        }
        #endregion

        #region OverridenMethods

        protected override void OnElementChanged(ElementChangedEventArgs<Syncfusion.XForms.TreeView.SfTreeView> e)
        {
            base.OnElementChanged(e);
            // Only a newly attached element gets a native view. When NewElement is null, nothing
            // is done here.
            if (e.NewElement != null)
            {
                // Properties are copied before the adapter is set and the control is registered,
                // so the native view starts in the element's state.
                var nativeTreeView = GetNativeTreeView(e.NewElement, Context);
                UpdateFormsPropertiesToNativeView(ref nativeTreeView);
                nativeTreeView.Adapter = new FormsTreeViewAdapter();
                Element.NativeObject = nativeTreeView;
                SetNativeControl(nativeTreeView);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Changes are ignored before the native control exists or after the element is gone.
            if (Control == null || Element == null)
                return;
            // Property names are matched as plain strings. A property not listed here is applied
            // only once at creation and is not updated afterwards.
            if (e.PropertyName == "ItemHeight")
                Control.ItemHeight = Element.ItemHeight;
            else if (e.PropertyName == "Indentation")
                Control.Indentation = Element.Indentation;
            else if (e.PropertyName == "ExpanderWidth")
                Control.ExpanderWidth = Element.ExpanderWidth;
            else if (e.PropertyName == "ChildPropertyName")
                Control.ChildPropertyName = Element.ChildPropertyName;
            else if (e.PropertyName == "HierarchyPropertyDescriptors")
                Control.HierarchyPropertyDescriptors = Element.HierarchyPropertyDescriptors;
            else if (e.PropertyName == "ItemsSource")
                Control.ItemsSource = Element.ItemsSource;
            else if (e.PropertyName == "Nodes")
                Control.Nodes = Element.Nodes;
            else if (e.PropertyName == "ItemTemplate")
            {
                // A new item template is not copied as a value. Instead, the rows' content views
                // are reset and the node container is forced to lay out again.
                Control.LayoutManager.ResetContentViewItems();
                TreeViewHelper.InvalidateForceLayout(Control.TreeNodeContainer);
            }
            else if(e.PropertyName == "ExpanderTemplate")
            {
                // An expander template change likewise resets only the expander views before
                // forcing a relayout.
                Control.LayoutManager.ResetExpanderViewItems();
                TreeViewHelper.InvalidateForceLayout(Control.TreeNodeContainer);
            }
            else if (e.PropertyName == "SelectionGesture")
                Control.SelectionGesture = Element.SelectionGesture;
            else if (e.PropertyName == "FullRowSelect")
                Control.FullRowSelect = Element.FullRowSelect;
            else if (e.PropertyName == "SelectionMode")
                Control.SelectionMode = Element.SelectionMode;
            else if (e.PropertyName == "NotificationSubscriptionMode")
                Control.NotificationSubscriptionMode = Element.NotificationSubscriptionMode;
            else if (e.PropertyName == "SelectedItems")
                Control.SelectedItems = Element.SelectedItems;
            else if (e.PropertyName == "CurrentItem")
                Control.CurrentItem = Element.CurrentItem;
            else if (e.PropertyName == "SelectedItem")
                Control.SelectedItem = Element.SelectedItem;
            else if (e.PropertyName == "SelectionBackgroundColor")
                Control.SelectionBackgroundColor = Element.SelectionBackgroundColor.GetNativePlatformColor();
            else if (e.PropertyName == "SelectionForegroundColor")
                Control.SelectionForegroundColor = Element.SelectionForegroundColor.GetNativePlatformColor();
            else if (e.PropertyName == "AutoExpandMode")
                Control.AutoExpandMode = Element.AutoExpandMode;
            else if (e.PropertyName == "ItemTemplateContextType")
            {
                // The context type changes what each row binds to, the node or its data item, so
                // both expander and content views are reset.
                Control.LayoutManager.ResetTreeViewItems();
                TreeViewHelper.InvalidateForceLayout(Control.TreeNodeContainer);
            }
            else if (e.PropertyName == "IsScrollBarVisible")
            {
                Control.IsScrollBarVisible = Element.IsScrollBarVisible;
            }
            else if (e.PropertyName == "IsAnimationEnabled")
            {
                Control.IsAnimationEnabled = Element.IsAnimationEnabled;
            }
            else if (e.PropertyName == "ExpandActionTarget")
            {
                Control.ExpandActionTarget = Element.ExpandActionTarget;
            }
            else if(e.PropertyName=="ContentForegroundColor")
            {
                Control.ContentForegroundColor = Element.ContentForegroundColor.GetNativePlatformColor();
            }
            else if (e.PropertyName == "ExpanderColor")
            {
                Control.ExpanderColor = Element.ExpanderColor.GetNativePlatformColor();
            }
            else if(e.PropertyName== "CheckedItems")
            {
                // Checked items are applied only once the native control has its inner view.
                if(Control.View!=null)
                    Control.View.SetCheckedItems(Element.CheckedItems,true);
            }
            else if (e.PropertyName == "ExpanderPosition")
            {
                Control.ExpanderPosition = Element.ExpanderPosition;
            }
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            //WPF - 61211 - Resizing issue
            if (Control == null)
                return;
            // Base layout runs only when a native control exists.
            base.OnLayout(changed, left, top, right, bottom);
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, base disposal is skipped entirely.
            if (!disposing) return;
            base.Dispose(disposing);
        }


        #endregion

        #region Helper Methods

        /// <summary>
        /// Copies the Forms properties to a new native view in a fixed order. The ref parameter
        /// refers to the same instance the caller keeps.
        /// </summary>
        internal void UpdateFormsPropertiesToNativeView(ref Syncfusion.Android.TreeView.SfTreeView nativeTreeView)
        {
            //Actual properties
            nativeTreeView.ItemHeight = Element.ItemHeight;
            nativeTreeView.AutoExpandMode = Element.AutoExpandMode;
            nativeTreeView.Indentation = Element.Indentation;
            nativeTreeView.ExpanderWidth = Element.ExpanderWidth;
            nativeTreeView.ChildPropertyName = Element.ChildPropertyName;
            nativeTreeView.HierarchyPropertyDescriptors = Element.HierarchyPropertyDescriptors;
            nativeTreeView.NotificationSubscriptionMode = Element.NotificationSubscriptionMode;
            nativeTreeView.ItemsSource = Element.ItemsSource;
            // Nodes are copied only when no ItemsSource is set, so a bound source wins over
            // explicitly defined nodes.
            if (Element.ItemsSource == null)
                nativeTreeView.Nodes = Element.Nodes;
            //Gesture
            nativeTreeView.SelectionGesture = Element.SelectionGesture;
            nativeTreeView.FullRowSelect = Element.FullRowSelect;
            //Selection
            nativeTreeView.SelectionMode = Element.SelectionMode;
            //SelectedItem should be set in treeview before setting SelecteditemsSource
            nativeTreeView.SelectedItem = Element.SelectedItem;
            // CurrentItem is assigned unless the selected item already equals it: with
            // SelectedItem A and CurrentItem A, it is skipped. SelectedItems is then assigned when
            // nothing is selected, when there is no current item, or when the element already
            // holds selected items.
            if((nativeTreeView.SelectedItem==null || nativeTreeView.SelectedItem != Element.CurrentItem))
                nativeTreeView.CurrentItem = Element.CurrentItem;
            //WPF-19921 - Syncing selection between control and ViewModel (Always set SelectedItemsSource at end)
            if (nativeTreeView.SelectedItem == null || nativeTreeView.CurrentItem == null || Element.SelectedItems.Count > 0)
                nativeTreeView.SelectedItems = Element.SelectedItems;
            nativeTreeView.SelectionBackgroundColor = Element.SelectionBackgroundColor.GetNativePlatformColor();
            nativeTreeView.SelectionForegroundColor = Element.SelectionForegroundColor.GetNativePlatformColor();
            nativeTreeView.IsScrollBarVisible = Element.IsScrollBarVisible;
            nativeTreeView.IsAnimationEnabled = Element.IsAnimationEnabled;
            nativeTreeView.ExpandActionTarget = Element.ExpandActionTarget;
            nativeTreeView.ContentForegroundColor = Element.ContentForegroundColor.GetNativePlatformColor();
            nativeTreeView.ExpanderColor = Element.ExpanderColor.GetNativePlatformColor();
            nativeTreeView.ExpanderPosition = Element.ExpanderPosition;
        }

        /// <summary>
        /// Creates the native view with the given context and links it back to the Forms element
        /// through FormsTreeView. The adapter reads templates and width from that link.
        /// </summary>
        internal static Syncfusion.Android.TreeView.SfTreeView GetNativeTreeView(Syncfusion.XForms.TreeView.SfTreeView formsTreeView, Context context)
        {
            return new Syncfusion.Android.TreeView.SfTreeView(context)
            {
                FormsTreeView = formsTreeView
            };
        }
        #endregion
    }
}
