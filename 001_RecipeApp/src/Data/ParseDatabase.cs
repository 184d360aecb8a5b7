using Parse;
using RecipeApp.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RecipeApp.Data
{
    /// <summary>
    /// Reads the recipe catalogue from the Parse server. Recipes are objects of class
    /// Constants.QueryClass whose fields are named as RecipeModel's properties.
    /// </summary>
    public static class ParseDatabase
    {
        // The most objects asked for in one request; longer results are read page by page.
        const int PageSize = 1000;

        public static Task<List<RecipeModel>> GetRecipesAsync()
        {
            return FindRecipesAsync(ParseObject.GetQuery(Constants.QueryClass));
        }

        public static Task<List<RecipeModel>> GetCategoryRecipesAsync(string category)
        {
            return FindRecipesAsync(ParseObject.GetQuery(Constants.QueryClass).WhereEqualTo("Category", category));
        }

        /// <summary>
        /// Recipes whose name or one of whose ingredients contains the text, in any case.
        /// </summary>
        public static Task<List<RecipeModel>> SearchRecipesAsync(string text)
        {
            var escaped = Regex.Escape(text);
            var byName = ParseObject.GetQuery(Constants.QueryClass).WhereMatches("Name", escaped, "i");
            // Ingredients holds JSON text, so only the Ingredient values are matched, not the key.
            var byIngredient = ParseObject.GetQuery(Constants.QueryClass).WhereMatches("Ingredients", "\"Ingredient\"\\s*:\\s*\"[^\"]*" + escaped, "i");
            return FindRecipesAsync(ParseQuery.Or(byName, byIngredient));
        }

        /// <summary>
        /// Saves every recipe into the cache. False when the server can't be reached or refuses,
        /// or the cache can't save them.
        /// </summary>
        public static async Task<bool> DownloadAllRecipesAsync()
        {
            try
            {
                var recipes = await FindAllAsync(ParseObject.GetQuery(Constants.QueryClass));
                return await App.CacheDatabase.SaveRecipesAsync(recipes);
            }
            catch (ParseException)
            {
                return false;
            }
        }

        /// <summary>
        /// A server that can't be reached or refuses gives no recipes.
        /// </summary>
        static async Task<List<RecipeModel>> FindRecipesAsync(ParseQuery query)
        {
            try
            {
                return await FindAllAsync(query);
            }
            catch (ParseException)
            {
                return new List<RecipeModel>();
            }
        }

        /// <summary>
        /// Reads pages until the server returns an empty one, since it may return fewer than asked.
        /// </summary>
        static async Task<List<RecipeModel>> FindAllAsync(ParseQuery query)
        {
            var recipes = new List<RecipeModel>();
            while (true)
            {
                var page = (await query.Skip(recipes.Count).Limit(PageSize).FindAsync()).ToList();
                if (page.Count == 0)
                    return recipes;
                recipes.AddRange(page.Select(ToRecipe));
            }
        }

        static RecipeModel ToRecipe(ParseObject parseObject)
        {
            var recipe = new RecipeModel { ObjectId = parseObject.ObjectId };
            foreach (var property in typeof(RecipeModel).GetProperties())
            {
                if (property.PropertyType == typeof(string) && property.Name != nameof(RecipeModel.ObjectId) && parseObject.ContainsKey(property.Name))
                    property.SetValue(recipe, parseObject.Get<string>(property.Name));
            }
            return recipe;
        }
    }
}
