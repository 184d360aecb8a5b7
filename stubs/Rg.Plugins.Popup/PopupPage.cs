// Stand-in for Rg.Plugins.Popup's PopupPage: a ContentPage shown above the app's pages while it is on PopupNavigation's stack.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        /// <summary>How the popup would move in and out; kept, not played.</summary>
        public ScaleAnimation Animation { get; set; }
    }
}
