/*
 * Holds used and remaining daily-value integers for sodium, fat, carbs and fiber as separate
 * pairs; nothing here keeps Used and Left consistent.
 */
namespace RecipeApp.Models
{
    public class DailyValueModel
    {
        public int SodiumDVUsed { get; set; }
        public int SodiumDVLeft { get; set; }

        public int FatDVUsed { get; set; }
        public int FatDVLeft { get; set; }

        public int CarbsDVUsed { get; set; }
        public int CarbsDVLeft{ get; set; }

        public int FiberDVUsed { get; set; }
        public int FiberDVLeft { get; set; }

        public DailyValueModel()
        {

        }
    }
}
