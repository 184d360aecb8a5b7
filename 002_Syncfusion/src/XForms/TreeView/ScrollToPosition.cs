using Xamarin.Forms;
using Xamarin.Forms.Internals;
namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// Defines about where the view should be scrolled and updated.
    /// </summary>
    [Preserve(AllMembers=true)]
    internal enum ScrollToPosition
    {
        /// <summary>
        /// Specifies where view should be scrolled to the startmost position
        /// </summary>
        Start,
        /// <summary>
        /// Specifies where view should be scrolled until the given item in view port
        /// </summary>
        MakeVisible,
        /// <summary>
        /// Specifies where view should be scrolled to the center
        /// </summary>
        Center,
        /// <summary>
        /// Specifies where view should be scrolled to the end
        /// </summary>
        End
    }
}
