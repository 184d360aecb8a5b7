using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// Defines the types of item.
    /// </summary>
    [Preserve(AllMembers = true)]
    public enum ItemType
    {
        /// <summary>
        /// Specifies the item type is node.
        /// </summary>
        Node
    }
}
