using System.Collections.Generic;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// The visible lines of the tree: each root node followed by the lines of its children while
    /// it is expanded. Rebuilt on the first read after SetDirty.
    /// </summary>
    internal class TopLevelNode
    {
        private readonly List<TreeViewNode> lines = new List<TreeViewNode>();

        private TreeViewNodeCollection rootNodes;

        private bool isDirty = true;

        internal TopLevelNode(TreeViewNodeCollection rootNodes)
        {
            RootNodes = rootNodes;
        }

        internal TreeViewNodeCollection RootNodes
        {
            get { return rootNodes; }
            set
            {
                rootNodes = value;
                isDirty = true;
            }
        }

        internal bool ResetCache
        {
            set { isDirty |= value; }
        }

        internal int Count
        {
            get { return Lines.Count; }
        }

        internal TreeViewNode this[int index]
        {
            get { return Lines[index]; }
        }

        private List<TreeViewNode> Lines
        {
            get
            {
                if (isDirty)
                {
                    lines.Clear();
                    AddLines(RootNodes);
                    isDirty = false;
                }
                return lines;
            }
        }

        internal void SetDirty()
        {
            isDirty = true;
        }

        /// <summary>
        /// The line of a node, or of the node whose Content is the given data; -1 if not shown.
        /// </summary>
        internal int IndexOf(object item)
        {
            var node = item as TreeViewNode;
            return node != null ? Lines.IndexOf(node) : Lines.FindIndex(line => Equals(line.Content, item));
        }

        internal TreeViewNode GetNode(object data)
        {
            return data as TreeViewNode ?? Lines.Find(line => Equals(line.Content, data));
        }

        private void AddLines(IEnumerable<TreeViewNode> nodes)
        {
            foreach (var node in nodes)
            {
                lines.Add(node);
                if (node.IsExpanded)
                    AddLines(node.ChildNodes);
            }
        }
    }
}
