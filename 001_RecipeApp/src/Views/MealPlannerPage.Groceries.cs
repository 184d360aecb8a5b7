/*
 * Turns a meal plan into grocery entries and resets the plan. A tapped day group, or every day
 * group bound to that day's week list, is flattened into ingredient rows by ConcatIngredients, and
 * ConvertToSingleServing scales each row's leading fraction by the recipe's serving count. The
 * rows go to the grocery database, and the app badge is set to the total grocery count. Both
 * handlers turn off the first toolbar item while they work; IndicatorSettings drives the busy
 * overlay.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RecipeApp.Helpers;
using RecipeApp.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RecipeApp.Views
{
    public partial class MealPlannerPage : ContentPage
    {

        async void Handle_AddToListTapped(object sender, System.EventArgs e)
        {
            string addgroceriesweek = "Add groceries for entire week";
            string addgroceriesday = "Add groceries for today";

            // Any result other than "Cancel" counts as a choice here, so the toolbar and overlay
            // code below also runs for other results.
            string selection = await DisplayActionSheet(null, "Cancel", null, addgroceriesday, addgroceriesweek);
            Grouping<object, RecipeModel> recipes = (Grouping<object, RecipeModel>)sender;
            List<Ingredients> ingredientlist = new List<Ingredients>();

            if (selection != "Cancel")
            {
                ToolbarItems.First().IsEnabled = false;
                IndicatorSettings("Adding ingredients...", true);
                // The short delay lets the overlay show before the ingredient work starts.
                await Task.Delay(100);
            }

            if (selection == addgroceriesday)
            {
                ingredientlist = ConcatIngredients(recipes);
            }

            if (selection == addgroceriesweek)
            {
                ObservableCollection<Grouping<object, RecipeModel>> source = new ObservableCollection<Grouping<object, RecipeModel>>();
                // The week comes from the first recipe in the tapped day, so the group must not be
                // empty.
                int weeknumber = recipes.First().WeekNumber; 

                // Week numbers 0 to 3 map to the four week lists; any other number leaves source
                // empty, and nothing is added.
                switch (weeknumber)
                {
                    case 0:
                        source = (ObservableCollection<Grouping<object, RecipeModel>>)week1listview.BindingContext;
                        break;
                    case 1:
                        source = (ObservableCollection<Grouping<object, RecipeModel>>)week2listview.BindingContext;
                        break;
                    case 2:
                        source = (ObservableCollection<Grouping<object, RecipeModel>>)week3listview.BindingContext;
                        break;
                    case 3:
                        source = (ObservableCollection<Grouping<object, RecipeModel>>)week4listview.BindingContext;
                        break;
                }

                foreach (Grouping<object, RecipeModel> r in source)
                {
                    ingredientlist = ingredientlist.Concat(ConcatIngredients(r)).ToList();
                }

            }

                // This runs for every selection, including Cancel, in which case the list is
                // empty.
                await App.GroceryListDatabase.SaveMealPlanIngredientsAsync(ingredientlist);
                var groceries = await App.GroceryListDatabase.GetIngredientsAsync();
                // The badge shows the whole grocery list count, not just the rows added here.
                App.BadgeManager.CountValue = groceries.Count;


                IndicatorSettings(string.Empty, false);
                ToolbarItems.First().IsEnabled = true;
        }

        /// <summary>
        /// Each recipe's ingredients are tagged with its day, week, name and id, so grocery rows
        /// can be traced back to the meal plan.
        /// </summary>
        List<Ingredients> ConcatIngredients(Grouping<object, RecipeModel>recipes)
        {
            List<Ingredients> recipeIngredients = new List<Ingredients>();

            foreach (RecipeModel recipe in recipes)
            {
                var ingredients = JsonConvert.DeserializeObject<List<Ingredients>>(recipe.Ingredients);
                // Drops the last deserialized entry of each recipe, so the stored JSON list needs
                // at least one element.
                ingredients.RemoveAt(ingredients.Count - 1);

                ingredients.ForEach(x =>
                {
                    x.MealPlanWeekDay = recipe.DayOfWeek;
                    x.MealPlanWeekNumber = recipe.WeekNumber;
                    x.AssociatedRecipeName = recipe.Name;
                    x.AssociatedRecipeId = recipe.ObjectId;
                    x.Ingredient = ConvertToSingleServing(x.Ingredient, recipe.Serving);
                });

                // Concat plus ToList builds a new list each pass, keeping recipe order.
                recipeIngredients = recipeIngredients.Concat(ingredients).ToList();
            }

            return recipeIngredients;
        }

        /// <summary>
        /// Only the first fraction found is scaled. With "1/2 cup milk" and serving "2", the value
        /// of "1/2" is divided by 2, turned back into a fraction, and put before "cup milk".
        /// </summary>
        string ConvertToSingleServing(string ingredient, string serving)
        {
            
            string fraction = FractionManager.ExtractFraction(ingredient);
            string rest;

            if (fraction != "")
            {
                // Removes the first occurrence of the fraction text, then trims the spaces left
                // around it.
                rest = ingredient.Remove(ingredient.IndexOf(fraction), fraction.Length).Trim();
            }
            else
            {
                return ingredient;
            }

            // Convert.ToInt16 needs serving to be a numeric string within Int16 range.
            return FractionManager.DoubleToFraction(FractionManager.FractionToDouble(fraction) / Convert.ToInt16(serving)) + " " + rest;

        }

        async void RefreshPlan_Clicked(System.Object sender, System.EventArgs e)
        {
         
                if (await DisplayAlert("Are you sure?", "This will delete the current meal plan and start over.", "Ok", "Cancel"))
                {
                    ToolbarItems.First().IsEnabled = false;
                    await App.MealPlannerDatabase.DeleteAllRecipeAsync();
                    await App.GroceryListDatabase.DeleteAllMealPlanIngredientAsync();

                    // Each week slot gets a fresh empty list, not a cleared one, so no old list is
                    // reused.
                    for (int i = 0; i <= (RecipesPerWeek.Count - 1); i++)
                    {
                        RecipesPerWeek[i] = new List<RecipeModel>();
                    }
                    // Removing this flag before SetupView makes the view build as if no plan
                    // exists.
                    Preferences.Remove("isMealPlanSet");
                    await SetupView();
                }
          
        }

        void IndicatorSettings(string title, bool isvisible)
        {
            // The overlay binds straight to the title string.
            indicator.BindingContext = title;
            indicator.IsVisible = isvisible;
        }

    }

}
