using Xamarin.Forms;
using Xamarin.Forms.Internals;
namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// Defines the expander position in a parent node.
    /// </summary>
    [Preserve(AllMembers=true)]
    public enum ExpanderPosition
    {
        /// <summary>
        /// Represents the expander position at the start area in parent node.
        /// </summary>
        Start,
        /// <summary>
        /// Represents the expander position at the end area in parent node.
        /// </summary>
        End
    }
}
