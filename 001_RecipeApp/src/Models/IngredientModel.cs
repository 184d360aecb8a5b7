/*
 * SQLite row for an ingredient name, keyed by an auto-incremented ID.
 */
using SQLite;

namespace RecipeApp.Models
{
    public class IngredientModel
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
