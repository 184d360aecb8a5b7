using System;
using System.Globalization;
using Xamarin.Forms;

namespace RecipeApp.Converters
{
    /// <summary>
    /// A missing image, or one of the placeholder addresses the cache treats as imageless, gives
    /// "noimage.png"; triggers compare against that name.
    /// </summary>
    public class NullImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var image = value as string;
            if (string.IsNullOrEmpty(image) || image == "https://images.media-allrecipes.com/ar/spacer.gif" || image == "https://images.media-allrecipes.com/images/82579.png")
            {
                return "noimage.png";
            }
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
