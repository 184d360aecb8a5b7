/*
 * Drives the app's phone screen through the Search and Favorites tabs on a fresh install and
 * checks what it shows. PhoneScreen.Items is the flat list of what is on screen, each item with a
 * Kind such as "tap", "row" or "action" and a Text; Cards and Rows read from that list, and Find
 * returns null when no item matches. An entry is named by bracketed text: its placeholder while
 * empty, then whatever was last typed, so each Type call names the field by what it last held.
 */
using System;
using System.Linq;
using RecipeApp.Views;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RecipeApp.Tests.Jobs
{
    /// <summary>
    /// The Search tab (keyword, ingredient tags, the Add Ingredient popup) and the Favorites tab, on the
    /// sample catalogue.
    /// </summary>
    public class SearchFavouritesTests
    {
        /// <summary>The names on the recipe cards of a search's results.</summary>
        static string[] Cards() => PhoneScreen.Items.Where(i => i.Kind == "tap" && i.Text.Contains("  Cal: "))
            .Select(i => i.Text.Substring(0, i.Text.IndexOf("  Cal: "))).OrderBy(t => t).ToArray();

        /// <summary>
        /// List rows in screen order, unsorted unlike Cards, so the favourites test sorts them
        /// itself where the order is not fixed.
        /// </summary>
        static string[] Rows() => PhoneScreen.Items.Where(i => i.Kind == "row").Select(i => i.Text).ToArray();

        [Fact]
        public void A_keyword_finds_recipes_by_name_or_ingredient_else_No_Results_clearing_shows_the_suggestions_and_a_result_opens()
        {
            TestApp.Install();
            PhoneScreen.SwitchTab(1);

            // "avocado" is in the tacos' ingredients and in the mousse's name.
            PhoneScreen.Type(PhoneScreen.Find("[Search recipes and ingredients]"), "avocado");
            // Cards sorts by name, so the expected arrays are alphabetical whatever order the
            // results arrive in.
            TestApp.Until(() => Cards().SequenceEqual(new[] { "Black Bean Tacos", "Chocolate Avocado Mousse" }));

            PhoneScreen.Type(PhoneScreen.Find("[avocado]"), "quinoa");
            // A keyword matching nothing must both show No Results and leave no cards.
            TestApp.Until(() => PhoneScreen.Find("No Results") != null && Cards().Length == 0);

            PhoneScreen.Type(PhoneScreen.Find("[quinoa]"), "");
            // Asserted at once rather than through Until: emptying the bar must drop No Results
            // and bring back the suggestions straight away.
            Assert.Null(PhoneScreen.Find("No Results"));
            Assert.NotNull(PhoneScreen.Find("Recommended Ingredients"));
            Assert.NotNull(PhoneScreen.Find("Add Ingredient"));

            PhoneScreen.Type(PhoneScreen.Find("[Search recipes and ingredients]"), "tacos");
            TestApp.Until(() => Cards().SequenceEqual(new[] { "Black Bean Tacos" }));
            // A card's text begins with the recipe name, so StartsWith picks the tacos card, and
            // tapping it must open MealDetailPage with the tacos' ingredient lines.
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "tap" && i.Text.StartsWith("Black Bean Tacos")));
            TestApp.Until(() => PhoneScreen.CurrentPage is MealDetailPage && PhoneScreen.Find("8 corn tortillas") != null);
        }

        [Fact]
        public void Add_Ingredient_filters_the_ingredient_list_and_the_chosen_one_becomes_a_stored_tag_that_searches_on_tap()
        {
            TestApp.Install();
            PhoneScreen.SwitchTab(1);

            PhoneScreen.Tap(PhoneScreen.Find("Add Ingredient"));
            Assert.IsType<IngredientSearchPage>(PhoneScreen.CurrentPage);
            PhoneScreen.Type(PhoneScreen.Find("[Search ingredients]"), "MAPLE");
            // The filter ignores case, so "MAPLE" leaves exactly one row.
            Assert.Equal(new[] { "Maple syrup" }, Rows());
            PhoneScreen.Tap(PhoneScreen.Find("Maple syrup"));
            // Choosing a row returns to SearchPage, where the ingredient now appears as a tappable
            // tag.
            TestApp.Until(() => PhoneScreen.CurrentPage is SearchPage && PhoneScreen.Items.Any(i => i.Kind == "tap" && i.Text == "Maple syrup"));

            // Kept across starts.
            TestApp.Restart();
            // After the restart the tag must come back from IngredientDatabase, which holds
            // exactly that one ingredient.
            PhoneScreen.SwitchTab(1);
            TestApp.Until(() => PhoneScreen.Items.Any(i => i.Kind == "tap" && i.Text == "Maple syrup"));
            Assert.Equal(new[] { "Maple syrup" }, App.IngredientDatabase.GetIngredientsAsync().Result.Select(i => i.Name));

            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "tap" && i.Text == "Maple syrup"));
            // Tapping the tag fills the search bar with its name and searches on it, giving the
            // three recipes that use maple syrup.
            TestApp.Until(() => PhoneScreen.Find("[Maple syrup]") != null
                && Cards().SequenceEqual(new[] { "Chocolate Avocado Mousse", "Maple Glazed Brussels Sprouts", "Overnight Oats with Berries" }));

            // Clearing the popup's text closes it with no tag added; the search bar searches as before.
            PhoneScreen.Type(PhoneScreen.Find("[Maple syrup]"), "");
            PhoneScreen.Tap(PhoneScreen.Find("Add Ingredient"));
            PhoneScreen.Type(PhoneScreen.Find("[Search ingredients]"), "tofu");
            // Emptying the popup's field closes it; no row was tapped, so no second tag is stored,
            // as the Single check below confirms.
            PhoneScreen.Type(PhoneScreen.Find("[tofu]"), "");
            Assert.IsType<SearchPage>(PhoneScreen.CurrentPage);
            PhoneScreen.Type(PhoneScreen.Find("[Search recipes and ingredients]"), "lentil");
            TestApp.Until(() => Cards().SequenceEqual(new[] { "Red Lentil Soup" }));
            Assert.Single(App.IngredientDatabase.GetIngredientsAsync().Result);
        }

        [Fact]
        public void Favorites_load_on_the_first_visit_filter_by_search_open_details_and_delete_unsaves()
        {
            TestApp.Install();
            // Favourites are seeded from the cache's own "avocado" search, so they are the same
            // two recipes the Search tab finds for that word.
            foreach (var recipe in App.CacheDatabase.SearchRecipesAsync("avocado").Result)
                App.MyRecipesDatabase.SaveRecipeAsync(recipe).Wait();

            PhoneScreen.SwitchTab(3);
            TestApp.Until(() => Rows().OrderBy(t => t).SequenceEqual(new[] { "Black Bean Tacos", "Chocolate Avocado Mousse" }));

            PhoneScreen.Type(PhoneScreen.Find("[Search my recipes]"), "mousse");
            TestApp.Until(() => Rows().SequenceEqual(new[] { "Chocolate Avocado Mousse" }));

            // Deleted from the filtered list.
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "action" && i.Text == "Delete"));
            // Deleting the last row of the filtered list must show No Results and remove the
            // recipe from MyRecipesDatabase, not only from the screen.
            TestApp.Until(() => Rows().Length == 0 && PhoneScreen.Find("No Results") != null);
            Assert.Equal(new[] { "Black Bean Tacos" }, App.MyRecipesDatabase.GetRecipesAsync().Result.Select(r => r.Name));

            PhoneScreen.Type(PhoneScreen.Find("[mousse]"), "");
            Assert.Equal(new[] { "Black Bean Tacos" }, Rows());
            PhoneScreen.Tap(PhoneScreen.Find("Black Bean Tacos"));
            // A favourite opens the same detail page as a search result.
            TestApp.Until(() => PhoneScreen.CurrentPage is MealDetailPage && PhoneScreen.Find("8 corn tortillas") != null);
        }
    }
}
