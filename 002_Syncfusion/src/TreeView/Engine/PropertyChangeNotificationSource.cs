using System.Linq;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Specifies the origin of the current notification.
    /// </summary>
    internal enum PropertyChangeNotificationSource
    {
        /// <summary>
        /// Specifies that notification originated from the TreeViewNode object itself.
        /// </summary>
        Node,

        /// <summary>
        /// Specifies that notification originated from the content of TreeViewNode.
        /// </summary>
        Content
    }
}
