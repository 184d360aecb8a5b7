// Stand-in for Syncfusion's SfTabView: a header button per visible item and, below, the selected item's Content;
// tapping a header selects its item. No selection indicator is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public class SfTabView : ContentView
    {
        readonly StackLayout headers = new StackLayout { Orientation = StackOrientation.Horizontal };
        readonly ContentView selected = new ContentView();
        int selectedIndex;

        public SfTabView()
        {
            Content = new StackLayout { Children = { headers, selected } };
            Items.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                    foreach (SfTabItem item in e.NewItems)
                        item.PropertyChanged += (sender, args) => Refresh();
                Refresh();
            };
        }

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; Refresh(); }
        }

        /// <summary>
        /// VisibleHeaderCount is ignored here, so every visible item gets a header; in Syncfusion's
        /// SfTabView it sets how many headers fit across the view.
        /// </summary>
        public int VisibleHeaderCount { get; set; }
        public SelectionIndicatorSettings SelectionIndicatorSettings { get; set; }

        void Refresh()
        {
            headers.Children.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                if (!Items[i].IsVisible)
                    continue;
                int index = i;
                var header = new Button { Text = Items[i].Title };
                header.Clicked += (s, e) => SelectedIndex = index;
                headers.Children.Add(header);
            }
            var item = selectedIndex >= 0 && selectedIndex < Items.Count ? Items[selectedIndex] : null;
            selected.Content = item != null && item.IsVisible ? item.Content : null;
        }
    }

    public class SfTabItem : BindableObject
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SfTabItem));
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfTabItem));
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(SfTabItem), true);
        /// <summary>
        /// SelectionColor is stored but never used by this stub; Syncfusion colours the selected
        /// item's header with it.
        /// </summary>
        public static readonly BindableProperty SelectionColorProperty = BindableProperty.Create(nameof(SelectionColor), typeof(Color), typeof(SfTabItem), Color.Default);

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public View Content
        {
            get { return (View)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        public Color SelectionColor
        {
            get { return (Color)GetValue(SelectionColorProperty); }
            set { SetValue(SelectionColorProperty, value); }
        }
    }

    public class SelectionIndicatorSettings : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SelectionIndicatorSettings), Color.Default);

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public double StrokeThickness { get; set; }
    }
}
