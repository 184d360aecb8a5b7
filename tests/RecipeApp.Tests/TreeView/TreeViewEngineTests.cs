/*
 * Exercises the Syncfusion tree view engine with no UI: a TreeUnboundCollectionView over a
 * hand-built TreeViewNodeCollection, and a TreeNestedCollectionView that builds nodes from an
 * items source through a child property. FakeTreeView is the ITreeCollectionView the views report
 * to; it records node checks, collection changes and property changes so the tests can assert
 * exactly what the engine reported. Where a view gets RootNode = new TopLevelNode(...), that node
 * holds the visible display lines, read by index in Lines. xUnit creates a fresh instance per
 * test, so each test starts from the same collapsed, unchecked tree.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Syncfusion.TreeView.Engine;
using Xunit;

namespace RecipeApp.Tests.TreeView
{
    public class TreeViewEngineTests
    {
        private readonly FakeTreeView treeView = new FakeTreeView();

        // Roots A (children A1, A2; A1 has A1a) and B (child B1).
        private readonly TreeViewNodeCollection nodes = new TreeViewNodeCollection(null);

        public TreeViewEngineTests()
        {
            nodes.Add(Node("A", Node("A1", Node("A1a")), Node("A2")));
            nodes.Add(Node("B", Node("B1")));
        }

        /// <summary>
        /// Finds a node by name anywhere in the tree; Single throws if the name is missing or
        /// repeated, so node names must stay unique.
        /// </summary>
        private TreeViewNode N(string name)
        {
            return All(nodes).Single(node => Name(node) == name);
        }

        [Fact]
        public void RecursiveCheck_GoesDownToChildrenAndUpToParents_WithMixedState()
        {
            treeView.CheckBoxMode = CheckBoxMode.Recursive;
            // The view is built only for its effect on the nodes' check handling; no reference to
            // it is kept.
            new TreeUnboundCollectionView(nodes, treeView);

            N("A").IsChecked = true;
            // Checking A cascades through every descendant and leaves the sibling root B alone.
            Assert.All(new[] { "A1", "A1a", "A2" }, name => Assert.True(N(name).IsChecked));
            Assert.False(N("B").IsChecked);

            N("A1a").IsChecked = false;
            Assert.False(N("A1").IsChecked);
            // With A1a unchecked, A1 has no checked child and turns false, while A, holding a
            // checked A2 and an unchecked A1, turns null, the mixed state.
            Assert.Null(N("A").IsChecked);
            Assert.True(N("A2").IsChecked);

            N("A1a").IsChecked = true;
            // Rechecking the last child brings both ancestors back to true.
            Assert.True(N("A1").IsChecked);
            Assert.True(N("A").IsChecked);

            // Only the user's own checks are reported.
            Assert.Equal(new[] { "A", "A1a", "A1a" }, treeView.CheckedNodes.Select(Name));
        }

        [Fact]
        public void IndividualCheck_ChangesTheNodeAlone()
        {
            treeView.CheckBoxMode = CheckBoxMode.Individual;
            new TreeUnboundCollectionView(nodes, treeView);

            N("A").IsChecked = true;

            // In Individual mode the child keeps its own state and only A is reported.
            Assert.False(N("A1").IsChecked);
            Assert.Equal(new[] { N("A") }, treeView.CheckedNodes);
        }

        [Fact]
        public void ExpandAndCollapse_ReturnTheLinesShownOrHidden_OneNodeByLevelOrAll()
        {
            // Nothing is expanded yet, so the display holds just the two roots.
            var view = new TreeUnboundCollectionView(nodes, treeView) { RootNode = new TopLevelNode(nodes) };
            Assert.Equal(2, view.RootNode.Count);

            // ExpandNode returns the number of lines added: A adds its two children, then A1 at
            // level 1 adds its one child.
            Assert.Equal(2, view.ExpandNode(N("A"), 0));
            Assert.Equal(new[] { "A", "A1", "A2", "B" }, Lines(view));
            Assert.Equal(1, view.ExpandNode(N("A1"), 1));
            // Collapsing A hides all three lines below it, A1a included, because A1 is still
            // expanded.
            Assert.Equal(3, view.CollapseNode(N("A"), 0));
            Assert.Equal(new[] { "A", "B" }, Lines(view));

            // A1 stayed expanded under the collapsed A.
            Assert.Equal(4, view.ExpandNodes(0));
            // ExpandNodes(0) opens both roots: A brings back A1, A1a and A2, and B adds B1, the
            // four lines counted.
            Assert.Equal(new[] { "A", "A1", "A1a", "A2", "B", "B1" }, Lines(view));
            // CollapseNodes(1) closes the level-1 nodes, so only A1a is hidden.
            Assert.Equal(1, view.CollapseNodes(1));
            Assert.Equal(new[] { "A", "A1", "A2", "B", "B1" }, Lines(view));
            // Level -1 means every level: collapsing all hides A1, A2 and B1 (5 lines down to 2),
            // and expanding all adds four lines, giving the full six.
            Assert.Equal(3, view.CollapseNodes(-1));
            Assert.Equal(4, view.ExpandNodes(-1));
            Assert.Equal(6, view.RootNode.Count);
        }

        [Theory]
        [InlineData(AutoExpandMode.None, 2)]
        [InlineData(AutoExpandMode.RootNodesExpanded, 5)]
        [InlineData(AutoExpandMode.AllNodesExpanded, 6)]
        public void AutoExpandMode_IsAppliedAtLoad(AutoExpandMode mode, int lines)
        {
            // The mode is applied while the view is built: None leaves the 2 roots,
            // RootNodesExpanded gives A, A1, A2, B and B1 (A1 stays closed), and AllNodesExpanded
            // gives all 6.
            treeView.AutoExpandMode = mode;
            var view = new TreeUnboundCollectionView(nodes, treeView) { RootNode = new TopLevelNode(nodes) };

            Assert.Equal(lines, view.RootNode.Count);
            // Expansion at load reports no property change to the tree view.
            Assert.Empty(treeView.PropertyChanges);
        }

        [Fact]
        public void CollectionChanges_AfterAnExpand_ReachTheViewWithDisplayLineIndices()
        {
            var view = new TreeUnboundCollectionView(nodes, treeView) { RootNode = new TopLevelNode(nodes) };
            // Expanding A and then A1 makes A1a visible, five lines in all.
            view.ExpandNode(N("A"), 0);
            view.ExpandNode(N("A1"), 1);
            // Lines: A, A1, A1a, A2, B

            N("B").ChildNodes.Add(Node("B2"));
            // B is collapsed, so adding under it changes no line and nothing is reported.
            Assert.Empty(treeView.CollectionChanges);

            N("A").ChildNodes.Add(Node("A3"));
            var change = Assert.Single(treeView.CollectionChanges);
            Assert.Same(N("A"), change.Parent);
            Assert.Equal(NotifyCollectionChangedAction.Add, change.Args.Action);
            Assert.Equal(4, change.Args.NewStartingIndex);
            Assert.Equal(1, N("A3").Level);
            Assert.Same(N("A"), N("A3").ParentNode);
            Assert.Equal(4, view.RootNode.IndexOf(N("A3")));

            nodes.Insert(1, Node("C", Node("C1")));
            Assert.Equal(5, treeView.CollectionChanges[1].Args.NewStartingIndex);

            var a1 = N("A1");
            N("A").ChildNodes.Remove(a1);
            change = treeView.CollectionChanges[2];
            Assert.Equal(NotifyCollectionChangedAction.Remove, change.Args.Action);
            Assert.Equal(1, change.Args.OldStartingIndex);
            Assert.Equal(2, change.Count);
            Assert.Null(a1.ParentNode);

            N("A").ChildNodes.Clear();
            change = treeView.CollectionChanges[3];
            // Clearing A's children is reported as a Reset counting the two lines, A2 and A3, that
            // disappear.
            Assert.Equal(NotifyCollectionChangedAction.Reset, change.Args.Action);
            Assert.Equal(2, change.Count);
            Assert.Equal(new[] { "A", "C", "B" }, Lines(view));
        }

        [Fact]
        public void BoundMode_BuildsChildNodesFromItemsSourceByChildPropertyName_AndFollowsTheData()
        {
            // Fruit's children live in its Children collection, the property that
            // ChildPropertyName names for the nested view.
            var fruit = new Food("Fruit", new Food("Apple"), new Food("Pear"));
            var source = new ObservableCollection<Food> { fruit, new Food("Bread") };
            treeView.ChildPropertyName = "Children";

            var view = new TreeNestedCollectionView(source, treeView);
            view.RootNode = new TopLevelNode(view.Nodes);

            // Each node's Content is the data item itself; Pear sits at level 1, and Bread, having
            // no children, has no child nodes.
            Assert.Equal(new[] { fruit, source[1] }, view.Nodes.Select(node => node.Content));
            Assert.Equal(new[] { "Apple", "Pear" }, view.Nodes[0].ChildNodes.Select(Name));
            Assert.Equal(1, view.Nodes[0].ChildNodes[1].Level);
            Assert.False(view.Nodes[1].HasChildNodes);

            view.ExpandNode(view.Nodes[0], 0);
            // Both data changes are followed: Plum becomes a child node and, with Fruit expanded,
            // a visible line, and Bread's removal drops its root line.
            fruit.Children.Add(new Food("Plum"));
            source.RemoveAt(1);

            Assert.Equal(new[] { "Fruit", "Apple", "Pear", "Plum" }, Lines(view));
            Assert.Equal(3, treeView.CollectionChanges[0].Args.NewStartingIndex);
        }

        [Fact]
        public void BoundMode_CheckedItemsFollowTheCheckStates()
        {
            var apple = new Food("Apple");
            var fruit = new Food("Fruit", apple, new Food("Pear"));
            treeView.ChildPropertyName = "Children";
            treeView.CheckBoxMode = CheckBoxMode.Recursive;
            var view = new TreeNestedCollectionView(new[] { fruit }, treeView);
            var checkedItems = new ObservableCollection<object> { apple };

            // Apple's node starts checked because Apple is in the collection handed over.
            view.SetCheckedItems(checkedItems, false);
            Assert.True(view.Nodes[0].ChildNodes[0].IsChecked);

            view.Nodes[0].IsChecked = true;
            // Checking Fruit recursively checks Apple and Pear; the collection then holds all
            // three data items, Apple only once.
            Assert.Equal(new object[] { apple, fruit, fruit.Children[1] }, checkedItems.OrderBy(item => ((Food)item).Name));

            checkedItems.Remove(apple);
            // The link also runs the other way: removing Apple from the collection unchecks its
            // node.
            Assert.False(view.Nodes[0].ChildNodes[0].IsChecked);
        }

        /// <summary>
        /// Builds a node whose Content is the name, with the given children added in order.
        /// </summary>
        private static TreeViewNode Node(string name, params TreeViewNode[] children)
        {
            var node = new TreeViewNode { Content = name };
            foreach (var child in children)
                node.ChildNodes.Add(child);
            return node;
        }

        private static string Name(TreeViewNode node)
        {
            // Unbound nodes carry their name as Content; bound ones carry a Food.
            return node.Content as string ?? ((Food)node.Content).Name;
        }

        private static IEnumerable<TreeViewNode> All(IEnumerable<TreeViewNode> nodes)
        {
            // Depth-first, parent before children, over every node whether or not it is expanded.
            return nodes.SelectMany(node => new[] { node }.Concat(All(node.ChildNodes)));
        }

        private static string[] Lines(TreeCollectionView view)
        {
            // Reads the visible lines in order through RootNode's indexer, so only the expanded
            // parts of the tree appear.
            return Enumerable.Range(0, view.RootNode.Count).Select(line => Name(view.RootNode[line])).ToArray();
        }

        public class Food
        {
            public Food(string name, params Food[] children)
            {
                Name = name;
                // Observable, so the bound view can follow adds and removes made after it is
                // built.
                Children = new ObservableCollection<Food>(children);
            }

            public string Name { get; }

            public ObservableCollection<Food> Children { get; }
        }

        /// <summary>
        /// The tree view side of the engine: records what the engine tells it.
        /// </summary>
        internal class FakeTreeView : ITreeCollectionView
        {
            /// <summary>
            /// Every node passed to RaiseNodeCheckedEvent, in order, with duplicates kept.
            /// </summary>
            public List<TreeViewNode> CheckedNodes { get; } = new List<TreeViewNode>();

            /// <summary>
            /// One entry per Node_CollectionChanged call: the parent node, the line count the
            /// engine passes and the event args, whose indices are display lines.
            /// </summary>
            public List<(TreeViewNode Parent, int Count, NotifyCollectionChangedEventArgs Args)> CollectionChanges { get; } = new List<(TreeViewNode, int, NotifyCollectionChangedEventArgs)>();

            public List<string> PropertyChanges { get; } = new List<string>();

            public AutoExpandMode AutoExpandMode { get; set; }

            public NotificationSubscriptionMode NotificationSubscriptionMode { get; set; } = NotificationSubscriptionMode.CollectionChange;

            public string ChildPropertyName { get; set; }

            public HierarchyPropertyDescriptors HierarchyPropertyDescriptors { get; set; }

            public object ItemsSource { get; set; }

            public CheckBoxMode CheckBoxMode { get; set; }

            public ICommand LoadOnDemandCommand { get; set; }

            public void ExpandNode(TreeViewNode treeNode)
            {
            }

            public void Node_PropertyChanged(TreeViewNode node, PropertyChangeNotificationSource notificationSource, PropertyChangedEventArgs e)
            {
                PropertyChanges.Add(e.PropertyName);
            }

            public void Node_CollectionChanged(TreeViewNode node, int count, NotifyCollectionChangedEventArgs e)
            {
                CollectionChanges.Add((node, count, e));
            }

            public void ChildItemsSourceChanged(TreeViewNode node, int oldChildNodesCount, int newChildNodesCount, PropertyChangedEventArgs e)
            {
            }

            public void RaiseNodeCheckedEvent(TreeViewNode treeNode)
            {
                CheckedNodes.Add(treeNode);
            }
        }
    }
}
