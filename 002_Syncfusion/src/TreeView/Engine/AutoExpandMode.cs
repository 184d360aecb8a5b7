using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Defines the auto expand mode.
    /// </summary>
    [Preserve(AllMembers = true)]	
    public enum AutoExpandMode
    {
        /// <summary>
        /// Specifies that no nodes will be initially expanded.
        /// </summary>
        None,
        
        /// <summary>
        /// Specifies that only the initial-level of nodes will be expanded when TreeView is initially loaded.
        /// </summary>
        RootNodesExpanded,
        
        /// <summary>
        /// Specifies that all the nodes will be expanded when TreeView is initially loaded.
        /// </summary>
        AllNodesExpanded
    }
}
