// Stand-in for Syncfusion's chart series: the data, bindings paths, colours and settings the app gives; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries), null, propertyChanged: Changed);
        public static readonly BindableProperty ColorModelProperty = BindableProperty.Create(nameof(ColorModel), typeof(ChartColorModel), typeof(ChartSeries), null, propertyChanged: Changed);

        internal SfChart Chart { get; set; }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ChartColorModel ColorModel
        {
            get { return (ChartColorModel)GetValue(ColorModelProperty); }
            set { SetValue(ColorModelProperty, value); }
        }

        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
        public bool EnableAnimation { get; set; }
        public double AnimationDuration { get; set; }

        /// <summary>The colour of the segment at this index: custom brushes in turn, else the default colour.</summary>
        internal Color ColorOf(int index)
        {
            var brushes = ColorModel?.CustomBrushes;
            // Any palette other than Custom gives Color.Default in this stub, whereas SfChart's
            // built-in palettes give each segment its own colour.
            if (ColorModel?.Palette != ChartColorPalette.Custom || brushes == null || brushes.Count == 0)
                return Color.Default;
            return brushes[index % brushes.Count];
        }

        protected static void Changed(BindableObject bindable, object oldValue, object newValue)
        {
            ((ChartSeries)bindable).Chart?.Refresh();
        }

        // Raised also when the context is inherited from the chart, so bindings with a BindingContext path follow it.
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            OnPropertyChanged(nameof(BindingContext));
        }
    }

    public abstract class CircularSeries : ChartSeries
    {
        public double CircularCoefficient { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public CircularSeriesDataMarkerPosition DataMarkerPosition { get; set; }
        public ChartDataMarker DataMarker { get; set; }
    }

    public class PieSeries : CircularSeries
    {
    }

    public class DoughnutSeries : CircularSeries
    {
        public static readonly BindableProperty CenterViewProperty = BindableProperty.Create(nameof(CenterView), typeof(View), typeof(DoughnutSeries), null, propertyChanged: CenterViewChanged);

        public DoughnutCapStyle CapStyle { get; set; }
        public double DoughnutCoefficient { get; set; }

        /// <summary>Shown in the ring's hole; its BindingContext is the series.</summary>
        public View CenterView
        {
            get { return (View)GetValue(CenterViewProperty); }
            set { SetValue(CenterViewProperty, value); }
        }

        static void CenterViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is View view)
                view.BindingContext = bindable;
            Changed(bindable, oldValue, newValue);
        }
    }

    public enum DoughnutCapStyle
    {
        BothFlat,
        BothCurve
    }

    public enum CircularSeriesDataMarkerPosition
    {
        Inside
    }

    public enum LabelContent
    {
        Percentage
    }

    public class ChartDataMarker
    {
        public bool ShowLabel { get; set; }
        public LabelContent LabelContent { get; set; }
        public DataMarkerLabelStyle LabelStyle { get; set; }
    }

    public class DataMarkerLabelStyle
    {
        public Color TextColor { get; set; }
        public Color BackgroundColor { get; set; }
    }

    public enum ChartColorPalette
    {
        Default,
        Custom
    }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
        public ChartColorCollection CustomBrushes { get; set; }
    }

    public class ChartColorCollection : List<Color>
    {
    }
}
