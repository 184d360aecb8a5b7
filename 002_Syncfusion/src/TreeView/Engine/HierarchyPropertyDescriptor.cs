using System;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// Names the property that holds the children of the items of one type.
    /// </summary>
    public class HierarchyPropertyDescriptor
    {
        public Type TargetType { get; set; }

        public string ChildPropertyName { get; set; }
    }
}
