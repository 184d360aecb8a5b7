/*
 * Offers the app's paid access in a popup, wording it as a monthly subscription or a one-time
 * full-access purchase depending on Constants.ShowMealPlan. Purchase and restore both go through
 * PurchaseInApp, and the popup closes itself only when that call returns true. The close tap
 * removes the popup first and then raises CheckSubscription, so listeners can re-check access. The
 * terms and privacy links open in the system browser.
 */
using RecipeApp.Templates;
using Rg.Plugins.Popup.Animations;
using System;
using RecipeApp.Helpers;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionDetailsPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Raised only by the close tap; a successful purchase or restore closes the popup without
        /// raising it.
        /// </summary>
        public event EventHandler CheckSubscription;

        public SubscriptionDetailsPage()
        {
            InitializeComponent();

            if (Constants.ShowMealPlan)
            {
                subscriptiondescription.Text = "Thank you for using our app. Please subscribe if you would like to get full access to all the features. With the subscription, you get access to the ingredients list for groceries, unlimited meal plans, and full recipe details. Also, no more ads!";
                inapppurchasebutton.Text = "$1.99/month after free trial";
                restorepurchasesbutton.Text = "Restore Subscription";
            }
            else
            {
                subscriptiondescription.Text = "Thank you for using our app. Purchase the Full Access option to get access to all the features in the app. With the purchase, you get access to the ingredients list for groceries and full recipe details. Also, no more ads!";
                inapppurchasebutton.Text = "Get Full Access";
                restorepurchasesbutton.Text = "Restore Purchases";
            }
        }

        async void Handle_CloseTapped(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);

            // Runs after the pop finishes, and nothing is raised when no handler is attached.
            CheckSubscription?.Invoke(sender, e);
        }

        async void Handle_SubscribeClicked(object sender, EventArgs e)
        {
            // The indicator stays visible for the whole purchase call and is hidden once it
            // returns, whatever the result.
            IndicatorSettings(true);

            bool subscribed = await PurchaseInApp.InAppPurchase();

            IndicatorSettings(false);

            // A false result leaves the popup open.
            if (subscribed)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        void IndicatorSettings(bool isvisible)
        {
            // Every call sets the same loading text, whether showing or hiding.
            indicator.BindingContext = "Loading...";
            indicator.IsVisible = isvisible;
        }

        async void Handle_RestoreClicked(object sender, EventArgs e)
        {
            // Unlike purchasing, restoring shows no indicator, and a false result leaves the popup
            // open.
            bool restored = await PurchaseInApp.RestorePurchase();

            if (restored)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        async void Terms_Tapped(object sender, EventArgs e)
        {
            await Browser.OpenAsync("https://docs.example/terms", BrowserLaunchMode.SystemPreferred);
        }

        async void PrivacyPolicy_Tapped(object sender, EventArgs e)
        {
            await Browser.OpenAsync("https://docs.example/privacy", BrowserLaunchMode.SystemPreferred);
        }
    }
}
