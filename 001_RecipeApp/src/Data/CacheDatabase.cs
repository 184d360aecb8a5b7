using RecipeApp.Helpers;
using RecipeApp.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RecipeApp.Data
{
    /// <summary>
    /// Each read uses the local table when it has rows and calls ParseDatabase otherwise. Results
    /// fetched that way are not written to the cache here.
    /// </summary>
    public class CacheDatabase
    {
        readonly SQLiteAsyncConnection _database;
        public CacheDatabase(string dbPath)
        {
            _database = new SQLiteAsyncConnection(dbPath);
            // Wait blocks the constructor until the table exists, so no query can run before it.
            _database.CreateTableAsync<RecipeModel>().Wait();
        }
        /// <summary>
        /// This method checks to See if there are any recipes cached, if there are
        /// then we return the cached recipes that have images. if there are no cached recipes
        /// we fetch them from Parse server
        /// </summary>
        /// <returns></returns>
        public async Task<List<RecipeModel>> GetRecipesAsync()
        {
            var recipes = await _database.Table<RecipeModel>().ToListAsync();
            if (recipes.Any()) //Check if the list is empty or not
            {
                var norecipelist = ListWithNoImages(recipes);
                // Unlike category and search results, recipes without images are dropped here
                // rather than moved to the end.
                return recipes.Except(norecipelist).ToList();
            }
            else
            {
                return await ParseDatabase.GetRecipesAsync();
            }
        }
        /// <summary>
        /// This method checks to See if there are any recipes cached, if there are
        /// then we get random recipes from the cached recipes. if there are no cached recipes
        /// we fetch them from Parse server
        /// </summary>
        /// <returns></returns>
        public async Task<List<RecipeModel>> GetCategoryRecipesAsync(string category)
        {
            // The fallback is per category: if no cached recipe has this category, Parse is asked
            // even when other recipes are cached.
            var recipes = await _database.Table<RecipeModel>().Where(x=>x.Category == category).ToListAsync();
            if (recipes.Any()) //Check if the list is empty or not
            {
               
                    return ShuffleSortRecipeList(recipes);
                
            }
            else
            {
               
                    return await ParseDatabase.GetCategoryRecipesAsync(category);
               
            }
        }
        /// <summary>
        /// This method checks to See if there are any recipes cached, if there are
        /// then we search for the matching recipes from the cached recipes. if there are no cached recipes
        /// we search for matching recipes from Parse server
        /// </summary>
        /// <returns></returns>
        public async Task<List<RecipeModel>> SearchRecipesAsync(string searchtext)
        {
            // The fallback happens only when the whole table is empty. A cached table with no
            // match returns an empty list.
            if (await CacheDataAvailabe())
            {
                var recipelists = await _database.Table<RecipeModel>().ToListAsync();
                // This matches a case-insensitive substring in either the ingredients or the name.
                // Each recipe's ingredient JSON is parsed on every search.
                var list = recipelists.Where(x => ExistsInIngredients(x.Ingredients, searchtext)
                || x.Name.IndexOf(searchtext, StringComparison.OrdinalIgnoreCase) >= 0);
                return ShuffleSortRecipeList(list.ToList());
            }
            else
            {
                return await ParseDatabase.SearchRecipesAsync(searchtext);
            }

        }
        /// <summary>
        /// This method checks to See if the cached database is available
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CacheDataAvailabe()
        {
            if (await _database.Table<RecipeModel>().CountAsync() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This method gets a recipe based on it's id
        /// </summary>
        /// <returns></returns>
        public Task<RecipeModel> GetRecipeAsync(string id)
        {
            return _database.Table<RecipeModel>().Where(i => i.ObjectId == id).FirstOrDefaultAsync();
        }

        /// <summary>
        /// This method saves the recipes to the cache database
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SaveRecipesAsync(List<RecipeModel> recipes)
        {
            try
            {
                // The insert runs in one transaction, so if any row fails none are kept. The
                // exception is swallowed and the caller only sees false.
                await _database.InsertAllAsync(recipes, runInTransaction: true);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// This method deletes all the recipes that has been cached
        /// </summary>
        /// <returns></returns>
        public Task<int> DeleteAllRecipeAsync()
        {
            // This empties the cached recipe table and returns the number of rows removed.
            return _database.DeleteAllAsync<RecipeModel>();
        }
        /// <summary>
        /// This method checks if a certain ingredient exist in a list
        /// </summary>
        /// <returns></returns>
        public bool ExistsInIngredients(string json, string searchtext)
        {
            // The match is a substring, so "egg" also matches "Eggplant".
            var ingredients = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Ingredients>>(json);
            if (ingredients.Exists(x => x.Ingredient.IndexOf(searchtext, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Recipes with images come first in shuffled order, then those without images in their
        /// original order. For 5 recipes with 2 imageless, 3 are shuffled and the 2 follow.
        /// </summary>
        private List<RecipeModel> ShuffleSortRecipeList(List<RecipeModel> recipes)
        {
            var norecipelist = ListWithNoImages(recipes);
            var finalrecipelist = recipes.Except(norecipelist).ToList();
            RandomizeList.Shuffle(finalrecipelist);
            finalrecipelist.AddRange(norecipelist);
            return finalrecipelist;
        }

        /// <summary>
        /// A recipe counts as imageless when Image is empty or equals one of two fixed placeholder
        /// addresses.
        /// </summary>
        private List<RecipeModel> ListWithNoImages(List<RecipeModel> recipes)
        {
            //This code is to ensure that we send list of recipes without Images last 
            return recipes.FindAll(x => string.IsNullOrEmpty(x.Image) || x.Image == "https://images.media-allrecipes.com/ar/spacer.gif" || x.Image == "https://images.media-allrecipes.com/images/82579.png");
        }

    }
}
