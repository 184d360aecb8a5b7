/*
 * Renders a centred horizontal row of dot images, one per item in ItemsSource. Assigning
 * ItemsSource clears and rebuilds the dots and then reapplies the selection. Changing Position or
 * either indicator image only reassigns the image sources on the existing dots. Dot size is read
 * only when the dots are rebuilt, so IndicatorHeight and IndicatorWidth must be set before
 * ItemsSource to take effect.
 */
using System.Collections;
using Xamarin.Forms;

namespace RecipeApp.Controls
{
    /// <summary>
    /// A row of dots, one per ItemsSource item; the dot at Position shows SelectedIndicator and the
    /// others UnselectedIndicator.
    /// </summary>
    public class CarouselIndicators : StackLayout
    {
        /// <summary>
        /// Position is a zero-based index into the dots; an index outside 0 to count-1 leaves every
        /// dot unselected, e.g. Position 3 with three items shows three unselected dots.
        /// </summary>
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselIndicators), 0, propertyChanged: (b, o, n) => ((CarouselIndicators)b).UpdateSelection());
        /// <summary>
        /// The callback fires only when a different object is assigned, so adding items to the same
        /// collection adds no dots.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselIndicators), null, propertyChanged: (b, o, n) => ((CarouselIndicators)b).CreateIndicators());
        /// <summary>
        /// There is no change callback, so a new size affects only the dots made by the next
        /// rebuild.
        /// </summary>
        public static readonly BindableProperty IndicatorHeightProperty = BindableProperty.Create(nameof(IndicatorHeight), typeof(double), typeof(CarouselIndicators), 10.0);
        public static readonly BindableProperty IndicatorWidthProperty = BindableProperty.Create(nameof(IndicatorWidth), typeof(double), typeof(CarouselIndicators), 10.0);
        public static readonly BindableProperty SelectedIndicatorProperty = BindableProperty.Create(nameof(SelectedIndicator), typeof(string), typeof(CarouselIndicators), null, propertyChanged: (b, o, n) => ((CarouselIndicators)b).UpdateSelection());
        public static readonly BindableProperty UnselectedIndicatorProperty = BindableProperty.Create(nameof(UnselectedIndicator), typeof(string), typeof(CarouselIndicators), null, propertyChanged: (b, o, n) => ((CarouselIndicators)b).UpdateSelection());

        public CarouselIndicators()
        {
            Orientation = StackOrientation.Horizontal;
            HorizontalOptions = LayoutOptions.Center;
        }

        public int Position
        {
            get { return (int)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public double IndicatorHeight
        {
            get { return (double)GetValue(IndicatorHeightProperty); }
            set { SetValue(IndicatorHeightProperty, value); }
        }

        public double IndicatorWidth
        {
            get { return (double)GetValue(IndicatorWidthProperty); }
            set { SetValue(IndicatorWidthProperty, value); }
        }

        public string SelectedIndicator
        {
            get { return (string)GetValue(SelectedIndicatorProperty); }
            set { SetValue(SelectedIndicatorProperty, value); }
        }

        public string UnselectedIndicator
        {
            get { return (string)GetValue(UnselectedIndicatorProperty); }
            set { SetValue(UnselectedIndicatorProperty, value); }
        }

        /// <summary>
        /// Walks ItemsSource once and adds one image per element, whatever the element holds; a
        /// null source leaves the row empty.
        /// </summary>
        void CreateIndicators()
        {
            Children.Clear();
            if (ItemsSource == null)
                return;
            foreach (var item in ItemsSource)
            {
                Children.Add(new Image { HeightRequest = IndicatorHeight, WidthRequest = IndicatorWidth });
            }
            // New dots have no source until this runs, so it is needed after every rebuild.
            UpdateSelection();
        }

        void UpdateSelection()
        {
            // Loops over Children rather than ItemsSource, so it acts on whatever dots exist and
            // does nothing before the first rebuild.
            for (var i = 0; i < Children.Count; i++)
            {
                ((Image)Children[i]).Source = i == Position ? SelectedIndicator : UnselectedIndicator;
            }
        }
    }
}
