/*
 * A labelled nutrient group with a text amount and a list of titled entries, each carrying an
 * integer daily-value percentage.
 */
using System.Collections.Generic;

namespace RecipeApp.Models
{
    public class NutrientsModel
    {
        public List<NutrientData> Data { get; set; }
        public string Label { get; set; }
        public string Amount { get; set; }
    }

    public class NutrientData
    {
        public string Title { get; set; }
        public int DailyValuePercentage { get; set; }
    }
}
