using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// Defines what action triggers node expanding and collapsing.
    /// </summary>
    [Preserve(AllMembers = true)]
    public enum ExpandActionTarget
    {
        /// <summary>
        /// Specifies that expander should be used for expanding and collapsing a node.
        /// </summary>
        Expander,

        /// <summary>
        /// Specifies that a node should be used for expanding and collapsing a node.
        /// </summary>
        Node
    }
}
