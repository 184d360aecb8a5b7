using RecipeApp.Enum;
using RecipeApp.Models;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RecipeApp.Helpers
{
    /// <summary>
    /// Turns the nutrient texts of a recipe (e.g. "450mg", "12.5 g") into whole percentages.
    /// </summary>
    public static class DailyValuePercentageCalculator
    {
        static readonly Regex nutrient = new Regex(@"(\d+(?:\.\d+)?)\s*([a-zA-Z]*)");

        /// <summary>
        /// The nutrient amount as a whole percentage of the daily total. The amount is converted
        /// from the unit written after it to the unit of the daily total; with no unit written, or
        /// where either side is IU, it is taken as already in that unit.
        /// </summary>
        public static int PercentageCalculator(string nutrientText, int dailyTotal, string measurementUnit)
        {
            var match = nutrient.Match(nutrientText ?? "");
            if (!match.Success)
                return 0;
            var amount = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            var unit = match.Groups[2].Value;
            if (unit != "" && !unit.Equals(MeasurementUnits.InternationalUnit, StringComparison.OrdinalIgnoreCase)
                && measurementUnit != MeasurementUnits.InternationalUnit)
            {
                amount = amount * Milligrams(unit) / Milligrams(measurementUnit);
            }
            return (int)Math.Round(amount / dailyTotal * 100);
        }

        /// <summary>
        /// Protein, carbs and fat as whole percentages of their calories, at 4, 4 and 9 calories a
        /// gram.
        /// </summary>
        public static MacroChartPercentage MacroCalculator(RecipeModel recipe)
        {
            var protein = GetNutrientNumber(recipe.Protein) * 4;
            var carbs = GetNutrientNumber(recipe.Carbohydrates) * 4;
            var fat = GetNutrientNumber(recipe.Fat) * 9;
            var total = protein + carbs + fat;
            if (total == 0)
                return new MacroChartPercentage();
            return new MacroChartPercentage
            {
                ProteinPercentage = (int)Math.Round(protein / total * 100),
                CarbsPercentage = (int)Math.Round(carbs / total * 100),
                FatPercentage = (int)Math.Round(fat / total * 100)
            };
        }

        /// <summary>
        /// The number in a nutrient text, e.g. 12.5 for "12.5 g"; 0 when there is none.
        /// </summary>
        public static double GetNutrientNumber(string nutrientText)
        {
            var match = nutrient.Match(nutrientText ?? "");
            return match.Success ? double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
        }

        static double Milligrams(string unit)
        {
            if (unit.Equals(MeasurementUnits.Grams, StringComparison.OrdinalIgnoreCase))
                return 1000;
            if (unit.Equals(MeasurementUnits.Micrograms, StringComparison.OrdinalIgnoreCase))
                return 0.001;
            return 1;
        }
    }
}
