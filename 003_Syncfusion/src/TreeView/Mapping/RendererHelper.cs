/*
 * Turns a Xamarin.Forms DataTemplate into a Forms View that the tree view can host inside a native
 * row.
 */
using Syncfusion.XForms.TreeView;
using Syncfusion.TreeView.Engine;
using Android.Graphics;
using Android.Content;

using Android.Graphics.Drawables;
using Android.Widget;
using RadioButton = Android.Widget.RadioButton;
using Android.Views;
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
    internal static class RendererHelper
    {
        internal static Xamarin.Forms.View GetViewFromTemplate(this DataTemplate template)
        {
            var view = template.CreateContent();
            // A template whose root is a ViewCell yields the cell's inner View. Any other root is
            // cast directly to View, so content that is not a View throws InvalidCastException.
            if (view is ViewCell)
                return (view as ViewCell).View;
            return (Xamarin.Forms.View)view;
        }
    }
}
