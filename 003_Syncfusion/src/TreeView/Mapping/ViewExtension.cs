/*
 * Builds Android views for Xamarin.Forms views. A renderer is created for the Forms view using the
 * context of an existing native view, and the Forms view is attached to a parent element. The
 * Forms view is then measured and laid out at a fixed size, and the renderer's native view is
 * returned for insertion into a tree row.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Content;
using Syncfusion.Android.TreeView;
using Xamarin.Forms.Internals;
using Android.Runtime;

namespace Syncfusion.TreeView.Mapping
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal static class ViewExtension
    {
        internal static global::Android.Views.View ConvertFormsToNativeView(XForms.TreeView.SfTreeView formsTreeView, Xamarin.Forms.View view, double width, double height, global::Android.Views.View nativeView)
        {
            // Width and height are truncated to int, so 120.7 becomes 120. The same truncated
            // sizes feed both Measure and Layout.
            var layoutSize = new ViewGroup.LayoutParams((int)width, (int)height);
            var layoutRenderer = GetNativeRendererForFormsView(view, (VisualElement)formsTreeView.Parent, nativeView);
            view.Measure(layoutSize.Width, layoutSize.Height);
            view.Layout(new Xamarin.Forms.Rectangle(0, 0, layoutSize.Width, layoutSize.Height));
            return layoutRenderer.View;
        }

        /// <summary>
        /// A new renderer is always created with the native view's context.
        /// </summary>
        internal static IVisualElementRenderer GetNativeRendererForFormsView(Xamarin.Forms.View view, VisualElement parent, global::Android.Views.View nativeView)
        {
            var renderer = Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(view, nativeView.Context);
            // The view is given its parent before the renderer is registered on it, so the hosted
            // view sits in the Forms element tree under the tree view's parent.
            view.Parent = parent;
            Xamarin.Forms.Platform.Android.Platform.SetRenderer(view, renderer);
            return renderer;
        }
    }
}
