/*
 * Code-behind for a XAML resource dictionary; its constructor loads the markup through
 * InitializeComponent.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.TreeView
{
    public partial class SfTreeViewStyles : ResourceDictionary
    { 
        public SfTreeViewStyles()
        {       
            InitializeComponent();
        }
    }
}
