/*
 * Declares the operations a platform layer performs on a native tree view. Every method takes that
 * view as an untyped first argument, so callers need no platform-specific types.
 */
using System.Collections.ObjectModel;
using Syncfusion.TreeView.Engine;
using Xamarin.Forms.Internals;

namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// A dependency service to interact with native treeview.
    /// </summary>
    [Preserve(AllMembers=true)]
    internal interface ITreeViewDependencyService
    {
        void RefreshView(object nativetreeview);
        void ExpandAll(object nativetreeview);
        void CollapseAll(object nativetreeview);
        void ExpandNode(object nativetreeview, TreeViewNode item);

        void CollapseNode(object nativetreeview, TreeViewNode item);

        void CollapseNodes(object nativetreeview, int level);

        void ExpandNodes(object nativetreeview, int level);

        /// <summary>
        /// Two overloads locate the target to bring into view, either by its TreeViewNode or by the
        /// underlying data object.
        /// </summary>
        void BringIntoView(object nativetreeview, TreeViewNode item, bool disableAnimation);
        void BringIntoView(object nativetreeview, object dataObject, bool disableAnimation);
        /// <summary>
        /// Callers may omit dataObject, which then defaults to null.
        /// </summary>
        void ResetTreeViewItems(object nativetreeview, object dataObject = null);
        ObservableCollection<TreeViewNode> GetCheckedNodes(object nativetreeview);
    }
}
