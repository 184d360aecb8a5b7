/*
 * Defines the event argument types that a tree view control passes to handlers of node checking,
 * expansion and collapse, selection change and touch events. Each type carries either the affected
 * TreeViewNode or the lists of items added to and removed from the selection. The "ing" variants
 * add a settable Cancel flag, which the raising code can read back after the handlers return. The
 * constructors are internal, so only code in this assembly creates these objects. Every property
 * except Cancel and Handled is fixed at construction.
 */
using System;
using System.Collections.Generic;
using Syncfusion.TreeView.Engine;
using Xamarin.Forms;

namespace Syncfusion.XForms.TreeView
{
    public class NodeCheckedEventArgs : EventArgs
    {
        internal NodeCheckedEventArgs(TreeViewNode node)
        {
            Node = node;
        }

        public TreeViewNode Node { get; }
    }

    public class NodeExpandingCollapsingEventArgs : EventArgs
    {
        internal NodeExpandingCollapsingEventArgs(TreeViewNode node)
        {
            Node = node;
        }

        public TreeViewNode Node { get; }

        public bool Cancel { get; set; }
    }

    public class NodeExpandedCollapsedEventArgs : EventArgs
    {
        internal NodeExpandedCollapsedEventArgs(TreeViewNode node)
        {
            Node = node;
        }

        public TreeViewNode Node { get; }
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The lists are stored as given, with no copy, so these args share them with the code that
        /// built them.
        /// </summary>
        internal ItemSelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    /// <summary>
    /// Changing inherits the two lists from Changed and adds only Cancel, so a handler written for
    /// the base type can also read a Changing event's lists.
    /// </summary>
    public class ItemSelectionChangingEventArgs : ItemSelectionChangedEventArgs
    {
        internal ItemSelectionChangingEventArgs(IList<object> addedItems, IList<object> removedItems) : base(addedItems, removedItems)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Position is where the item was touched; Handled set by a handler skips the control's own action.
    /// </summary>
    public class ItemTappedEventArgs : EventArgs
    {
        internal ItemTappedEventArgs(TreeViewNode node, Point position)
        {
            Node = node;
            Position = position;
        }

        public TreeViewNode Node { get; }

        public Point Position { get; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// Double tap and hold reuse Node, Position and Handled from a single tap, so code that takes
    /// an ItemTappedEventArgs also accepts these.
    /// </summary>
    public class ItemDoubleTappedEventArgs : ItemTappedEventArgs
    {
        internal ItemDoubleTappedEventArgs(TreeViewNode node, Point position) : base(node, position)
        {
        }
    }

    public class ItemHoldingEventArgs : ItemTappedEventArgs
    {
        internal ItemHoldingEventArgs(TreeViewNode node, Point position) : base(node, position)
        {
        }
    }
}
