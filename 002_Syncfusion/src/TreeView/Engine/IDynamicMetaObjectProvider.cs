using System.Linq.Expressions;
using System.Dynamic;

namespace Syncfusion.TreeView.Engine
{
    /// <summary>
    /// A internal interface which is really needed to understand the DLR runtime.
    /// </summary>
    internal interface IDynamicMetaObjectProvider
    {
        /// <summary>
        /// This is a separate type from System.Dynamic's interface, so the DLR binder doesn't
        /// recognize it.
        /// </summary>
        DynamicMetaObject GetMetaObject(Expression parameter);
    }
}
