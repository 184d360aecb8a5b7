/*
 * Exposes the tree view's settings as bindable properties with fixed defaults, its events, and
 * methods that act on the native control. The public methods resolve the platform's
 * ITreeViewDependencyService on every call and pass it NativeObject, so they reach the native view
 * only after the renderer has set that property; before then they pass null. The internal Raise
 * methods build one event args object, run every handler on it and return its Cancel or Handled
 * value to the renderer, which decides from that whether to go on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Syncfusion.TreeView.Engine;
using Xamarin.Forms;

namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// The tree view control. Its platform renderer copies these properties to the native tree view,
    /// sets NativeObject to it and raises the events through the Raise* methods; the methods below
    /// hand over to the platform's ITreeViewDependencyService.
    /// </summary>
    public class SfTreeView : View
    {
        /// <summary>
        /// Each node row defaults to a height of 40.
        /// </summary>
        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(SfTreeView), 40d);

        /// <summary>
        /// Indentation and ExpanderWidth both default to 30.
        /// </summary>
        public static readonly BindableProperty IndentationProperty = BindableProperty.Create(nameof(Indentation), typeof(double), typeof(SfTreeView), 30d);

        public static readonly BindableProperty ExpanderWidthProperty = BindableProperty.Create(nameof(ExpanderWidth), typeof(double), typeof(SfTreeView), 30d);

        /// <summary>
        /// Null by default; the nested view then finds no child list for an item unless a hierarchy
        /// descriptor matches its type.
        /// </summary>
        public static readonly BindableProperty ChildPropertyNameProperty = BindableProperty.Create(nameof(ChildPropertyName), typeof(string), typeof(SfTreeView), null);

        /// <summary>
        /// When set, the nested view uses the first descriptor whose TargetType matches an item,
        /// falling back to ChildPropertyName.
        /// </summary>
        public static readonly BindableProperty HierarchyPropertyDescriptorsProperty = BindableProperty.Create(nameof(HierarchyPropertyDescriptors), typeof(HierarchyPropertyDescriptors), typeof(SfTreeView), null);

        /// <summary>
        /// Typed as object, so the property itself accepts any value.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfTreeView), null);

        /// <summary>
        /// The default value creator gives each control its own empty root collection with no
        /// parent, rather than one shared instance.
        /// </summary>
        public static readonly BindableProperty NodesProperty = BindableProperty.Create(nameof(Nodes), typeof(TreeViewNodeCollection), typeof(SfTreeView), null, defaultValueCreator: bindable => new TreeViewNodeCollection(null));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfTreeView), null);

        public static readonly BindableProperty ExpanderTemplateProperty = BindableProperty.Create(nameof(ExpanderTemplate), typeof(DataTemplate), typeof(SfTreeView), null);

        public static readonly BindableProperty ItemTemplateContextTypeProperty = BindableProperty.Create(nameof(ItemTemplateContextType), typeof(ItemTemplateContextType), typeof(SfTreeView), ItemTemplateContextType.Item);

        /// <summary>
        /// Defaults to Tap; SelectionMode defaults to Single and FullRowSelect to false.
        /// </summary>
        public static readonly BindableProperty SelectionGestureProperty = BindableProperty.Create(nameof(SelectionGesture), typeof(TouchGesture), typeof(SfTreeView), TouchGesture.Tap);

        public static readonly BindableProperty FullRowSelectProperty = BindableProperty.Create(nameof(FullRowSelect), typeof(bool), typeof(SfTreeView), false);

        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfTreeView), SelectionMode.Single);

        /// <summary>
        /// Defaults to CollectionChange only: the nested view then follows child lists but not item
        /// property changes, while the root list is followed whatever the flags.
        /// </summary>
        public static readonly BindableProperty NotificationSubscriptionModeProperty = BindableProperty.Create(nameof(NotificationSubscriptionMode), typeof(NotificationSubscriptionMode), typeof(SfTreeView), NotificationSubscriptionMode.CollectionChange);

        /// <summary>
        /// Each control gets its own empty collection; CheckedItems, by contrast, has no creator
        /// and is null until set.
        /// </summary>
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfTreeView), null, defaultValueCreator: bindable => new ObservableCollection<object>());

        public static readonly BindableProperty CurrentItemProperty = BindableProperty.Create(nameof(CurrentItem), typeof(object), typeof(SfTreeView), null);

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfTreeView), null);

        /// <summary>
        /// The four colours have fixed hex defaults that hold until set.
        /// </summary>
        public static readonly BindableProperty SelectionBackgroundColorProperty = BindableProperty.Create(nameof(SelectionBackgroundColor), typeof(Color), typeof(SfTreeView), Color.FromHex("#F4F4F4"));

        public static readonly BindableProperty SelectionForegroundColorProperty = BindableProperty.Create(nameof(SelectionForegroundColor), typeof(Color), typeof(SfTreeView), Color.FromHex("#007CEE"));

        public static readonly BindableProperty ContentForegroundColorProperty = BindableProperty.Create(nameof(ContentForegroundColor), typeof(Color), typeof(SfTreeView), Color.FromHex("#414141"));

        public static readonly BindableProperty ExpanderColorProperty = BindableProperty.Create(nameof(ExpanderColor), typeof(Color), typeof(SfTreeView), Color.FromHex("#767676"));

        /// <summary>
        /// Defaults here and below: no auto expand, scroll bar shown, animation off, Expander as
        /// the expand target and Start as the expander position.
        /// </summary>
        public static readonly BindableProperty AutoExpandModeProperty = BindableProperty.Create(nameof(AutoExpandMode), typeof(AutoExpandMode), typeof(SfTreeView), AutoExpandMode.None);

        public static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfTreeView), true);

        public static readonly BindableProperty IsAnimationEnabledProperty = BindableProperty.Create(nameof(IsAnimationEnabled), typeof(bool), typeof(SfTreeView), false);

        public static readonly BindableProperty ExpandActionTargetProperty = BindableProperty.Create(nameof(ExpandActionTarget), typeof(ExpandActionTarget), typeof(SfTreeView), ExpandActionTarget.Expander);

        public static readonly BindableProperty ExpanderPositionProperty = BindableProperty.Create(nameof(ExpanderPosition), typeof(ExpanderPosition), typeof(SfTreeView), ExpanderPosition.Start);

        public static readonly BindableProperty CheckedItemsProperty = BindableProperty.Create(nameof(CheckedItems), typeof(ObservableCollection<object>), typeof(SfTreeView), null);

        /// <summary>
        /// CheckBoxMode defaults to None; LoadOnDemandCommand is null until set.
        /// </summary>
        public static readonly BindableProperty CheckBoxModeProperty = BindableProperty.Create(nameof(CheckBoxMode), typeof(CheckBoxMode), typeof(SfTreeView), CheckBoxMode.None);

        public static readonly BindableProperty LoadOnDemandCommandProperty = BindableProperty.Create(nameof(LoadOnDemandCommand), typeof(ICommand), typeof(SfTreeView), null);

        /// <summary>
        /// Raised through RaiseTreeViewLoadedEvent with empty args.
        /// </summary>
        public event EventHandler Loaded;

        /// <summary>
        /// Cancel keeps the node collapsed.
        /// </summary>
        public event EventHandler<NodeExpandingCollapsingEventArgs> NodeExpanding;

        /// <summary>
        /// RaiseNodeExpandedEvent reads nothing back from its args, so handlers cannot affect the
        /// result.
        /// </summary>
        public event EventHandler<NodeExpandedCollapsedEventArgs> NodeExpanded;

        /// <summary>
        /// Cancel keeps the node expanded.
        /// </summary>
        public event EventHandler<NodeExpandingCollapsingEventArgs> NodeCollapsing;

        public event EventHandler<NodeExpandedCollapsedEventArgs> NodeCollapsed;

        /// <summary>
        /// Cancel keeps the selection as it is.
        /// </summary>
        public event EventHandler<ItemSelectionChangingEventArgs> SelectionChanging;

        /// <summary>
        /// Raised by RaiseSelectionChangedEvent with the added and removed lists given to it.
        /// </summary>
        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<NodeCheckedEventArgs> NodeChecked;

        /// <summary>
        /// Tap, double tap and holding report Handled back to the renderer through their Raise
        /// methods.
        /// </summary>
        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public event EventHandler<ItemDoubleTappedEventArgs> ItemDoubleTapped;

        public event EventHandler<ItemHoldingEventArgs> ItemHolding;

        /// <summary>
        /// A plain wrapper over the bindable property; every property below follows the same get
        /// and set pattern.
        /// </summary>
        public double ItemHeight
        {
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        public double Indentation
        {
            get { return (double)GetValue(IndentationProperty); }
            set { SetValue(IndentationProperty, value); }
        }

        public double ExpanderWidth
        {
            get { return (double)GetValue(ExpanderWidthProperty); }
            set { SetValue(ExpanderWidthProperty, value); }
        }

        /// <summary>
        /// Read by the nested view for every item that no hierarchy descriptor claims.
        /// </summary>
        public string ChildPropertyName
        {
            get { return (string)GetValue(ChildPropertyNameProperty); }
            set { SetValue(ChildPropertyNameProperty, value); }
        }

        public HierarchyPropertyDescriptors HierarchyPropertyDescriptors
        {
            get { return (HierarchyPropertyDescriptors)GetValue(HierarchyPropertyDescriptorsProperty); }
            set { SetValue(HierarchyPropertyDescriptorsProperty, value); }
        }

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public TreeViewNodeCollection Nodes
        {
            get { return (TreeViewNodeCollection)GetValue(NodesProperty); }
            set { SetValue(NodesProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate ExpanderTemplate
        {
            get { return (DataTemplate)GetValue(ExpanderTemplateProperty); }
            set { SetValue(ExpanderTemplateProperty, value); }
        }

        /// <summary>
        /// Whether an item template is bound to the node or to its content.
        /// </summary>
        public ItemTemplateContextType ItemTemplateContextType
        {
            get { return (ItemTemplateContextType)GetValue(ItemTemplateContextTypeProperty); }
            set { SetValue(ItemTemplateContextTypeProperty, value); }
        }

        public TouchGesture SelectionGesture
        {
            get { return (TouchGesture)GetValue(SelectionGestureProperty); }
            set { SetValue(SelectionGestureProperty, value); }
        }

        public bool FullRowSelect
        {
            get { return (bool)GetValue(FullRowSelectProperty); }
            set { SetValue(FullRowSelectProperty, value); }
        }

        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Flags: the nested view checks PropertyChange before subscribing to item property changes
        /// and CollectionChange before following child lists.
        /// </summary>
        public NotificationSubscriptionMode NotificationSubscriptionMode
        {
            get { return (NotificationSubscriptionMode)GetValue(NotificationSubscriptionModeProperty); }
            set { SetValue(NotificationSubscriptionModeProperty, value); }
        }

        /// <summary>
        /// Setting a new collection replaces the per-control default.
        /// </summary>
        public ObservableCollection<object> SelectedItems
        {
            get { return (ObservableCollection<object>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public Color SelectionBackgroundColor
        {
            get { return (Color)GetValue(SelectionBackgroundColorProperty); }
            set { SetValue(SelectionBackgroundColorProperty, value); }
        }

        public Color SelectionForegroundColor
        {
            get { return (Color)GetValue(SelectionForegroundColorProperty); }
            set { SetValue(SelectionForegroundColorProperty, value); }
        }

        public Color ContentForegroundColor
        {
            get { return (Color)GetValue(ContentForegroundColorProperty); }
            set { SetValue(ContentForegroundColorProperty, value); }
        }

        public Color ExpanderColor
        {
            get { return (Color)GetValue(ExpanderColorProperty); }
            set { SetValue(ExpanderColorProperty, value); }
        }

        public AutoExpandMode AutoExpandMode
        {
            get { return (AutoExpandMode)GetValue(AutoExpandModeProperty); }
            set { SetValue(AutoExpandModeProperty, value); }
        }

        public bool IsScrollBarVisible
        {
            get { return (bool)GetValue(IsScrollBarVisibleProperty); }
            set { SetValue(IsScrollBarVisibleProperty, value); }
        }

        public bool IsAnimationEnabled
        {
            get { return (bool)GetValue(IsAnimationEnabledProperty); }
            set { SetValue(IsAnimationEnabledProperty, value); }
        }

        public ExpandActionTarget ExpandActionTarget
        {
            get { return (ExpandActionTarget)GetValue(ExpandActionTargetProperty); }
            set { SetValue(ExpandActionTargetProperty, value); }
        }

        public ExpanderPosition ExpanderPosition
        {
            get { return (ExpanderPosition)GetValue(ExpanderPositionProperty); }
            set { SetValue(ExpanderPositionProperty, value); }
        }

        /// <summary>
        /// The contents of the checked nodes when bound to ItemsSource.
        /// </summary>
        public ObservableCollection<object> CheckedItems
        {
            // Returns null until a collection is set, since the property has no default creator.
            get { return (ObservableCollection<object>)GetValue(CheckedItemsProperty); }
            set { SetValue(CheckedItemsProperty, value); }
        }

        public CheckBoxMode CheckBoxMode
        {
            get { return (CheckBoxMode)GetValue(CheckBoxModeProperty); }
            set { SetValue(CheckBoxModeProperty, value); }
        }

        public ICommand LoadOnDemandCommand
        {
            get { return (ICommand)GetValue(LoadOnDemandCommandProperty); }
            set { SetValue(LoadOnDemandCommandProperty, value); }
        }

        /// <summary>
        /// The native tree view, set by the platform renderer.
        /// </summary>
        internal object NativeObject { get; set; }

        private ITreeViewDependencyService TreeViewService
        {
            // Resolved on each access with no caching; the platform must have registered an
            // implementation, or the calls below have no service to reach.
            get { return DependencyService.Get<ITreeViewDependencyService>(); }
        }

        public void ExpandAll()
        {
            // Every public method below passes NativeObject as its first argument and returns
            // whatever the service returns.
            TreeViewService.ExpandAll(NativeObject);
        }

        public void CollapseAll()
        {
            // Expand and collapse calls here never raise the events themselves; only the
            // renderer's Raise calls do.
            TreeViewService.CollapseAll(NativeObject);
        }

        public void ExpandNode(TreeViewNode node)
        {
            // The node is handed over as given; this class makes no check that it belongs to this
            // tree.
            TreeViewService.ExpandNode(NativeObject, node);
        }

        public void CollapseNode(TreeViewNode node)
        {
            TreeViewService.CollapseNode(NativeObject, node);
        }

        /// <summary>
        /// Expands the nodes of the given level and above.
        /// </summary>
        public void ExpandNodes(int level)
        {
            TreeViewService.ExpandNodes(NativeObject, level);
        }

        /// <summary>
        /// Collapses the nodes of the given level and below.
        /// </summary>
        public void CollapseNodes(int level)
        {
            TreeViewService.CollapseNodes(NativeObject, level);
        }

        public void BringIntoView(TreeViewNode node, bool disableAnimation = false)
        {
            // A TreeViewNode argument binds to this overload, being more specific than object;
            // disableAnimation defaults to false.
            TreeViewService.BringIntoView(NativeObject, node, disableAnimation);
        }

        public void BringIntoView(object dataObject, bool disableAnimation = false)
        {
            // Any other value goes here and is passed to the service as a data item.
            TreeViewService.BringIntoView(NativeObject, dataObject, disableAnimation);
        }

        public void RefreshView()
        {
            // Only forwards the call; nothing is rebuilt in this class.
            TreeViewService.RefreshView(NativeObject);
        }

        public void ResetTreeViewItems(object dataObject = null)
        {
            // A null dataObject, the default, is passed to the service as it is.
            TreeViewService.ResetTreeViewItems(NativeObject, dataObject);
        }

        public ObservableCollection<TreeViewNode> GetCheckedNodes()
        {
            // Returns the service's result directly.
            return TreeViewService.GetCheckedNodes(NativeObject);
        }

        internal void RaiseTreeViewLoadedEvent()
        {
            // Sender is the control; the args are empty since there is nothing to report.
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when a handler cancelled the expanding.
        /// </summary>
        internal bool RaiseNodeExpandingEvent(TreeViewNode node)
        {
            // One args object is shared by all handlers, so with several handlers the last one to
            // set Cancel decides the result.
            var args = new NodeExpandingCollapsingEventArgs(node);
            NodeExpanding?.Invoke(this, args);
            // With no handler attached, this returns the Cancel value the args were created with.
            return args.Cancel;
        }

        internal void RaiseNodeExpandedEvent(TreeViewNode node)
        {
            // Nothing is read back, so handlers cannot change what the renderer does next.
            NodeExpanded?.Invoke(this, new NodeExpandedCollapsedEventArgs(node));
        }

        /// <summary>
        /// Returns true when a handler cancelled the collapsing.
        /// </summary>
        internal bool RaiseNodeCollapsingEvent(TreeViewNode node)
        {
            var args = new NodeExpandingCollapsingEventArgs(node);
            NodeCollapsing?.Invoke(this, args);
            // Same rule as expanding: the value left in Cancel after every handler ran.
            return args.Cancel;
        }

        internal void RaiseNodeCollapsedEvent(TreeViewNode node)
        {
            // Mirrors RaiseNodeExpandedEvent, for collapsing.
            NodeCollapsed?.Invoke(this, new NodeExpandedCollapsedEventArgs(node));
        }

        /// <summary>
        /// Returns true when a handler cancelled the change.
        /// </summary>
        internal bool RaiseSelectionChangingEvent(IList<object> addedItems, IList<object> removedItems)
        {
            // Handlers run in subscription order on one args object, so the returned Cancel is the
            // one left by the last handler that set it.
            var args = new ItemSelectionChangingEventArgs(addedItems, removedItems);
            SelectionChanging?.Invoke(this, args);
            return args.Cancel;
        }

        internal void RaiseSelectionChangedEvent(IList<object> addedItems, IList<object> removedItems)
        {
            // Builds fresh args and returns nothing, so handlers cannot change the outcome.
            SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(addedItems, removedItems));
        }

        internal void RaiseNodeCheckedEvent(TreeViewNode node)
        {
            NodeChecked?.Invoke(this, new NodeCheckedEventArgs(node));
        }

        /// <summary>
        /// Returns true when a handler handled the tap.
        /// </summary>
        internal bool RaiseItemTapped(TreeViewNode node, Point position)
        {
            // Handled starts at the value the constructor gives it and ends as the last handler
            // left it; the renderer receives that value.
            var args = new ItemTappedEventArgs(node, position);
            ItemTapped?.Invoke(this, args);
            return args.Handled;
        }

        internal bool RaiseItemDoubleTapped(TreeViewNode node, Point position)
        {
            // Same pattern as RaiseItemTapped, for a double tap.
            var args = new ItemDoubleTappedEventArgs(node, position);
            ItemDoubleTapped?.Invoke(this, args);
            return args.Handled;
        }

        internal bool RaiseItemHolding(TreeViewNode node, Point position)
        {
            // Same pattern again, for a press and hold at the given position.
            var args = new ItemHoldingEventArgs(node, position);
            ItemHolding?.Invoke(this, args);
            return args.Handled;
        }
    }
}
