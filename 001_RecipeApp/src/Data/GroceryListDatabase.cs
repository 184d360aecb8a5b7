using Newtonsoft.Json;
using RecipeApp.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RecipeApp.Data
{
    /// <summary>
    /// One table holds both plain grocery items and meal-plan ingredients. A meal-plan row is one
    /// whose MealPlanWeekDay is not empty.
    /// </summary>
    public class GroceryListDatabase
    {
        readonly SQLiteAsyncConnection _database;
        public GroceryListDatabase(string dbPath)
        {
            _database = new SQLiteAsyncConnection(dbPath);
            _database.CreateTableAsync<Ingredients>().Wait();
        }
        /// <summary>
        /// This method gets all the ingredients in the grocery list
        /// </summary>
        /// <returns></returns>
        public Task<List<Ingredients>> GetIngredientsAsync()
        {
            return _database.Table<Ingredients>().ToListAsync();
        }

        /// <summary>
        /// This method check if an ingredients exist in the grocery list
        /// </summary>
        /// <param name="ingredient"></param>
        /// <returns></returns>
        public async Task<bool> IsIngredientSavedAsync(Ingredients ingredient)
        {
            // Here identity is the ingredient name plus AssociatedRecipeId; weekday and week
            // number are ignored.
            var count = await _database.Table<Ingredients>().Where(i => i.Ingredient == ingredient.Ingredient
            && i.AssociatedRecipeId == ingredient.AssociatedRecipeId).CountAsync();
            if (count == 0) //This means the ingredient is not saved before
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// This method saves an ingredient
        /// </summary>
        /// <returns></returns>
        public Task<int> SaveIngredientAsync(Ingredients ingredients)
        {
            // This inserts without any duplicate check.
            return _database.InsertAsync(ingredients);
        }
        /// <summary>
        /// This method Save MealPlan Ingredients
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SaveMealPlanIngredientsAsync(List<Ingredients> ingredients)
        {
            List<Ingredients> listtosave = new List<Ingredients>();
            try
            {

                foreach (var ingredient in ingredients)
                {
                    // A duplicate must match name, weekday, week number and recipe id. Only stored
                    // rows are checked, so two identical entries in the same call are both
                    // inserted.
                    var ingredientcheck = await _database.Table<Ingredients>().Where(i => i.Ingredient == ingredient.Ingredient && i.MealPlanWeekDay == ingredient.MealPlanWeekDay
            && i.MealPlanWeekNumber == ingredient.MealPlanWeekNumber && i.AssociatedRecipeId == ingredient.AssociatedRecipeId).FirstOrDefaultAsync();
                    if (ingredientcheck == null) //means no duplicates found so we go ahead to save it
                    {
                        listtosave.Add(ingredient);
                    }
                }

                // With an empty list nothing is inserted and true is returned.
                await _database.InsertAllAsync(listtosave, runInTransaction: true);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// This method updates an ingredient in the grocery list
        /// </summary>
        /// <returns></returns>
        public Task<int> UpdateIngredientAsync(Ingredients ingredients)
        {
            return _database.UpdateAsync(ingredients);
        }
        /// <summary>
        /// This method deletes an Ingredient
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DeleteIngredientAsync(Ingredients ingredients)
        {
            try
            {
                // This removes every row with this name and recipe id, including meal-plan rows
                // for any day or week.
                await _database.Table<Ingredients>().Where(i => i.Ingredient == ingredients.Ingredient && i.AssociatedRecipeId == ingredients.AssociatedRecipeId).DeleteAsync();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public async Task<bool> DeleteMealPlanIngredientAsync(List<Ingredients> ingredientlist, RecipeModel recipe)
        {
            try
            {
                foreach (var ingredients in ingredientlist)
                {
                    // The recipe's ObjectId, DayOfWeek and WeekNumber are used, not the
                    // ingredient's own fields. Deletes already done stay if a later one fails. The
                    // badge count is not changed here.
                    await _database.Table<Ingredients>().Where(i =>
                   i.Ingredient == ingredients.Ingredient && i.AssociatedRecipeId == recipe.ObjectId && i.MealPlanWeekDay == recipe.DayOfWeek
                   && i.MealPlanWeekNumber == recipe.WeekNumber)
                    .DeleteAsync();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// This method deletes all MealPlan ingredients
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DeleteAllMealPlanIngredientAsync()
        {
            try
            {
                var ingredientlist = await GetIngredientsAsync();
                var matchlist = ingredientlist.FindAll(i => !string.IsNullOrEmpty(i.MealPlanWeekDay));
                foreach (var ingredients in matchlist)
                {
                    // Rows are deleted one at a time without a transaction. A failure partway
                    // leaves the rest in place and the badge unchanged.
                    await _database.DeleteAsync(ingredients);
                }
                // This runs only after every delete has succeeded. A badge of 10 with 4 meal-plan
                // rows becomes 6.
                App.BadgeManager.CountValue = App.BadgeManager.CountValue - matchlist.Count;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// This method deletes the entire grocery list
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DeleteGroceryListAsync()
        {
            try
            {
                // Grocery and meal-plan rows are both removed, and the badge count is not touched.
                await _database.DeleteAllAsync<Ingredients>();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// This method check if an ingredient exist in the grocery list
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IngredientExistsAsync(Ingredients ingredients, RecipeModel recipe)
        {
            // This matches on recipe.ObjectId, not on the ingredient's own AssociatedRecipeId.
            var result = await _database.Table<Ingredients>().Where(i => i.Ingredient == ingredients.Ingredient
            && i.AssociatedRecipeId == recipe.ObjectId).FirstOrDefaultAsync();
            if (result != null)
            {
                return true;
            }
            return false;
        }
    }
}
