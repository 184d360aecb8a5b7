/*
 * Wires up the recipe detail page's named visual elements and supplies the layout for its chart
 * legend rows. The page markup is loaded first. Each named element is then looked up and stored in
 * a field so the rest of the partial class can reach it directly. The legend template builds one
 * horizontal row per legend entry, pairing a coloured dot with the macro type and amount taken
 * from the chart data point behind that entry.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Linq;
using global::System.Text;

using global::Xamarin.Forms;
using global::Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using MarcTron.Plugin.Controls;
using Syncfusion.SfChart.XForms;
using RecipeApp.Bindings;
using RecipeApp.Templates;
using FFImageLoading.Transformations;
using RecipeApp.Converters;

namespace RecipeApp.Views
{
    public partial class MealDetailPage : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// These fields are filled only by the lookups in the runtime initializer, so any code that
        /// reads them must run after that method has loaded the markup.
        /// </summary>
        private ResourceDictionary resourcedictionary;
        private CachedImage image;
        private ScrollView scrollview;
        private BoxView OverviewHeader;
        private Label recipetime;
        private Label recipeserving;
        private Label recipecalories;
        private Label recipename;
        private Image share;
        private Image save;
        private ChartLegend chartlegend;
        private PieSeries macrochart;
        private ChartView chart1;
        private ChartView chart2;
        private ChartView chart3;
        private ChartView chart4;
        private StackLayout nutritiondetailsbutton;
        private StackLayout getdirectionsmethod;
        private StackLayout addallstack;
        private Image addallicon;
        private Label addalllabel;
        private StackLayout ingredienttableview;
        private MTAdView myAds;

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        void __InitComponentRuntime()
        {
            // Loading must come before the lookups, because the named elements exist only once the
            // markup has been parsed into this page.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::RecipeApp.Views.MealDetailPage));
            resourcedictionary = this.FindByName<global::Xamarin.Forms.ResourceDictionary>("resourcedictionary");
            image = this.FindByName<global::FFImageLoading.Forms.CachedImage>("image");
            scrollview = this.FindByName<global::Xamarin.Forms.ScrollView>("scrollview");
            OverviewHeader = this.FindByName<global::Xamarin.Forms.BoxView>("OverviewHeader");
            recipetime = this.FindByName<global::Xamarin.Forms.Label>("recipetime");
            recipeserving = this.FindByName<global::Xamarin.Forms.Label>("recipeserving");
            recipecalories = this.FindByName<global::Xamarin.Forms.Label>("recipecalories");
            recipename = this.FindByName<global::Xamarin.Forms.Label>("recipename");
            share = this.FindByName<global::Xamarin.Forms.Image>("share");
            save = this.FindByName<global::Xamarin.Forms.Image>("save");
            chartlegend = this.FindByName<global::Syncfusion.SfChart.XForms.ChartLegend>("chartlegend");
            macrochart = this.FindByName<global::Syncfusion.SfChart.XForms.PieSeries>("macrochart");
            // The four chart slots use the app's own ChartView template type, so the lookup type
            // here must match that class.
            chart1 = this.FindByName<global::RecipeApp.Templates.ChartView>("chart1");
            chart2 = this.FindByName<global::RecipeApp.Templates.ChartView>("chart2");
            chart3 = this.FindByName<global::RecipeApp.Templates.ChartView>("chart3");
            chart4 = this.FindByName<global::RecipeApp.Templates.ChartView>("chart4");
            nutritiondetailsbutton = this.FindByName<global::Xamarin.Forms.StackLayout>("nutritiondetailsbutton");
            getdirectionsmethod = this.FindByName<global::Xamarin.Forms.StackLayout>("getdirectionsmethod");
            addallstack = this.FindByName<global::Xamarin.Forms.StackLayout>("addallstack");
            addallicon = this.FindByName<global::Xamarin.Forms.Image>("addallicon");
            addalllabel = this.FindByName<global::Xamarin.Forms.Label>("addalllabel");
            ingredienttableview = this.FindByName<global::Xamarin.Forms.StackLayout>("ingredienttableview");
            myAds = this.FindByName<global::MarcTron.Plugin.Controls.MTAdView>("myAds");
        }

        /// <summary>
        /// Returns a factory-based template, so the chart builds a fresh set of views for every
        /// legend entry instead of sharing one set of controls between entries.
        /// </summary>
        DataTemplate LegendItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // The fixed 143-unit width keeps every legend row the same size, so the amounts
                // line up in a column from row to row.
                var legendItem = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    WidthRequest = 143
                };

                // A 10 by 10 box with a corner radius of 5, which is half its side, draws as a
                // round dot.
                var marker = new BoxView
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    CornerRadius = 5,
                    HeightRequest = 10,
                    WidthRequest = 10
                };
                // These binding paths resolve against each legend entry's binding context, which
                // must expose IconColor and a DataPoint carrying MacroType and Amount; a path that
                // does not resolve leaves the default value in place.
                marker.SetBinding(BoxView.ColorProperty, "IconColor");
                legendItem.Children.Add(marker);

                var macroType = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    VerticalTextAlignment = TextAlignment.Center
                };
                macroType.SetBinding(Label.TextProperty, "DataPoint.MacroType");
                legendItem.Children.Add(macroType);

                // EndAndExpand takes up the row's spare width, and End text alignment then pushes
                // the amount against the right edge, opposite the dot and the macro label.
                var amount = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
                };
                amount.SetBinding(Label.TextProperty, "DataPoint.Amount");
                legendItem.Children.Add(amount);

                return legendItem;
            });
        }
    }
}
