using RecipeApp.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RecipeApp.Data
{
    /// <summary>
    /// The user's saved (favourite) recipes. Recipes arrive from the cache carrying its ID, so a
    /// saved recipe is recognised by its ObjectId.
    /// </summary>
    public class MyRecipesDatabase
    {
        readonly SQLiteAsyncConnection _database;
        public MyRecipesDatabase(string dbPath)
        {
            _database = new SQLiteAsyncConnection(dbPath);
            _database.CreateTableAsync<RecipeModel>().Wait();
        }
        /// <summary>
        /// This method gets all the saved recipes
        /// </summary>
        /// <returns></returns>
        public Task<List<RecipeModel>> GetRecipesAsync()
        {
            return _database.Table<RecipeModel>().ToListAsync();
        }
        /// <summary>
        /// This method gets the saved recipes whose name contains the text, in any case
        /// </summary>
        /// <returns></returns>
        public async Task<List<RecipeModel>> SearchRecipesAsync(string searchtext)
        {
            var recipes = await _database.Table<RecipeModel>().ToListAsync();
            return recipes.FindAll(x => x.Name.IndexOf(searchtext, StringComparison.OrdinalIgnoreCase) >= 0);
        }
        /// <summary>
        /// This method checks if a recipe is saved
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsRecipeSavedAsync(string objectId)
        {
            return await _database.Table<RecipeModel>().Where(i => i.ObjectId == objectId).CountAsync() > 0;
        }
        /// <summary>
        /// This method saves a recipe; the auto-increment ID gives it a new row whatever ID it
        /// carries from the cache
        /// </summary>
        /// <returns></returns>
        public Task<int> SaveRecipeAsync(RecipeModel recipe)
        {
            return _database.InsertAsync(recipe);
        }
        /// <summary>
        /// This method deletes a saved recipe by its ObjectId
        /// </summary>
        /// <returns></returns>
        public Task<int> DeleteRecipeAsync(RecipeModel recipe)
        {
            return _database.Table<RecipeModel>().Where(i => i.ObjectId == recipe.ObjectId).DeleteAsync();
        }
    }
}
