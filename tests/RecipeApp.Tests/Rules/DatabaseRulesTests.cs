/*
 * Opens each of the app's SQLite-backed stores on its own file and checks how it keys, matches,
 * orders and removes rows. xUnit builds a new instance per test, so every test gets a fresh
 * temporary directory from the field initialiser, and Dispose deletes it with every database file
 * inside. IngredientsJson builds the JSON ingredient list a RecipeModel carries, giving the
 * cache's search ingredient text to match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RecipeApp.Data;
using RecipeApp.Models;
using Xunit;

namespace RecipeApp.Tests.Rules
{
    /// <summary>
    /// The rules of the app's SQLite tables, each on a file in a temporary directory.
    /// </summary>
    public class DatabaseRulesTests : IDisposable
    {
        readonly string directory = Directory.CreateTempSubdirectory("recipeapp-db").FullName;

        public void Dispose()
        {
            // Recursive, since each test leaves its .db3 file in the directory.
            Directory.Delete(directory, true);
        }

        string File(string name) => Path.Combine(directory, name);

        /// <summary>
        /// One Ingredients object per name with only Ingredient set; ("1 onion") gives a
        /// one-element JSON array.
        /// </summary>
        static string IngredientsJson(params string[] names) =>
            Newtonsoft.Json.JsonConvert.SerializeObject(names.Select(x => new Ingredients { Ingredient = x }));

        [Fact]
        public async Task Favourites_are_saved_though_they_carry_a_cache_ID_and_found_and_deleted_by_ObjectId()
        {
            var favourites = new MyRecipesDatabase(File("favourites.db3"));

            await favourites.SaveRecipeAsync(new RecipeModel { ID = 7, ObjectId = "a", Name = "Lentil Soup" });
            // Same ID 7 as the first row, yet both rows are kept, so favourites are not keyed by
            // the cache's ID.
            await favourites.SaveRecipeAsync(new RecipeModel { ID = 7, ObjectId = "b", Name = "Green Curry" });

            Assert.True(await favourites.IsRecipeSavedAsync("a"));
            // Name search ignores case: "SOUP" finds "Lentil Soup" and not "Green Curry".
            Assert.Equal(new[] { "Lentil Soup" }, (await favourites.SearchRecipesAsync("SOUP")).Select(x => x.Name));

            // The detail page hands over the cache's row, whose ID is not the favourite's.
            await favourites.DeleteRecipeAsync(new RecipeModel { ID = 99, ObjectId = "a" });

            // The row is found by ObjectId "a" despite ID 99, and only that row goes; "b" stays.
            Assert.False(await favourites.IsRecipeSavedAsync("a"));
            Assert.Equal(new[] { "b" }, (await favourites.GetRecipesAsync()).Select(x => x.ObjectId));
        }

        [Fact]
        public async Task Plan_rows_are_inserted_per_day_deleted_as_rows_and_emptied()
        {
            var plan = new MealPlannerDatabase(File("plan.db3"));

            // The same cached recipe (ID 3) planned on two days.
            await plan.SaveRecipesAsync(new List<RecipeModel>
            {
                new RecipeModel { ID = 3, ObjectId = "a", DayOfWeek = "Monday" },
                new RecipeModel { ID = 3, ObjectId = "a", DayOfWeek = "Tuesday" }
            });
            // A single save adds a third row for the same ID rather than replacing one, so the
            // plan keeps one row per planned day.
            await plan.SaveRecipeAsync(new RecipeModel { ID = 3, ObjectId = "a", DayOfWeek = "Friday" });

            var rows = await plan.GetRecipesAsync();
            Assert.Equal(3, rows.Count);

            // Deleting the Tuesday row as read back removes only it; Monday and Friday remain in
            // the order saved.
            await plan.DeleteRecipeAsync(rows.First(x => x.DayOfWeek == "Tuesday"));
            Assert.Equal(new[] { "Monday", "Friday" }, (await plan.GetRecipesAsync()).Select(x => x.DayOfWeek));

            await plan.DeleteAllRecipeAsync();
            Assert.Empty(await plan.GetRecipesAsync());
        }

        [Fact]
        public async Task Cache_search_matches_name_or_ingredient_and_lists_imageless_recipes_last()
        {
            var cache = new CacheDatabase(File("cache.db3"));
            await cache.SaveRecipesAsync(new List<RecipeModel>
            {
                new RecipeModel { ObjectId = "curry", Name = "Curry", Image = "", Ingredients = IngredientsJson("1 block firm Tofu") },
                new RecipeModel { ObjectId = "scramble", Name = "tofu scramble", Image = "https://img/1.jpg", Ingredients = IngredientsJson("2 cups spinach") },
                new RecipeModel { ObjectId = "salad", Name = "Salad", Image = "https://img/2.jpg", Ingredients = IngredientsJson("1 head lettuce") },
                new RecipeModel { ObjectId = "stew", Name = "Tofu Stew", Image = "https://images.media-allrecipes.com/ar/spacer.gif", Ingredients = IngredientsJson("1 onion") }
            });

            // Matching ignores case and covers both the name and the ingredient JSON: scramble and
            // stew match by name, curry by its "Tofu" line, and salad matches neither.
            var found = await cache.SearchRecipesAsync("TOFU");

            // Scramble, with a real image, comes first; curry (empty image) and stew (a spacer
            // gif, counted as no image) follow in the order saved.
            Assert.Equal(new[] { "scramble", "curry", "stew" }, found.Select(x => x.ObjectId));
            // The plain list leaves the imageless recipes out.
            Assert.Equal(new[] { "salad", "scramble" }, (await cache.GetRecipesAsync()).Select(x => x.ObjectId).OrderBy(x => x));
        }

        [Fact]
        public async Task Plan_groceries_skip_only_a_stored_duplicate_of_the_same_recipe_day_and_week()
        {
            var groceries = new GroceryListDatabase(File("groceries.db3"));
            // Every row is the same rice line in week 0, differing only in recipe and day.
            Ingredients Rice(string recipe, string day) =>
                new Ingredients { Ingredient = "1 cup rice", AssociatedRecipeId = recipe, MealPlanWeekDay = day, MealPlanWeekNumber = 0 };
            await groceries.SaveMealPlanIngredientsAsync(new List<Ingredients> { Rice("r1", "Monday") });

            // Only the first row repeats a stored recipe, day and week, so it alone is skipped: 1
            // stored + 2 new = 3. Another day of the same recipe, or another recipe on the same
            // day, is added.
            await groceries.SaveMealPlanIngredientsAsync(new List<Ingredients> { Rice("r1", "Monday"), Rice("r1", "Tuesday"), Rice("r2", "Monday") });

            Assert.Equal(3, (await groceries.GetIngredientsAsync()).Count);
            // The detail page's check ignores the day: the recipe's rice is on the list.
            Assert.True(await groceries.IsIngredientSavedAsync(Rice("r1", "Friday")));
        }
    }
}
