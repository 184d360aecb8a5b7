using RecipeApp.Models;
using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RecipeApp.Data
{
    /// <summary>
    /// This keeps IngredientModel rows in its own table.
    /// </summary>
    public class IngredientDatabase
    {
        readonly SQLiteAsyncConnection _database;
        public IngredientDatabase(string dbPath)
        {
            _database = new SQLiteAsyncConnection(dbPath);
            _database.CreateTableAsync<IngredientModel>().Wait();
        }
        /// <summary>
        /// This method gets all the ingredients
        /// </summary>
        /// <returns></returns>
        public Task<List<IngredientModel>> GetIngredientsAsync()
        {
            return _database.Table<IngredientModel>().ToListAsync();
        }
        /// <summary>
        /// This method gets an ingredients based on it's id
        /// </summary>
        /// <returns></returns>
        public Task<IngredientModel> GetIngredientsAsync(int id)
        {
            // Returns null when no row has this id.
            return _database.Table<IngredientModel>().Where(i => i.ID == id).FirstOrDefaultAsync();
        }
        /// <summary>
        /// This method Save/Update an ingredient
        /// </summary>
        /// <returns></returns>
        public Task<int> SaveIngredientAsync(IngredientModel ingredient)
        {
            // An ID of 0 is treated as not yet stored. Any other ID is updated, and if no row has
            // that ID nothing is written and 0 is returned.
            if (ingredient.ID != 0)
            {
                return _database.UpdateAsync(ingredient);
            }
            else { return _database.InsertAsync(ingredient);
            }
        }
        /// <summary>
        /// This method deletes an ingredient
        /// </summary>
        /// <returns></returns>
        public Task<int> DeleteIngredientAsync(IngredientModel ingredient)
        {
            // The row is matched by its primary key.
            return _database.DeleteAsync(ingredient);
        }
    }
}
