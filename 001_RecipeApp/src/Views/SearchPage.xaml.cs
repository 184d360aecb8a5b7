/*
 * Drives a recipe search screen. Ingredient tags load from the local ingredient database into a
 * flow list, and tapping a tag or pressing search runs a keyword query against the cache database.
 * On first appearance it seeds suggested ingredients once per install, then sizes the tag list to
 * fit its rows. In add mode, a tapped recipe can be raised through AddRecipe either directly or
 * through the detail page, and then a page is popped. Each search handler sets the searchlistview
 * binding and the visibility of mainstack and noresultsstack together to switch between the
 * ingredient view, results and the no-results message.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : ContentPage
    {
        #region FIELDS
        /// <summary>
        /// Set during OnAppearing and never reset, so once the title has been "Add Recipe" the page
        /// stays in add mode.
        /// </summary>
        bool IsAddingRecipe { get; set; } = false;
        #endregion

        /// <summary>
        /// Raised when a recipe is picked for the meal plan, either directly from the action sheet
        /// with the tapped item as sender, or forwarded from MealDetailPage.
        /// </summary>
        public event EventHandler<EventArgs> AddRecipe;

        public SearchPage()
        {
            InitializeComponent();
        }

        #region PAGE METHODS
        /// <summary>
        /// Guards the one-time ingredient setup so that returning to the page does not reload the
        /// tags or recompute their height.
        /// </summary>
        bool InitiallyLoaded { get; set; } = false;
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            if (!InitiallyLoaded)
            {
                // Initialize suggested ingredients for first app install
                var ingredientcount = await SetupIngredients();
                UpdateTagListHeight(ingredientcount);
                InitiallyLoaded = true;
            }

            // ORed with its previous value so add mode survives a later change of title.
            IsAddingRecipe = IsAddingRecipe || Title == "Add Recipe";
        }

        /// <summary>
        /// Returns the ingredient count so the caller can size the tag list from it.
        /// </summary>
        private async Task<int> SetupIngredients()
        {
            // Upload suggested ingredients for first install only, to avoid duplicates
            if (!Preferences.ContainsKey("IngredientsUploaded"))
            {
                foreach (var i in Constants.SuggestedIngredients)
                {
                    await App.IngredientDatabase.SaveIngredientAsync(i);
                }

                // Only the presence of this key is checked above and the stored value is never
                // read, so any value here marks seeding as done.
                Preferences.Set("IngredientsUploaded", false);
            }

            // Reads every stored ingredient, seeded or user-added, so the tags reflect the whole
            // table.
            var ingredients = await App.IngredientDatabase.GetIngredientsAsync();
            tags.FlowItemsSource = ingredients;
            return ingredients.Count;
        }
        #endregion

        #region INGREDIENTS
        /// <summary>
        /// Height is rows times row height plus vertical margin; for example 10 ingredients in 3
        /// columns gives ceil(10/3) = 4 rows.
        /// </summary>
        private void UpdateTagListHeight(int ingredientcount)
        {
            // Update the folumn height according to the ingredient tags list
            tags.HeightRequest = tags.RowHeight * Math.Ceiling((double)ingredientcount / tags.FlowColumnCount.Value) + tags.Margin.VerticalThickness;
        }

        private async void Handle_AddIngredient(object sender, EventArgs e)
        {
            // Bring up add suggestions for ingredient names
            var ingredientsearchpage = new IngredientSearchPage();
            // The chosen ingredient comes back through this handler rather than as a return value
            // from the popup.
            ingredientsearchpage.IngredientSelected += Ingredientsearchpage_IngredientSelected;
            await PopupNavigation.Instance.PushAsync(ingredientsearchpage, true);
        }

        private async void Ingredientsearchpage_IngredientSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var ingredient = (Models.IngredientModel)e.SelectedItem;

            // Add ingredient to db
            await App.IngredientDatabase.SaveIngredientAsync(ingredient);

            // Reloads from the database instead of appending, so the list and its height match
            // what was actually saved.
            var ingredients = await App.IngredientDatabase.GetIngredientsAsync();
            tags.FlowItemsSource = ingredients;
            UpdateTagListHeight(ingredients.Count);
        }

        private async void Handle_FlowItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Search for recipes listed under desired ingredient
            var ingredient = (Models.IngredientModel)e.Item;
            // Puts the tag name in the search bar so the shown query matches the results.
            MainSearchBar.Text = ingredient.Name;
            await Search(ingredient.Name);
        }
        #endregion

        #region SEARCH BEHAVIOR
        private async void Handle_SearchButtonPressed(object sender, EventArgs e)
        {
            // Once search button is pressed, initiate the search
            string keyword = MainSearchBar.Text;
            await Search(keyword);
        }

        /// <summary>
        /// Always returns true; a blank keyword clears the results and shows the main stack without
        /// querying.
        /// </summary>
        private async Task<bool> Search(string keyword)
        {
            // Get list of returned recipes with specified keyword
            if (keyword == "" || String.IsNullOrWhiteSpace(keyword) || String.IsNullOrEmpty(keyword))
            {
                searchlistview.BindingContext = new List<Models.RecipeModel>();
                mainstack.IsVisible = true;
            }

            else
            {
                // Indicate loading
                IndicatorSettings("Searching...", true);
                // Drops focus so the keyboard closes while results load.
                MainSearchBar.Unfocus();

                // Search
                var recipes = await App.CacheDatabase.SearchRecipesAsync(keyword);

                // Update page based on if any recipes were found
                if (recipes.Any())
                {
                    searchlistview.BindingContext = recipes;
                    noresultsstack.IsVisible = false;
                    mainstack.IsVisible = false;
                }

                else
                {
                    searchlistview.BindingContext = new List<Models.RecipeModel>();
                    noresultsstack.IsVisible = true;
                    mainstack.IsVisible = false;
                }
                
                // Turn off loading
                IndicatorSettings(String.Empty, false);
            }

            return true;
        }

        /// <summary>
        /// Only blank text resets the page; typing by itself never searches, which waits for the
        /// search button or a tag tap.
        /// </summary>
        private void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            // While the user is deleting text in the search bar, keep track of the text
            // and revert to original page when text is empty
            try
            {
                string keyword = MainSearchBar.Text;
                if (keyword == "" || String.IsNullOrWhiteSpace(keyword) || String.IsNullOrEmpty(keyword))
                {
                    searchlistview.BindingContext = new List<Models.RecipeModel>();
                    noresultsstack.IsVisible = false;
                    mainstack.IsVisible = true;
                }
            }

            catch
            {
                // Any exception while reading the text falls back to the same reset and also drops
                // focus.
                searchlistview.BindingContext = new List<Models.RecipeModel>();
                noresultsstack.IsVisible = false;
                mainstack.IsVisible = true;
                MainSearchBar.Unfocus();
            }
        }
        #endregion

        #region RECIPE SELECTION EVENT
        private async void Handle_RecipeTapped(object sender, ItemTappedEventArgs e)
        {
            // Outside add mode a tap goes straight to the detail page.
            if (IsAddingRecipe)
            {
                string addtext = "Add to meal plan";
                string done = "View recipe details";
                string cancel = "Cancel";
                // Any choice other than cancel or add, including view details, falls through to
                // open the detail page.
                var action = await DisplayActionSheet(null, cancel, null, addtext, done);

                if (action == cancel)
                {
                    return;
                }

                else if (action == addtext)
                {
                    // Simply add the recipe to add to the meal plan without going to detail page
                    AddRecipe?.Invoke(e.Item, e);
                    // Pops one page off the navigation stack once the recipe has been handed on.
                    await Navigation.PopAsync();
                    return;
                }
            }

            var mealdetailpage = new MealDetailPage((Models.RecipeModel)e.Item, IsAddingRecipe);
            if (IsAddingRecipe)
            {
                // Only in add mode does this page listen, so the detail page's add action is
                // forwarded through AddRecipe.
                mealdetailpage.AddRecipe += Mealdetailpage_AddRecipe;
            }

            await Navigation.PushAsync(mealdetailpage);
        }

        private async void Mealdetailpage_AddRecipe(object sender, EventArgs e)
        {
            // Add suggested recipe to the meal plan
            AddRecipe?.Invoke(sender, e);
            // Pops one page off the navigation stack after forwarding the event.
            await Navigation.PopAsync();
        }
        #endregion

        #region METHODS
        /// <summary>
        /// The title string becomes the indicator's binding context, so whatever binds to it shows
        /// that text.
        /// </summary>
        private void IndicatorSettings(string title, bool isvisible)
        {
            // Turn off or on loading indicator with the given stat
            indicator.BindingContext = title;
            indicator.IsVisible = isvisible;
        }
        #endregion
    }
}
