/*
 * Draws a cached image in one flat colour: changing TintColor rebuilds the image's transformation
 * list so it holds a single solid tint made from that colour's hex form.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Xamarin.Forms;

namespace RecipeApp.Bindings
{
    /// <summary>
    /// A cached image drawn in one solid colour (for icons); the colour follows TintColor.
    /// </summary>
    public class TintedCachedImage : CachedImage
    {
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(TintedCachedImage), Color.Transparent, propertyChanged: UpdateColor);

        public Color TintColor
        {
            get { return (Color)GetValue(TintColorProperty); }
            set { SetValue(TintColorProperty, value); }
        }

        static void UpdateColor(BindableObject bindable, object oldColor, object newColor)
        {
            var image = (TintedCachedImage)bindable;
            // Clearing first keeps exactly one tint, so each new colour replaces the old
            // transformation instead of stacking on top of it.
            image.Transformations.Clear();
            image.Transformations.Add(new TintTransformation { HexColor = ((Color)newColor).ToHex(), EnableSolidColor = true });
        }
    }
}
