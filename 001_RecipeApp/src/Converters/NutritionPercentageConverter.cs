using RecipeApp.Enum;
using RecipeApp.Helpers;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RecipeApp.Converters
{
    /// <summary>
    /// The value is a nutrient text of a recipe, the parameter the nutrient's name in
    /// TotalDailyValue (e.g. "Sodium" for SodiumDailyTotal and SodiumMeasurement); the result is
    /// its percent of the daily value, e.g. "20%".
    /// </summary>
    public class NutritionPercentageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var name = (string)parameter;
            var dailyTotal = (int)typeof(TotalDailyValue).GetField(name + "DailyTotal").GetValue(null);
            var measurement = (string)typeof(TotalDailyValue).GetField(name + "Measurement").GetValue(null);
            return DailyValuePercentageCalculator.PercentageCalculator((string)value, dailyTotal, measurement) + "%";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
