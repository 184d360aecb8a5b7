/*
 * Renders the Xamarin.Forms SfTreeView through its Android renderer and checks the rows and
 * behaviour a user sees. Each test builds the Forms control, usually through Groceries, wraps it
 * in a TreeViewScreen and then reads the laid-out rows or touches them, with the whole body run
 * inside OnUiThread. Node and OnUiThread come from TreeViewScreen through the static using; Names
 * lists the visible rows in order, Rows and Row give their views, and Native is the Android tree
 * view behind the control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Android.App;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static RecipeApp.Tests.TreeViewAndroid.TreeViewScreen;
using SelectionMode = Syncfusion.XForms.TreeView.SelectionMode;

namespace RecipeApp.Tests.TreeViewAndroid
{
    public class TreeViewRendererTests
    {
        /// <summary>Fruits (Apple, Pear (Williams)), Vegetables (Leek).</summary>
        static SfTreeView Groceries(AutoExpandMode autoExpandMode = AutoExpandMode.None)
        {
            // Collapsed by default, so only the two roots show unless a mode is passed.
            var treeView = new SfTreeView { AutoExpandMode = autoExpandMode };
            treeView.Nodes.Add(Node("Fruits", Node("Apple"), Node("Pear", Node("Williams"))));
            treeView.Nodes.Add(Node("Vegetables", Node("Leek")));
            return treeView;
        }

        [Fact]
        public void RowsAreLaidOutForTheVisibleNodesIndentedByLevel() => OnUiThread(() =>
        {
            var screen = new TreeViewScreen(Groceries(AutoExpandMode.AllNodesExpanded));

            Assert.Equal(new[] { "Fruits", "Apple", "Pear", "Williams", "Vegetables", "Leek" }, screen.Names);
            // Rows are 40 high and stacked from the top, and each level indents the node view by
            // 30, so Williams at level 2 sits at 60.
            Assert.Equal(new[] { 0, 40, 80, 120, 160, 200 }, screen.Rows.Select(row => row.Element.Top));
            Assert.Equal(new[] { 0, 30, 30, 60, 0, 30 }, screen.Rows.Select(row => row.TreeNodeView.Left));
        });

        [Fact]
        public void TheScrollViewFillsATreeViewLaidOutBelowTheTopOfItsParent() => OnUiThread(() =>
        {
            var screen = new TreeViewScreen(Groceries());

            // Android's Layout takes left, top, right and bottom, so the tree view is 360 wide and
            // 400 − 100 = 300 high.
            screen.Native.Layout(0, 100, 360, 400);

            var scrollView = screen.Native.ExtendedScrollView;
            // The scroll view is placed relative to the tree view, at 0,0, and fills its 360 × 300
            // without the parent's offset.
            Assert.Equal(new[] { 0, 0, 360, 300 }, new[] { scrollView.Left, scrollView.Top, scrollView.Width, scrollView.Height });
        });

        /// <summary>
        /// With Expander as the target only a tap on the expander toggles, with or without
        /// animation; with Node a tap on the row itself toggles.
        /// </summary>
        [Theory]
        [InlineData(ExpandActionTarget.Expander, true, true, false)]
        [InlineData(ExpandActionTarget.Expander, true, true, true)]
        [InlineData(ExpandActionTarget.Expander, false, false, false)]
        [InlineData(ExpandActionTarget.Node, false, true, false)]
        public void TappingTogglesTheNodePerExpandActionTarget(ExpandActionTarget target, bool tapExpander, bool toggles, bool isAnimationEnabled) => OnUiThread(() =>
        {
            var treeView = Groceries();
            treeView.ExpandActionTarget = target;
            treeView.IsAnimationEnabled = isAnimationEnabled;
            var events = new List<string>();
            treeView.NodeExpanded += (sender, e) => events.Add("expanded " + e.Node.Content);
            treeView.NodeCollapsed += (sender, e) => events.Add("collapsed " + e.Node.Content);
            var screen = new TreeViewScreen(treeView);

            void Tap()
            {
                if (tapExpander)
                    screen.TapExpander("Fruits");
                else
                    screen.TapNode("Fruits");
            }

            Tap();
            // Expanding Fruits shows Apple and Pear, but not Pear's child Williams.
            Assert.Equal(toggles ? new[] { "Fruits", "Apple", "Pear", "Vegetables" } : new[] { "Fruits", "Vegetables" }, screen.Names);

            Thread.Sleep(300); // a second tap on the row within 250 ms is a double tap
            Tap();
            // The second tap collapses Fruits again; exactly one NodeExpanded and one
            // NodeCollapsed are raised, or none when the tap misses the target.
            Assert.Equal(new[] { "Fruits", "Vegetables" }, screen.Names);
            Assert.Equal(toggles ? new[] { "expanded Fruits", "collapsed Fruits" } : new string[0], events);
        });

        [Fact]
        public void NodeExpandingCanCancelTheExpand() => OnUiThread(() =>
        {
            var treeView = Groceries();
            // Setting Cancel in NodeExpanding stops the expand: no new rows, IsExpanded stays
            // false and NodeExpanded never fires.
            treeView.NodeExpanding += (sender, e) => e.Cancel = true;
            bool expanded = false;
            treeView.NodeExpanded += (sender, e) => expanded = true;
            var screen = new TreeViewScreen(treeView);

            screen.TapExpander("Fruits");

            Assert.Equal(new[] { "Fruits", "Vegetables" }, screen.Names);
            Assert.False(treeView.Nodes[0].IsExpanded);
            Assert.False(expanded);
        });

        [Fact]
        public void ExpandAndCollapseMethodsGoThroughTheDependencyService() => OnUiThread(() =>
        {
            var treeView = Groceries();
            var screen = new TreeViewScreen(treeView);

            // The control's own methods change the rendered rows; ExpandNodes(0) below opens only
            // the roots, leaving Williams hidden under Pear.
            treeView.ExpandAll();
            Assert.Equal(new[] { "Fruits", "Apple", "Pear", "Williams", "Vegetables", "Leek" }, screen.Names);
            treeView.CollapseAll();
            Assert.Equal(new[] { "Fruits", "Vegetables" }, screen.Names);
            treeView.ExpandNode(treeView.Nodes[1]);
            Assert.Equal(new[] { "Fruits", "Vegetables", "Leek" }, screen.Names);
            treeView.CollapseNode(treeView.Nodes[1]);
            Assert.Equal(new[] { "Fruits", "Vegetables" }, screen.Names);
            treeView.ExpandNodes(0);
            Assert.Equal(new[] { "Fruits", "Apple", "Pear", "Vegetables", "Leek" }, screen.Names);
            treeView.CollapseNodes(0);
            Assert.Equal(new[] { "Fruits", "Vegetables" }, screen.Names);
        });

        [Fact]
        public void CheckingARowsBoxInRecursiveModeChecksParentAndChildren() => OnUiThread(() =>
        {
            var treeView = Groceries(AutoExpandMode.AllNodesExpanded);
            treeView.CheckBoxMode = CheckBoxMode.Recursive;
            // Each row's template holds one CheckBox bound two-way to the node's IsChecked, so
            // ticking the box checks the node.
            treeView.ItemTemplate = new DataTemplate(() =>
            {
                var checkBox = new CheckBox();
                checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
                return new StackLayout { Children = { checkBox } };
            });
            var checkedEvents = new List<string>();
            treeView.NodeChecked += (sender, e) => checkedEvents.Add(e.Node.Content + " " + e.Node.IsChecked);
            var screen = new TreeViewScreen(treeView);
            // Takes the row's CheckBox out of the native content view: its first child is the
            // template's renderer, whose Element is the StackLayout.
            CheckBox Box(string name) => (CheckBox)((StackLayout)((IVisualElementRenderer)screen.Row(name).TreeNodeView.ContentView.GetChildAt(0)).Element).Children[0];

            Box("Fruits").IsChecked = true;
            // Recursive mode carries the check down to Williams, two levels below, and its bound
            // box follows.
            Assert.Equal(new[] { "Fruits", "Apple", "Pear", "Williams" }, treeView.GetCheckedNodes().Select(node => node.Content));
            Assert.True(Box("Williams").IsChecked);

            Box("Apple").IsChecked = false;
            // Unticking Apple leaves Fruits partly checked (null), and only the user's two changes
            // raise NodeChecked.
            Assert.Null(treeView.Nodes[0].IsChecked);
            Assert.Equal(new[] { "Pear", "Williams" }, treeView.GetCheckedNodes().Select(node => node.Content));
            Assert.Equal(new[] { "Fruits True", "Apple False" }, checkedEvents);
        });

        /// <summary>
        /// The taps go Apple, Pear, pause, Pear: Single keeps Pear, SingleDeselect drops Pear on
        /// the repeat and leaves nothing, Multiple toggles Pear off and keeps Apple, and None
        /// selects nothing.
        /// </summary>
        [Theory]
        [InlineData(SelectionMode.Single, new[] { "Pear" }, "Pear")]
        [InlineData(SelectionMode.SingleDeselect, new string[0], null)]
        [InlineData(SelectionMode.Multiple, new[] { "Apple" }, "Apple")]
        [InlineData(SelectionMode.None, new string[0], null)]
        public void TappingNodesSelectsPerSelectionMode(SelectionMode mode, string[] selected, string selectedItem) => OnUiThread(() =>
        {
            var treeView = Groceries(AutoExpandMode.AllNodesExpanded);
            treeView.SelectionMode = mode;
            var screen = new TreeViewScreen(treeView);

            screen.TapNode("Apple");
            screen.TapNode("Pear");
            Thread.Sleep(300); // a second tap on the row within 250 ms is a double tap
            screen.TapNode("Pear");

            Assert.Equal(selected, treeView.SelectedItems.Select(item => ((TreeViewNode)item).Content));
            Assert.Equal(selectedItem, (treeView.SelectedItem as TreeViewNode)?.Content);
            // The rows' own IsSelectedItem must agree with SelectedItems.
            Assert.Equal(selected, screen.Rows.Where(row => row.IsSelectedItem).Select(row => row.Node.Content));
        });

        /// <summary>
        /// Tap selects Apple and the first Pear tap but not the double tap; DoubleTap selects only
        /// Pear; Hold selects only Williams, whose touch with 600 passed counts as neither a tap
        /// nor a double tap.
        /// </summary>
        [Theory]
        [InlineData(TouchGesture.Tap, new[] { "Apple", "Pear" })]
        [InlineData(TouchGesture.DoubleTap, new[] { "Pear" })]
        [InlineData(TouchGesture.Hold, new[] { "Williams" })]
        public void TheSelectionGestureSelectsTheNode(TouchGesture gesture, string[] selected) => OnUiThread(() =>
        {
            var treeView = Groceries(AutoExpandMode.AllNodesExpanded);
            treeView.SelectionMode = SelectionMode.Multiple;
            treeView.SelectionGesture = gesture;
            var screen = new TreeViewScreen(treeView);

            screen.TapNode("Apple");
            screen.TapNode("Pear");
            screen.TapNode("Pear"); // within 250 ms of the first: the two taps are a double tap (and the first a tap)
            screen.TapNode("Williams", 600);

            Assert.Equal(selected, treeView.SelectedItems.Select(item => ((TreeViewNode)item).Content));
        });

        [Fact]
        public void SelectionChangingCanCancelTheSelection() => OnUiThread(() =>
        {
            var treeView = Groceries();
            // Cancelling SelectionChanging leaves SelectedItems empty, the row unselected and
            // SelectionChanged unraised.
            treeView.SelectionChanging += (sender, e) => e.Cancel = true;
            bool changed = false;
            treeView.SelectionChanged += (sender, e) => changed = true;
            var screen = new TreeViewScreen(treeView);

            screen.TapNode("Fruits");

            Assert.Empty(treeView.SelectedItems);
            Assert.False(screen.Row("Fruits").IsSelectedItem);
            Assert.False(changed);
        });

        [Fact]
        public void NodesAddedOrRemovedAtRunTimeAddOrRemoveRows() => OnUiThread(() =>
        {
            // Roots are expanded, so new children of Fruits show at once.
            var treeView = Groceries(AutoExpandMode.RootNodesExpanded);
            var screen = new TreeViewScreen(treeView);

            treeView.Nodes.Add(Node("Bread"));
            treeView.Nodes[0].ChildNodes.Insert(0, Node("Banana"));
            // Bread is appended after Leek, and Banana goes first under Fruits.
            Assert.Equal(new[] { "Fruits", "Banana", "Apple", "Pear", "Vegetables", "Leek", "Bread" }, screen.Names);

            treeView.Nodes[0].ChildNodes.RemoveAt(1);
            // RemoveAt(1) under Fruits drops Apple, since Banana is now first; the root
            // RemoveAt(1) drops Vegetables along with its Leek row.
            treeView.Nodes.RemoveAt(1);
            Assert.Equal(new[] { "Fruits", "Banana", "Pear", "Bread" }, screen.Names);

            treeView.Nodes.Clear();
            Assert.Empty(screen.Names);
        });

        [Fact]
        public void AChildItemsSourceChangeBeforeTheTreeViewIsInAWindowIsLeftToItsLoad() => OnUiThread(() =>
        {
            // The native Android control, built on a bare Activity and never attached to a window.
            var treeView = new Syncfusion.Android.TreeView.SfTreeView(new Activity());
            treeView.Nodes.Add(Node("Fruits"));

            ((ITreeCollectionView)treeView).ChildItemsSourceChanged(treeView.Nodes[0], 0, 2, new PropertyChangedEventArgs("ChildItemsSource"));

            // IsViewLoaded staying false shows the change did not force a load while the view is
            // outside a window.
            Assert.False(treeView.IsViewLoaded);
        });

        [Fact]
        public void BringIntoViewScrollsToTheNode() => OnUiThread(() =>
        {
            var treeView = new SfTreeView();
            for (int i = 0; i < 30; i++)
                treeView.Nodes.Add(Node("Item " + i));
            var screen = new TreeViewScreen(treeView);
            // Only 10 of the 30 nodes have rows at first, so rows exist only for what is on
            // screen.
            Assert.Equal(10, screen.Names.Length);

            treeView.BringIntoView(treeView.Nodes[15]);

            // Item 15 starts at 15 × 40 = 600, so the scroll lands there; the rows then cover
            // items 15 to 24, with Item 15 at the top of the screen.
            Assert.Equal(600, screen.Native.ExtendedScrollView.ScrollY);
            Assert.Equal(Enumerable.Range(15, 10).Select(i => "Item " + i), screen.Names);
            var location = new int[2];
            screen.Row("Item 15").Element.GetLocationOnScreen(location);
            Assert.Equal(0, location[1]);
        });
    }
}
