using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Defines the check box behavior in SfTreeView. 
    /// </summary>
    [Preserve(AllMembers = true)]	
    public enum CheckBoxMode
    {
        /// <summary>
        /// Specifies that the condition when nodes (parent or children) are not checked.
        /// </summary>
        None,

        /// <summary>
        /// Specifies that all the individual nodes (both parent and child nodes) are checked. 
        /// </summary>
        Individual,

        /// <summary>
        /// Specifies that both the parent and child nodes are checked individually. 
        /// For example, while checking a parent node, you can carry out the checking of its immediate child nodes.
        /// At the same time, if you check or uncheck any of the child nodes, the parent node's checked state is
        /// appropriately adjusted.
        /// </summary>
        Recursive
    }
}
