/*
 * Shows a nutrient chart: the constructor loads the XAML and gives the chart a two-color custom
 * palette, and each binding-context change feeds the bound model's Data to the chart.
 */
using RecipeApp.Models;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace RecipeApp.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChartView : ContentView
    {
        public ChartView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since nutrientchart exists only once the XAML is
            // loaded.
            ColorSetup();
        }

        public void ColorSetup()
        {
            // Colors of the nutrientChart
            ChartColorModel model = new ChartColorModel()
            {
                Palette = ChartColorPalette.Custom,
                CustomBrushes = new ChartColorCollection()
                {
                    Color.FromHex(Constants.AccentColorDark),
                    Color.WhiteSmoke
                }
            };

            nutrientchart.ColorModel = model;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var nutrients = (NutrientsModel)BindingContext;
            // A null binding context makes nutrients null, so ItemsSource is set to null.
            nutrientchart.ItemsSource = nutrients?.Data;
        }
    }
}
