/*
 * Turns a bound value into a bool for visibility: only a boxed true gives true, while false, null
 * or a value of any other type gives false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RecipeApp.Converters
{
    /// <summary>
    /// Visible only for a checked (true) value.
    /// </summary>
    public class VisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isChecked && isChecked;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
