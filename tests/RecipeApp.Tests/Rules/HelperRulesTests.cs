/*
 * Checks the quantity parsing in FractionManager and the daily-value arithmetic in
 * DailyValuePercentageCalculator against worked values. ExtractFraction pulls a line's leading
 * quantity, FractionToDouble and DoubleToFraction convert between that text and a number, and
 * every percentage comes out as a whole number.
 */
using RecipeApp.Enum;
using RecipeApp.Helpers;
using RecipeApp.Models;
using Xunit;

namespace RecipeApp.Tests.Rules
{
    /// <summary>
    /// Quantities of ingredient lines (grocery sums, single-serving plan groceries) and nutrient
    /// percentages (detail rings, nutrition facts, plan macros).
    /// </summary>
    public class HelperRulesTests
    {
        [Theory]
        [InlineData("1 1/2 cups flour", "1 1/2")]
        [InlineData("3/4 cup milk", "3/4")]
        [InlineData("salt to taste", "")]
        public void ExtractFraction_takes_the_leading_quantity(string ingredient, string quantity)
        {
            // A line with no leading number yields the empty string, which FractionToDouble reads
            // as 0.
            Assert.Equal(quantity, FractionManager.ExtractFraction(ingredient));
        }

        [Theory]
        [InlineData("", 0)]
        [InlineData("1 1/2", 1.5)]
        public void FractionToDouble_reads_whole_and_fraction(string fraction, double value)
        {
            Assert.Equal(value, FractionManager.FractionToDouble(fraction));
        }

        [Theory]
        [InlineData(0.5, "1/2")]
        [InlineData(1.5, "1 1/2")]
        public void DoubleToFraction_writes_whole_and_fraction(double value, string fraction)
        {
            Assert.Equal(fraction, FractionManager.DoubleToFraction(value));
        }

        /// <summary>
        /// Values are rounded: 450/2300 is 19.6% → 20; "2 g" is 2000 mg, 2000/2300 ≈ 86.96 → 87;
        /// 1800 mcg is 1.8 mg, 1.8/18 = 10; 1000/5000 IU = 20.
        /// </summary>
        [Theory]
        [InlineData("450mg", 2300, MeasurementUnits.Milligrams, 20)]
        [InlineData("2 g", 2300, MeasurementUnits.Milligrams, 87)]
        [InlineData("1800 mcg", 18, MeasurementUnits.Milligrams, 10)]
        [InlineData("1000 IU", 5000, MeasurementUnits.InternationalUnit, 20)]
        public void PercentageCalculator_converts_the_unit_to_the_daily_total(string nutrient, int dailyTotal, string unit, int percentage)
        {
            Assert.Equal(percentage, DailyValuePercentageCalculator.PercentageCalculator(nutrient, dailyTotal, unit));
        }

        [Fact]
        public void MacroCalculator_shares_calories_at_4_4_9_per_gram()
        {
            // Calories per macro: protein 25×4 = 100, carbs 50×4 = 200, fat 11.1×9 = 99.9, of
            // 399.9 in all; the shares 25.0, 50.0 and 24.98 round to 25, 50 and 25.
            var shares = DailyValuePercentageCalculator.MacroCalculator(new RecipeModel { Protein = "25g", Carbohydrates = "50 g", Fat = "11.1g" });

            Assert.Equal((25, 50, 25), (shares.ProteinPercentage, shares.CarbsPercentage, shares.FatPercentage));

            // All zeros means zero total calories, and each share must still come out 0.
            var none = DailyValuePercentageCalculator.MacroCalculator(new RecipeModel { Protein = "0", Carbohydrates = "0", Fat = "0" });
            Assert.Equal((0, 0, 0), (none.ProteinPercentage, none.CarbsPercentage, none.FatPercentage));
        }
    }
}
