// Stand-in for Syncfusion's SfCarousel: holds SelectedIndex over ItemsSource and shows the selected item through
// ItemTemplate; no sliding or rotation is drawn.
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfCarousel.XForms
{
    public enum ViewMode
    {
        Default
    }

    public class SfCarousel : ContentView
    {
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfCarousel), null, propertyChanged: Changed);
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfCarousel), null, propertyChanged: Changed);
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfCarousel), 0, BindingMode.TwoWay, propertyChanged: Changed);

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Ignored in this stub; Syncfusion's carousel uses them for layout.
        /// </summary>
        public ViewMode ViewMode { get; set; }
        public int RotationAngle { get; set; }
        public int ItemWidth { get; set; }
        public int ItemHeight { get; set; }
        public int SelectedItemOffset { get; set; }
        public int Offset { get; set; }

        /// <summary>
        /// Syncfusion's carousel lays out all items around the selected one; this stub shows only
        /// the selected item, builds a new template view on each change, and shows nothing for an
        /// out-of-range index.
        /// </summary>
        static void Changed(BindableObject bindable, object oldValue, object newValue)
        {
            var carousel = (SfCarousel)bindable;
            var item = carousel.ItemsSource?.Cast<object>().ElementAtOrDefault(carousel.SelectedIndex);
            if (item == null || carousel.ItemTemplate == null)
            {
                carousel.Content = null;
                return;
            }
            var view = (View)carousel.ItemTemplate.CreateContent();
            view.BindingContext = item;
            carousel.Content = view;
        }
    }
}
