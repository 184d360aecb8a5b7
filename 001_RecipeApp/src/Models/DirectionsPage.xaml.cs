/*
 * Shows a recipe's directions as a numbered list and, unless the app is marked purchased, an
 * interstitial ad that the constructor loads and OnAppearing shows.
 */
using System;
using System.Collections.Generic;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RecipeApp.ViewModel;
using Newtonsoft.Json;
using System.Threading.Tasks;
using MarcTron.Plugin;

namespace RecipeApp.Models
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DirectionsPage : ContentPage
    {
        public DirectionsPage()
        {
            InitializeComponent();
            if (!Constants.InAppPurchased)
                CrossMTAdmob.Current.LoadInterstitial(Constants.InterstitialAdKey);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Waits one second after the page appears before showing the ad.
            await Task.Delay(1000);

            if (!Constants.InAppPurchased)
                CrossMTAdmob.Current.ShowInterstitial();
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            RecipeModel recipe = (RecipeModel)BindingContext;
            List<Directions> directions = new List<Directions>();

            // With null Directions the empty list is kept, so the list view is emptied.
            if (recipe.Directions != null)
                directions = JsonConvert.DeserializeObject<List<Directions>>
                 (recipe.Directions);

            // Numbers the steps from one in list order: three entries get 1, 2 and 3.
            for (var index = 0; index < directions.Count; index++)
                directions[index].DirectionStepNumber = index + 1;

            directionslistview.ItemsSource = directions;
        }
    }
}
