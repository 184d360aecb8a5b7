/*
 * Shows the saved recipes from App.MyRecipesDatabase in one list and matches for the search bar
 * text in a second list. The first fill comes from Parent_ChangingToMyRecipes; after that
 * OnAppearing refills the list each time the page appears. Deleting through a row's menu item
 * refreshes both lists, and picking a row opens its MealDetailPage.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RecipeApp.Models;
using FFImageLoading.Transformations;

namespace RecipeApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SavedRecipesPage : ContentPage
	{
        /// <summary>
        /// Stays false until Parent_ChangingToMyRecipes has filled the list once, so OnAppearing
        /// skips the database before then.
        /// </summary>
        private bool InitiallyLoaded { get; set; }

        public SavedRecipesPage()
		{
			InitializeComponent();
		}

		async void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
            // Reloading the list clears the selection, which raises this with no item.
            if (e.SelectedItem == null)
                return;

            //Send the user to recipe page
            var mealDetailPage = new MealDetailPage((RecipeModel)e.SelectedItem, false);
            await Navigation.PushAsync(mealDetailPage);
		}

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (InitiallyLoaded)
                recipelistview.ItemsSource = await App.MyRecipesDatabase.GetRecipesAsync();
        }

        public async void Parent_ChangingToMyRecipes(object sender, EventArgs e)
        {
            recipelistview.ItemsSource = await App.MyRecipesDatabase.GetRecipesAsync();
            InitiallyLoaded = true;
        }

        async void DeleteAction(object sender, EventArgs e)
        {
            var mi = ((MenuItem)sender);
            // The menu item's binding context is the recipe of the row it belongs to.
            var recipe = (RecipeModel)mi.BindingContext;
            await App.MyRecipesDatabase.DeleteRecipeAsync(recipe);

            recipelistview.ItemsSource = await App.MyRecipesDatabase.GetRecipesAsync();
            // Search results are refreshed only while shown, rerunning the current text so the
            // deleted recipe drops out.
            if (searchrecipelistview.IsVisible)
                searchrecipelistview.ItemsSource = await App.MyRecipesDatabase.SearchRecipesAsync(MainSearchBar.Text);
        }

        async void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string query = MainSearchBar.Text;
                // Whitespace-only text such as "  " counts as empty and hides the results.
                if (query == "" || string.IsNullOrWhiteSpace(query) || string.IsNullOrEmpty(query))
                {
                    searchrecipelistview.IsVisible = false;
                    MainSearchBar.Unfocus();
                }
                else
                {
                    searchrecipelistview.IsVisible = true;
                    searchrecipelistview.ItemsSource = await App.MyRecipesDatabase.SearchRecipesAsync(query);
                }
            }
            catch
            {
                // A failed search hides the results list the same way an empty query does.
                searchrecipelistview.IsVisible = false;
                MainSearchBar.Unfocus();
            }
        }
    }
}
