using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// Defines the type of the Item DataContext in the ContextualItemTemplate of SfTreeView
    /// </summary>
    [Preserve(AllMembers = true)]
    public enum ItemTemplateContextType
    {
        /// <summary>
        /// Specifies the type of the node across whole SfTreeView.
        /// </summary>
        Node,


        /// <summary>
        /// Specifies the type of the instance of the node's Content property.
        /// </summary>
        Item
    }
}
