/*
 * Shows the main menu list, opens a meal list for the tapped entry, and checks the store for the
 * configured product when the page first appears, saving the result in Preferences under the
 * product id. The page is its own binding context so the XAML can bind to ImageHeight. OnAppearing
 * fills the list only once, guarded by Loadedinfo, then awaits the purchase check.
 * WasItemPurchased opens a billing connection, reads purchases of the configured item type and
 * disconnects before returning.
 */
using RecipeApp.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Syncfusion.XForms.TabView;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        private double imageHeight;
        public double ImageHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; OnPropertyChanged(nameof(ImageHeight)); }
        }
        private bool Loadedinfo { get; set; }
        public HomePage()
        {
            NavigationPage.SetBackButtonTitle(this, "Back");
            InitializeComponent();
            BindingContext = this;


            // Pixel height divided by density gives device-independent units; for example 2400 px
            // at density 3 is 800, and 800 / 2.8 ≈ 285.7.
            ImageHeight = (DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density) / 2.8d;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Loadedinfo stays true for the page's life, so returning from a meal list neither
            // reloads the list nor repeats the store check.
            if (!Loadedinfo)
            {
                homelistview.ItemsSource = Constants.MainMenuItems;
                this.Loadedinfo = true;

                await WasItemPurchased(Constants.InAppProductId);
            }

        }

        private async void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem at the end of this handler raises the event again with null,
            // which this check ignores.
            if (((ListView)sender).SelectedItem == null)
            {
                return;
            }

            var callItem = (MainMenuModel)e.SelectedItem;
            var mealListPage = new MealListPage() { BindingContext = callItem };
            await Navigation.PushAsync(mealListPage);

            ((ListView)sender).SelectedItem = null;
        }
       
        public async Task<bool> WasItemPurchased(string productId)
        {
            //Since we dont care about the user a new connection is good for us
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = false;
                // If the connection fails, the method returns false without changing the stored
                // preference.
                if (Constants.IsSubscription)
                {
                    connected = await billing.ConnectAsync(ItemType.Subscription);
                }
                else
                {
                    connected = await billing.ConnectAsync(ItemType.InAppPurchase);
                }

                //check purchases
                if (!connected)
                {
                    //we are offline or cant connect, don't try to purchase
                    return false;
                }
                //check if the purchase was restored 
                IEnumerable<InAppBillingPurchase> purchases = null;
                if (Constants.IsSubscription)
                {
                    purchases = await billing.GetPurchasesAsync(ItemType.Subscription);
                }
                else
                {
                    purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                }

                // A purchase matching the product id stores true; an empty or null purchase list
                // stores false.
                if (purchases?.Any(p => p.ProductId == productId) == true)
                {
                    Preferences.Set(Constants.InAppProductId, true);
                    return true;
                }
                else
                {
                    Preferences.Set(Constants.InAppProductId, false);
                    return false;
                }
            }
            catch (InAppBillingPurchaseException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every path, including early returns and caught exceptions.
                await billing.DisconnectAsync();
            }
            // Reached only after a caught exception, which leaves the stored preference unchanged.
            return false;
        }
    }
}
