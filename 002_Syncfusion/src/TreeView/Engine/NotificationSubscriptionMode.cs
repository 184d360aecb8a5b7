using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Defines the notification subscription mode of the tree view node.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Flags]
    public enum NotificationSubscriptionMode
    {
        /// <summary>
        /// Specifies the bubbling of no notification from children.
        /// </summary>
        None = 1,

        /// <summary>
        /// Specifies the bubbling of collection changed notifications from children.
        /// </summary>
        CollectionChange = 2,

        /// <summary>
        /// Specifies the bubbling of property changed notifications from children.
        /// </summary>
        PropertyChange = 4
    }
}
