using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// Defines the selection behavior in TreeView
    /// </summary>
    [Preserve(AllMembers=true)]
    public enum SelectionMode
    {
        /// <summary>
        /// Specifies that you can select a single node every time ,
        /// when you select next one ,the previous selected one will be deselected.
        /// </summary>
        Single,
        /// <summary>
        /// Specifies that you can select only one node at any point of time, the node that
        /// has already been selected will get deselected once you select another item.
        /// </summary>
        SingleDeselect,
        /// <summary>
        /// Specifies that you can select multiple nodes at the same time.
        /// </summary>
        Multiple,
        /// <summary>
        /// Specifies when you hold on shift , the nodes will be select like the nodes between the previously selected one and curently clicked
        /// one and the nodes between them will be selected.
        /// </summary>
        Extended,
        /// <summary>
        /// Specifies that you can not select any nodes.
        /// </summary>
        None
    }
}
