/*
 * Builds a tree of nodes from bound data and keeps it in step with that data. Each item becomes a
 * node whose children are read by reflection from a named property and built recursively, depth
 * first. Collection handlers patch or rebuild node lists, and property handlers rebuild a node's
 * subtree when its child property changes. Every handler's undo action sits in one dictionary,
 * which Dispose runs in full.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// The view over bound data: a node for each item of ItemsSource, its child nodes from the
    /// item's ChildPropertyName (or the property its HierarchyPropertyDescriptor names). Changes of
    /// the data reach the nodes per NotificationSubscriptionMode; the root list is always followed.
    /// </summary>
    internal class TreeNestedCollectionView : TreeCollectionView
    {
        /// <summary>
        /// Undoes each subscription, keyed by the node collection or the node it feeds.
        /// </summary>
        private readonly Dictionary<object, Action> unsubscribe = new Dictionary<object, Action>();

        /// <summary>
        /// The root nodes are filled before the root list is followed, and Load runs last, once the
        /// whole tree exists.
        /// </summary>
        internal TreeNestedCollectionView(IEnumerable source, ITreeCollectionView treeView) : base(new TreeViewNodeCollection(null), treeView)
        {
            AddNodes(Nodes, source, 0);
            Follow(source, Nodes);
            Load();
        }

        public override void Dispose()
        {
            // Each action unhooks one handler; clearing afterwards means a second Dispose runs
            // none of them again.
            foreach (var action in unsubscribe.Values)
                action();
            unsubscribe.Clear();
            base.Dispose();
        }

        private void AddNodes(TreeViewNodeCollection nodes, IEnumerable items, int index)
        {
            // The index advances per item, so a batch keeps source order: two items added at 3
            // become nodes 3 and 4.
            foreach (var item in items)
                nodes.Insert(index++, CreateNode(item));
        }

        private TreeViewNode CreateNode(object item)
        {
            var node = new TreeViewNode { Content = item };
            // Children are built before the handler is attached, so the whole subtree exists by
            // the time CreateNode returns.
            LoadChildNodes(node);
            var notifier = item as INotifyPropertyChanged;
            if (notifier != null && TreeView.NotificationSubscriptionMode.HasFlag(NotificationSubscriptionMode.PropertyChange))
            {
                PropertyChangedEventHandler handler = (sender, e) => OnContentPropertyChanged(node, e);
                notifier.PropertyChanged += handler;
                unsubscribe[node] = () => notifier.PropertyChanged -= handler;
            }
            return node;
        }

        private void LoadChildNodes(TreeViewNode node)
        {
            var name = ChildPropertyName(node.Content);
            // A missing property, a null value or a value that is not IEnumerable all give null,
            // and the node then gets no children.
            var children = string.IsNullOrEmpty(name) ? null : node.Content.GetType().GetRuntimeProperty(name)?.GetValue(node.Content) as IEnumerable;
            if (children != null)
                AddNodes(node.ChildNodes, children, 0);
            // Follow runs even when children is null; it still drops any earlier subscription on
            // these child nodes before returning.
            if (TreeView.NotificationSubscriptionMode.HasFlag(NotificationSubscriptionMode.CollectionChange))
                Follow(children, node.ChildNodes);
        }

        private string ChildPropertyName(object item)
        {
            // The first descriptor whose TargetType the item is an instance of wins, base types
            // included; with no descriptors, no match or a null name on the match, the control's
            // ChildPropertyName applies.
            return TreeView.HierarchyPropertyDescriptors?.FirstOrDefault(descriptor => descriptor.TargetType != null && descriptor.TargetType.IsInstanceOfType(item))?.ChildPropertyName ?? TreeView.ChildPropertyName;
        }

        /// <summary>
        /// Mirrors the changes of a data list in its nodes.
        /// </summary>
        private void Follow(IEnumerable items, TreeViewNodeCollection nodes)
        {
            Action previous;
            // Dropping the old handler first lets a rebuilt child list replace its subscription
            // instead of stacking a second one.
            if (unsubscribe.TryGetValue(nodes, out previous))
                previous();
            unsubscribe.Remove(nodes);
            var notifier = items as INotifyCollectionChanged;
            if (notifier == null)
                return;
            NotifyCollectionChangedEventHandler handler = (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                    AddNodes(nodes, e.NewItems, e.NewStartingIndex);
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    // Each removal shifts the next node down, so removing at one index takes out
                    // the whole run: start 2 with two items removes the former nodes 2 and 3.
                    for (int i = 0; i < e.OldItems.Count; i++)
                        nodes.RemoveAt(e.OldStartingIndex);
                }
                else
                {
                    // Reset, Replace and Move all rebuild the nodes from the list's current
                    // contents.
                    nodes.Clear();
                    AddNodes(nodes, items, 0);
                }
            };
            notifier.CollectionChanged += handler;
            unsubscribe[nodes] = () => notifier.CollectionChanged -= handler;
        }

        private void OnContentPropertyChanged(TreeViewNode node, PropertyChangedEventArgs e)
        {
            // A change of the child property replaces the whole subtree, which through
            // LoadChildNodes also re-follows the new list; any other property goes to the control.
            if (e.PropertyName == ChildPropertyName(node.Content))
            {
                node.ChildNodes.Clear();
                LoadChildNodes(node);
            }
            else
                TreeView.Node_PropertyChanged(node, PropertyChangeNotificationSource.Content, e);
        }
    }
}
