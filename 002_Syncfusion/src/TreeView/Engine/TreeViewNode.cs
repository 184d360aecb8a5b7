using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// A node of the tree: its content, its child nodes and its expanded and checked states.
    /// </summary>
    public class TreeViewNode : INotifyPropertyChanged
    {
        private object content;

        private bool? isChecked = false;

        private bool isExpanded;

        public TreeViewNode()
        {
            ChildNodes = new TreeViewNodeCollection(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                OnPropertyChanged();
            }
        }

        public TreeViewNodeCollection ChildNodes { get; }

        /// <summary>
        /// Null for a root node.
        /// </summary>
        public TreeViewNode ParentNode { get; private set; }

        /// <summary>
        /// 0 for a root node, 1 for its children, and so on.
        /// </summary>
        public int Level { get; private set; }

        public bool HasChildNodes
        {
            get { return ChildNodes.Count > 0; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            internal set
            {
                if (isExpanded == value)
                    return;
                isExpanded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True while the node's children are loading; a progress indicator then replaces the expander.
        /// </summary>
        public bool ShowExpanderAnimation { get; }

        /// <summary>
        /// Null is the mixed state of a parent whose children differ. Setting it is a user's check:
        /// the tree view applies its CheckBoxMode and raises NodeChecked.
        /// </summary>
        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                SetChecked(value);
                View?.CheckNode(this);
            }
        }

        /// <summary>
        /// The view of the tree this node is in; null while the node is in none.
        /// </summary>
        internal TreeCollectionView View { get; private set; }

        /// <summary>
        /// Sets the checked state without counting it as a user's check.
        /// </summary>
        internal void SetChecked(bool? value)
        {
            if (isChecked == value)
                return;
            isChecked = value;
            OnPropertyChanged(nameof(IsChecked));
        }

        /// <summary>
        /// The number of display lines the node takes: itself plus its expanded descendants.
        /// </summary>
        internal int GetYAmountCache()
        {
            return 1 + (IsExpanded ? ChildNodes.Sum(node => node.GetYAmountCache()) : 0);
        }

        internal void Attach(TreeViewNode parentNode, TreeCollectionView view)
        {
            ParentNode = parentNode;
            Level = parentNode == null ? 0 : parentNode.Level + 1;
            View = view;
            foreach (var node in ChildNodes)
                node.Attach(this, view);
        }

        internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            View?.OnNodePropertyChanged(this, propertyName);
        }
    }
}
