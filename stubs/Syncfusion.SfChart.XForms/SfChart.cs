// Stand-in for Syncfusion's SfChart: keeps its series, their ItemsSource and colour model, and its legend; draws nothing.
// It shows each doughnut's CenterView and, when the legend has an ItemTemplate, one legend row per data point.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class SfChart : ContentView
    {
        /// <summary>
        /// ChartPadding is only stored in this stub and nothing reads it, while Syncfusion's
        /// SfChart uses it as the space around the plot area.
        /// </summary>
        public static readonly BindableProperty ChartPaddingProperty = BindableProperty.Create(nameof(ChartPadding), typeof(Thickness), typeof(SfChart), default(Thickness));
        public static readonly BindableProperty LegendProperty = BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(SfChart), null, propertyChanged: (b, o, n) => ((SfChart)b).Refresh());

        readonly StackLayout shown = new StackLayout();

        public SfChart()
        {
            Content = shown;
            Series.CollectionChanged += (s, e) =>
            {
                foreach (var series in Series)
                {
                    series.Chart = this;
                    SetInheritedBindingContext(series, BindingContext);
                }
                Refresh();
            };
        }

        public Thickness ChartPadding
        {
            get { return (Thickness)GetValue(ChartPaddingProperty); }
            set { SetValue(ChartPaddingProperty, value); }
        }

        public ChartLegend Legend
        {
            get { return (ChartLegend)GetValue(LegendProperty); }
            set { SetValue(LegendProperty, value); }
        }

        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                SetInheritedBindingContext(series, BindingContext);
        }

        internal void Refresh()
        {
            shown.Children.Clear();
            foreach (var series in Series)
            {
                if (series is DoughnutSeries doughnut && doughnut.CenterView != null)
                    shown.Children.Add(doughnut.CenterView);
                if (Legend?.ItemTemplate == null || series.ItemsSource == null)
                    continue;
                int index = 0;
                foreach (var point in series.ItemsSource)
                {
                    var row = (View)Legend.ItemTemplate.CreateContent();
                    row.BindingContext = new LegendItem { DataPoint = point, IconColor = series.ColorOf(index++) };
                    row.Margin = Legend.ItemMargin;
                    shown.Children.Add(row);
                }
            }
        }
    }

    /// <summary>What a legend row's ItemTemplate binds to: one data point and the colour of its segment.</summary>
    public class LegendItem
    {
        public object DataPoint { get; set; }
        public Color IconColor { get; set; }
    }

    public enum LegendPlacement
    {
        Left
    }

    public enum ChartOrientation
    {
        Vertical
    }

    /// <summary>
    /// DockPosition, Orientation and IsIconVisible are only stored in this stub; Syncfusion's
    /// legend uses them to place itself, lay out its items and show their icons.
    /// </summary>
    public class ChartLegend
    {
        public DataTemplate ItemTemplate { get; set; }
        public bool IsIconVisible { get; set; }
        public LegendPlacement DockPosition { get; set; }
        public ChartOrientation Orientation { get; set; }
        public Thickness ItemMargin { get; set; }
    }
}
