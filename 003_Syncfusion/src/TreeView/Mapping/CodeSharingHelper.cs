/*
 * Bridges Xamarin.Forms content hosted inside native Android rows. It pushes a data item into the
 * Forms element behind a renderer, converts Forms colors to Android colors, and lays a hosted
 * Forms element out at a given size. Both renderer helpers do nothing when the view passed in is
 * not an IVisualElementRenderer.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Syncfusion.XForms.TreeView;
using Android.Widget;
using RadioButton = Android.Widget.RadioButton;
using Orientation = Android.Widget.Orientation;
using Android.Views.InputMethods;
using Xamarin.Forms.Platform.Android;
using Android.Database;
using Xamarin.Forms;
using Android.Runtime;
using Xamarin.Forms.Internals;

namespace Syncfusion.TreeView.Mapping
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal static class CodeSharingHelper
    {
        internal static void UpdateValue(global::Android.Views.View view, object itemData)
        {
            // Views not produced by a Forms renderer are left untouched. Otherwise, assigning
            // BindingContext makes the template's bindings resolve against itemData.
            var viewRenderer = view as IVisualElementRenderer;
            if (viewRenderer != null)
            {
                (viewRenderer.Element as BindableObject).BindingContext = itemData;
            }
        }

        internal static global::Android.Graphics.Color GetNativePlatformColor(this Xamarin.Forms.Color color)
        {
            return color.ToAndroid();
        }

        internal static void UpdateTemplateLayout(object elementRenderer, double width, double height)
        {
            var viewRenderer = elementRenderer as IVisualElementRenderer;
            // Lays the element out at origin (0,0) with the width and height exactly as the caller
            // passes them, whatever their units.
            if (viewRenderer != null && viewRenderer.Element != null)
                viewRenderer.Element.Layout(new Rectangle(0, 0, width, height));
        }
    }
}
