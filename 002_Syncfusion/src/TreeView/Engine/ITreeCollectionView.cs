using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.Specialized;
using Syncfusion.XForms.TreeView;
using Xamarin.Forms.Internals;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// An interface containing the public API methods for the data that should be visible and whether the data attached should
    /// be visible or not.
    /// </summary>
    internal interface ITreeCollectionView
    {
        #region Properties
        AutoExpandMode AutoExpandMode { get; set; }
        /// <summary>
        /// This is a flags enum whose None is 1, not 0, so a zero check never means None.
        /// </summary>
        NotificationSubscriptionMode NotificationSubscriptionMode { get; set; }
        string ChildPropertyName { get; set; }
        HierarchyPropertyDescriptors HierarchyPropertyDescriptors { get; set; }
        object ItemsSource { get; set; }

        CheckBoxMode CheckBoxMode { get; set; }
        #endregion

        #region Methods
        void ExpandNode(TreeViewNode treeNode);
        /// <summary>
        /// notificationSource tells whether the node itself or its content raised the change.
        /// </summary>
        void Node_PropertyChanged(TreeViewNode node, PropertyChangeNotificationSource notificationSource, PropertyChangedEventArgs e);
        /// <summary>
        /// count travels with the collection change event args.
        /// </summary>
        void Node_CollectionChanged(TreeViewNode node, int count, NotifyCollectionChangedEventArgs e);
        /// <summary>
        /// Both old and new child counts are passed with the change.
        /// </summary>
        void ChildItemsSourceChanged(TreeViewNode node, int oldChildNodesCount, int newChildNodesCount, PropertyChangedEventArgs e);
        #endregion
        ICommand LoadOnDemandCommand { get; set; }

        void RaiseNodeCheckedEvent(TreeViewNode treeNode);
    }
}
