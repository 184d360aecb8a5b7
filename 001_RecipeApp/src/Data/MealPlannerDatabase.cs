using RecipeApp.Models;
using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RecipeApp.Data
{
    /// <summary>
    /// One row per recipe per meal-plan day; WeekNumber and DayOfWeek place it in the plan.
    /// </summary>
    public class MealPlannerDatabase
    {
        readonly SQLiteAsyncConnection _database;
        public MealPlannerDatabase(string dbPath)
        {
            _database = new SQLiteAsyncConnection(dbPath);
            _database.CreateTableAsync<RecipeModel>().Wait();
        }
        /// <summary>
        /// This method gets all the meal-plan rows
        /// </summary>
        /// <returns></returns>
        public Task<List<RecipeModel>> GetRecipesAsync()
        {
            return _database.Table<RecipeModel>().ToListAsync();
        }
        /// <summary>
        /// This method saves the rows of a whole plan in one transaction
        /// </summary>
        /// <returns></returns>
        public Task<int> SaveRecipesAsync(List<RecipeModel> recipes)
        {
            return _database.InsertAllAsync(recipes, runInTransaction: true);
        }
        /// <summary>
        /// This method adds one recipe to a plan day as a new row
        /// </summary>
        /// <returns></returns>
        public Task<int> SaveRecipeAsync(RecipeModel recipe)
        {
            return _database.InsertAsync(recipe);
        }
        /// <summary>
        /// This method deletes one meal-plan row
        /// </summary>
        /// <returns></returns>
        public Task<int> DeleteRecipeAsync(RecipeModel recipe)
        {
            return _database.DeleteAsync(recipe);
        }
        /// <summary>
        /// This method deletes the whole meal plan
        /// </summary>
        /// <returns></returns>
        public Task<int> DeleteAllRecipeAsync()
        {
            return _database.DeleteAllAsync<RecipeModel>();
        }
    }
}
