using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// Defines the touch gestures in tree view.
    /// </summary>
    [Preserve(AllMembers = true)]
    public enum TouchGesture
    {
        /// <summary>
        /// Declaration order sets the values 0, 1 and 2.
        /// </summary>
        Tap,
        DoubleTap,
        Hold
    }
}
