/*
 * Acts as the app's root master-detail page: it hides the navigation bar and handles taps in the
 * side menu's list by matching each item's Title text. Subscription entries open a subscription
 * popup, the review entry stores a flag and opens the platform's store page, and restore entries
 * call the purchase restore. Unmatched titles do nothing. Afterwards the selection is cleared and
 * the menu is closed.
 */
using System;
using RecipeApp.Models;
using RecipeApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using RecipeApp.Helpers;
using RecipeApp.ViewModel;



namespace RecipeApp

{
    [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class MainPage : MasterDetailPage
    {
        public MainPage()
        {
            InitializeComponent();
           
            
            NavigationPage.SetHasNavigationBar(this, false);
                       // Wired after InitializeComponent, which creates ProfileStripView.
                       ProfileStripView.listView.ItemSelected += OnItemSelected;
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Skips non-MasterPageItem selections, including the null selection raised when it is
            // cleared below.
            if (e.SelectedItem is MasterPageItem item)
            {
                switch (item.Title)
                {
                    case "Subscribe":
                        await PopupNavigation.Instance.PushAsync(new SubscriptionDetailsPage(), true);
                        break;
                    case "Get full access":
                        await PopupNavigation.Instance.PushAsync(new SubscriptionDetailsPage(), true);
                        break;
                    case "Review us":
                        // Stored before the browser opens, so it is set even if opening fails.
                        Preferences.Set(Constants.ReviewedForThisVersion, true);
                        // Every platform other than Android gets the Apple store link.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            await Browser.OpenAsync(new Uri(Constants.GooglePlayLink), BrowserLaunchMode.SystemPreferred);
                        }
                        else
                        {
                            await Browser.OpenAsync(new Uri(Constants.AppleStoreLink), BrowserLaunchMode.SystemPreferred);
                        }

                        break;
                    case "Restore existing subscription":
                        await PurchaseInApp.RestorePurchase();
                        break;
                    case "Restore existing purchases":
                        await PurchaseInApp.RestorePurchase();
                        break;
                    default:
                        break;
                }


                // Clearing the selection lets the same entry be tapped again.
                ProfileStripView.listView.SelectedItem = null;
                IsPresented = false;

            }

        }

    }
}
