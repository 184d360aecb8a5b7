/*
 * Sums one nutrient over every recipe planned for a given day. The bound value names the day and
 * the converter parameter is the week's ListView. The ListView's grouped ItemsSource is searched
 * for the group with that key, and each subclass only chooses which nutrient string to read from a
 * recipe.
 */
using RecipeApp.Helpers;
using RecipeApp.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace RecipeApp.Converters
{
    /// <summary>
    /// The value is a day's name (a group Key of the week list), the parameter the week's
    /// ListView; the result is that day's whole total of one nutrient.
    /// </summary>
    public abstract class DayTotalConverter : IValueConverter
    {
        protected abstract string Nutrient(RecipeModel recipe);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a ListView or the cast throws; an ItemsSource of any other
            // shape makes days null, and the result is then 0.
            var days = ((ListView)parameter).ItemsSource as IEnumerable<Grouping<object, RecipeModel>>;
            var day = days?.FirstOrDefault(x => Equals(x.Key, value));
            if (day == null)
                return 0;
            // Each recipe's string goes through DailyValuePercentageCalculator.GetNutrientNumber
            // before summing, and the total is rounded to a whole number, e.g. 812.4 + 399.7 =
            // 1212.1 gives 1212.
            return (int)Math.Round(day.Sum(x => DailyValuePercentageCalculator.GetNutrientNumber(Nutrient(x))));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class CalorieDayConverter : DayTotalConverter
    {
        protected override string Nutrient(RecipeModel recipe) => recipe.Calories;
    }

    public class ProteinDayConverter : DayTotalConverter
    {
        protected override string Nutrient(RecipeModel recipe) => recipe.Protein;
    }

    public class CarbsDayConverter : DayTotalConverter
    {
        protected override string Nutrient(RecipeModel recipe) => recipe.Carbohydrates;
    }

    public class FatDayConverter : DayTotalConverter
    {
        protected override string Nutrient(RecipeModel recipe) => recipe.Fat;
    }
}
