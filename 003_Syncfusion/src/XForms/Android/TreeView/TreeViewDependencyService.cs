/*
 * Registered as the Xamarin.Forms dependency for ITreeViewDependencyService, so shared code can
 * drive the Android tree view through a plain object reference. Every method casts that object to
 * the native tree view and does nothing when the cast fails. ExpandAll and CollapseAll pass level
 * -1 to the level-based calls. GetCheckedNodes walks the node hierarchy depth first into one
 * collection.
 */
using Syncfusion.TreeView.Engine;
using Android.Content;
using Syncfusion.XForms.TreeView;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Syncfusion.Android.TreeView;
using Xamarin.Forms.Internals;
using System.Collections.ObjectModel;

[assembly: Dependency(typeof(Syncfusion.XForms.Android.TreeView.TreeViewDependencyService))]

namespace Syncfusion.XForms.Android.TreeView
{
    [Preserve(AllMembers = true)]
    internal class TreeViewDependencyService : ITreeViewDependencyService
    {
        public void CollapseNode(object nativetreeview, TreeViewNode item)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.CollapseNode(item);
        }

        public void CollapseNodes(object nativetreeview, int level)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.CollapseNodes(level);
        }

        public void ExpandNode(object nativetreeview, TreeViewNode item)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.ExpandNode(item);
        }

        public void ExpandNodes(object nativetreeview, int level)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.ExpandNodes(level);
        }

        public void ExpandAll(object nativetreeview)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.ExpandNodes(-1);
        }

        public void CollapseAll(object nativetreeview)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.CollapseNodes(-1);
        }

        public void RefreshView(object nativetreeview)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.RefreshTreeView(true);
        }

        public void BringIntoView(object nativetreeview, TreeViewNode item, bool disableAnimation)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.BringIntoView(item, disableAnimation);
        }

        public void BringIntoView(object nativetreeview, object dataObject, bool disableAnimation)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.BringIntoView(dataObject, disableAnimation);
        }

        public void ResetTreeViewItems(object nativetreeview, object dataObject = null)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            if (treeview != null)
                treeview.ResetTreeViewItems(dataObject);
        }

        public ObservableCollection<TreeViewNode> GetCheckedNodes(object nativetreeview)
        {
            var treeview = nativetreeview as Syncfusion.Android.TreeView.SfTreeView;
            var checkedNodes = new ObservableCollection<TreeViewNode>();
            // A failed cast or check boxes turned off (CheckBoxMode.None) returns an empty
            // collection rather than null.
            if (treeview == null || treeview.FormsTreeView.CheckBoxMode == CheckBoxMode.None)
                return checkedNodes;
            for (int i = 0; i < treeview.Nodes.Count; i++)
            {
                // Nodes are added in pre-order, a parent before its descendants: root A, then its
                // child B, then root C.
                if (treeview.Nodes[i].IsChecked == true)
                {
                    checkedNodes.Add(treeview.Nodes[i]);
                }
                // Descendants are scanned whether or not the root itself is checked.
                GetCheckedNodes(treeview.Nodes[i], checkedNodes);
            }
            return checkedNodes;
        }

        /// <summary>
        /// Recursive helper that appends checked descendants to the shared collection and returns
        /// that same instance.
        /// </summary>
        ObservableCollection<TreeViewNode> GetCheckedNodes(TreeViewNode treeViewNode, ObservableCollection<TreeViewNode> checkedNodes)
        {          
            for (int i = 0; i < treeViewNode.ChildNodes.Count; i++)
            {
                var node = treeViewNode.ChildNodes[i];
                if (node.IsChecked == true)
                {
                    checkedNodes.Add(node);
                }
                // Recursion descends only into nodes that report child nodes.
                if (node.HasChildNodes)
                {
                    GetCheckedNodes(node, checkedNodes);
                }
            }
            return checkedNodes;
        }
    }
}
