/*
 * Integer percentages for protein, carbs and fat; no sum is enforced.
 */
namespace RecipeApp.Models
{
    public class MacroChartPercentage
    {
        public int ProteinPercentage { get; set; }
        public int CarbsPercentage { get; set; }
        public int FatPercentage { get; set; }
    }
}
