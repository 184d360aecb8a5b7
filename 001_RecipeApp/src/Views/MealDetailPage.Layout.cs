/*
 * Builds the recipe detail page entirely in code. The constructor calls the local
 * InitializeComponent, which creates every control and stores it in the page's fields. It also
 * wires taps to the handlers for preview, share, save, full nutrition, directions and adding all
 * ingredients. Small static helpers build the repeated pieces: grey info labels, tinted icons tied
 * to those labels, separators and link rows. A banner ad strip below the content shows only while
 * App.AdManager.ShowAd is true, and a successful purchase turns that off.
 */
using MarcTron.Plugin;
using MarcTron.Plugin.Controls;
using Newtonsoft.Json;
using Plugin.Badge.Abstractions;
using Plugin.InAppBilling;
using RecipeApp.Behaviors;
using RecipeApp.Bindings;
using RecipeApp.Converters;
using RecipeApp.Models;
using RecipeApp.Templates;
using RecipeApp.ViewModel;
using FFImageLoading.Forms;
using Syncfusion.SfChart.XForms;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MealDetailPage : ContentPage
    {
        public MealDetailPage()
        {
            // Until this runs the page has no content and its control fields are unset.
            InitializeComponent();

        }

        /// <summary>
        /// Builds the whole page in code. The photo and the scroll view both fill the same
        /// AbsoluteLayout, so the transparent 150-high header box sits over the 150-high photo.
        /// Taps on it open the preview. When the converter yields "noimage.png", the photo is
        /// hidden and the header drops to zero height.
        /// </summary>
        private void InitializeComponent()
        {
            var nullImageConverter = new NullImageConverter();
            var legendTemplate = LegendItemTemplate();

            resourcedictionary = new ResourceDictionary();
            resourcedictionary.Add("legendTemplate", legendTemplate);
            resourcedictionary.Add("NullImageConverter", nullImageConverter);
            Resources = resourcedictionary;
            Title = "Recipe Details";

            var rootStack = new StackLayout();

            var contentLayout = new AbsoluteLayout { BackgroundColor = Color.White };

            // Header image
            var imageStack = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            AbsoluteLayout.SetLayoutBounds(imageStack, new Rectangle(0.5, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(imageStack, AbsoluteLayoutFlags.All);

            var imageWidth = new OnPlatform<double>();
            imageWidth.Platforms.Add(new On { Platform = new List<string> { "Android", "iOS" }, Value = 150d });
            var imageHeight = new OnPlatform<double>();
            imageHeight.Platforms.Add(new On { Platform = new List<string> { "Android", "iOS" }, Value = 150d });

            image = new CachedImage { Aspect = Aspect.AspectFill };
            image.SetBinding(CachedImage.SourceProperty, new Binding("Image", converter: nullImageConverter));
            image.WidthRequest = imageWidth;
            image.HeightRequest = imageHeight;
            image.Triggers.Add(new DataTrigger(typeof(CachedImage))
            {
                Binding = new Binding("BindingContext.Image", converter: nullImageConverter, source: image),
                Value = "noimage.png",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
            });
            imageStack.Children.Add(image);
            contentLayout.Children.Add(imageStack);

            // Scrollable content
            scrollview = new ScrollView();
            AbsoluteLayout.SetLayoutBounds(scrollview, new Rectangle(0.5, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scrollview, AbsoluteLayoutFlags.All);

            var scrollStack = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            AbsoluteLayout.SetLayoutBounds(scrollStack, new Rectangle(0.5, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scrollStack, AbsoluteLayoutFlags.All);

            OverviewHeader = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 150,
                BackgroundColor = Color.Transparent
            };
            var previewTap = new TapGestureRecognizer();
            previewTap.Tapped += PreviewImage;
            OverviewHeader.GestureRecognizers.Add(previewTap);
            OverviewHeader.Triggers.Add(new DataTrigger(typeof(BoxView))
            {
                Binding = new Binding("BindingContext.Image", converter: nullImageConverter, source: image),
                Value = "noimage.png",
                Setters = { new Setter { Property = VisualElement.HeightRequestProperty, Value = 0d } }
            });
            scrollStack.Children.Add(OverviewHeader);

            var detailsStack = new StackLayout
            {
                Padding = new Thickness(10),
                BackgroundColor = Color.White
            };

            // Time, servings and calories
            var infoRow = new StackLayout { Orientation = StackOrientation.Horizontal };

            recipetime = CreateInfoLabel();
            recipeserving = CreateInfoLabel();
            recipecalories = CreateInfoLabel();

            infoRow.Children.Add(CreateInfoIcon("clockicon.png", recipetime));
            infoRow.Children.Add(recipetime);
            infoRow.Children.Add(CreateInfoIcon("servingicon.png", recipeserving));
            infoRow.Children.Add(recipeserving);
            infoRow.Children.Add(CreateInfoIcon("caloriesicon.png", recipecalories));
            infoRow.Children.Add(recipecalories);
            detailsStack.Children.Add(infoRow);

            // Name, share and save
            var headerGrid = new Grid();
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });

            var nameStack = new StackLayout();
            Grid.SetColumn(nameStack, 0);
            recipename = new Label { FontSize = 17, TextColor = Color.Black };
            nameStack.Children.Add(recipename);
            headerGrid.Children.Add(nameStack);

            var actionStack = new StackLayout
            {
                Spacing = 20,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(actionStack, 1);

            share = new Image
            {
                Source = "shareicon2.png",
                HeightRequest = 30,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var shareBehavior = new ViewTappedButtonBehavior();
            shareBehavior.SetValue(ViewTappedButtonBehavior.AnimationTypeProperty, AnimationType.Scale);
            share.Behaviors.Add(shareBehavior);
            var shareTap = new TapGestureRecognizer();
            shareTap.Tapped += Share_Clicked;
            share.GestureRecognizers.Add(shareTap);
            actionStack.Children.Add(share);

            save = new Image
            {
                Source = "saveicon.png",
                HeightRequest = 30,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            var saveBehavior = new ViewTappedButtonBehavior();
            saveBehavior.SetValue(ViewTappedButtonBehavior.AnimationTypeProperty, AnimationType.Scale);
            save.Behaviors.Add(saveBehavior);
            var saveTap = new TapGestureRecognizer();
            saveTap.Tapped += SaveRecipe_Tapped;
            save.GestureRecognizers.Add(saveTap);
            actionStack.Children.Add(save);

            headerGrid.Children.Add(actionStack);
            detailsStack.Children.Add(headerGrid);

            // Macro breakdown
            var macroLabel = new Label { Text = "Macro Breakdown", FontSize = 17, TextColor = Color.Black };
            macroLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(".", source: Constants.IsMacroVisible));
            detailsStack.Children.Add(macroLabel);

            var macroGrid = new Grid();
            macroGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(".", source: Constants.IsMacroVisible));
            macroGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100) });
            macroGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var macroChartView = new SfChart { ChartPadding = new Thickness(5) };
            chartlegend = new ChartLegend
            {
                ItemTemplate = legendTemplate,
                IsIconVisible = true,
                DockPosition = LegendPlacement.Left,
                Orientation = ChartOrientation.Vertical
            };
            macroChartView.Legend = chartlegend;

            macrochart = new PieSeries
            {
                EnableAnimation = true,
                DataMarkerPosition = CircularSeriesDataMarkerPosition.Inside,
                CircularCoefficient = 1,
                XBindingPath = "MacroType",
                YBindingPath = "Percentage",
                DataMarker = new ChartDataMarker
                {
                    ShowLabel = true,
                    LabelContent = LabelContent.Percentage,
                    LabelStyle = new DataMarkerLabelStyle
                    {
                        TextColor = Color.White,
                        BackgroundColor = Color.Transparent
                    }
                }
            };
            macroChartView.Series.Add(macrochart);
            macroGrid.Children.Add(macroChartView);
            detailsStack.Children.Add(macroGrid);

            // Nutrition facts
            detailsStack.Children.Add(new Label { Text = "Nutrition Facts", FontSize = 17, TextColor = Color.Black });

            var nutritionGrid = new Grid();
            nutritionGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });
            for (int column = 0; column < 4; column++)
            {
                nutritionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            }

            chart1 = new ChartView();
            Grid.SetColumn(chart1, 0);
            nutritionGrid.Children.Add(chart1);
            chart2 = new ChartView();
            Grid.SetColumn(chart2, 1);
            nutritionGrid.Children.Add(chart2);
            chart3 = new ChartView();
            Grid.SetColumn(chart3, 2);
            nutritionGrid.Children.Add(chart3);
            chart4 = new ChartView();
            Grid.SetColumn(chart4, 3);
            nutritionGrid.Children.Add(chart4);
            detailsStack.Children.Add(nutritionGrid);

            // Full nutrition link
            nutritiondetailsbutton = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            var nutritionTap = new TapGestureRecognizer();
            nutritionTap.Tapped += Nutrition_Details;
            nutritiondetailsbutton.GestureRecognizers.Add(nutritionTap);
            nutritiondetailsbutton.Children.Add(CreateSeparator());
            nutritiondetailsbutton.Children.Add(CreateLinkRow("View Full Nutrition"));
            detailsStack.Children.Add(nutritiondetailsbutton);

            detailsStack.Children.Add(CreateSeparator());

            // Directions link
            getdirectionsmethod = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            var directionsTap = new TapGestureRecognizer();
            directionsTap.Tapped += Get_Directions;
            getdirectionsmethod.GestureRecognizers.Add(directionsTap);
            getdirectionsmethod.Children.Add(CreateLinkRow("Get Directions"));
            detailsStack.Children.Add(getdirectionsmethod);

            detailsStack.Children.Add(CreateSeparator());

            // Ingredients
            detailsStack.Children.Add(new Label { Text = "Ingredients", FontSize = 17, TextColor = Color.Black });

            addallstack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 35
            };
            var addAllTap = new TapGestureRecognizer();
            addAllTap.Tapped += AddAllIngredient_Clicked;
            addallstack.GestureRecognizers.Add(addAllTap);
            addallicon = new Image
            {
                Source = "addallicon.png",
                WidthRequest = 30,
                HeightRequest = 30,
                VerticalOptions = LayoutOptions.Center
            };
            addallstack.Children.Add(addallicon);
            addalllabel = new Label
            {
                Text = "ADD ALL TO GROCERY LIST",
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Gray
            };
            addallstack.Children.Add(addalllabel);
            detailsStack.Children.Add(addallstack);

            ingredienttableview = new StackLayout();
            detailsStack.Children.Add(ingredienttableview);

            scrollStack.Children.Add(detailsStack);
            scrollview.Content = scrollStack;
            contentLayout.Children.Add(scrollview);
            rootStack.Children.Add(contentLayout);

            // Banner ad
            var adLayout = new AbsoluteLayout { VerticalOptions = LayoutOptions.End };
            adLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAd", source: App.AdManager));

            myAds = new MTAdView
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            myAds.SetBinding(VisualElement.WidthRequestProperty, new Binding(".", source: Constants.ScreenWidth));
            myAds.SetBinding(MTAdView.AdsIdProperty, new Binding(".", source: Constants.BannerAdKey));
            adLayout.Children.Add(myAds);
            rootStack.Children.Add(adLayout);

            Content = rootStack;
        }

        /// <summary>
        /// Each call returns a fresh grey Micro-size label, so time, servings and calories can be
        /// set or hidden independently.
        /// </summary>
        private static Label CreateInfoLabel()
        {
            return new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                TextColor = Color.Gray,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
        }

        /// <summary>
        /// Makes an icon that stays paired with its value label: hiding the label also hides the
        /// icon, so the row has no orphaned icons.
        /// </summary>
        private static TintedCachedImage CreateInfoIcon(string source, Label infoLabel)
        {
            var icon = new TintedCachedImage
            {
                Source = source,
                HeightRequest = 20,
                WidthRequest = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The tint follows the shared accent color binding, so a change there recolors every
            // info icon.
            icon.SetBinding(TintedCachedImage.TintColorProperty, new Binding(".", source: Constants.AccentColorDark));
            // The value is the string "False" to match the label's hidden state; when the label
            // shows again, the trigger's setter is undone and the icon reappears.
            icon.Triggers.Add(new DataTrigger(typeof(TintedCachedImage))
            {
                Binding = new Binding("IsVisible", source: infoLabel),
                Value = "False",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
            });
            return icon;
        }

        /// <summary>
        /// One-pixel divider whose color is bound to the shared light gray value.
        /// </summary>
        private static BoxView CreateSeparator()
        {
            // A HeightRequest of 1 together with FillAndExpand gives a thin full-width line.
            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1
            };
            // The "." path binds to Constants.LightGray itself, so the colour is whatever that
            // source holds.
            separator.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", source: Constants.LightGray));
            return separator;
        }

        /// <summary>
        /// Builds a text row with a disclosure arrow and no tap handler of its own. The caller
        /// attaches the gesture to the row's container.
        /// </summary>
        private static StackLayout CreateLinkRow(string text)
        {
            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The label's 45-unit height sets the row's height and so the size of its tap target.
            row.Children.Add(new Label
            {
                Text = text,
                TextColor = Color.Black,
                FontSize = 17,
                HeightRequest = 45,
                VerticalTextAlignment = TextAlignment.Center
            });
            // EndAndExpand pushes the arrow to the row's right edge, away from the text.
            row.Children.Add(new Image
            {
                Source = "disclosureicon.png",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 15,
                WidthRequest = 15,
                BackgroundColor = Color.Transparent
            });
            return row;
        }
    }
}
