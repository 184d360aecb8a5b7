/*
 * Builds the meal planner page in code. A setup grid for calorie goal, week start day and diet
 * type fills the same area as a four-week tab view. A trigger hides the grid whenever the tab view
 * is visible, so showing the tabs switches screens. Each diet row pairs a checkbox with a macro
 * pie chart whose legend uses the template from CreateLegendItemTemplate, and all four week views
 * report to the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Syncfusion.SfChart.XForms;
using Syncfusion.XForms.TabView;
using MarcTron.Plugin.Controls;
using RecipeApp.Templates;
using RecipeApp.ViewModel;

namespace RecipeApp.Views
{
    public partial class MealPlannerPage : ContentPage
    { 
        #region Variables
        /// <summary>
        /// Holds the legend template; CreateMacroChart looks it up by key, so it must be filled
        /// before any chart is built.
        /// </summary>
        private ResourceDictionary resourcedictionary;
        private Grid mealplansetupstack;
        private Span calories;
        /// <summary>
        /// Starts hidden and shares its grid cell with a Change button.
        /// </summary>
        private Picker caloriepicker;
        private Span day;
        private Picker dayofweekpicker;
        /// <summary>
        /// The diet checkboxes carry the StyleIds typical, weight_loss and muscle_gain and share
        /// Handle_CheckedChanged; checkbox1 is checked after that handler is attached, so the
        /// handler runs once during construction.
        /// </summary>
        private CheckBox checkbox1;
        private ChartLegend chartlegend1;
        private PieSeries macrochart1;
        private CheckBox checkbox3;
        private ChartLegend chartlegend3;
        private PieSeries macrochart3;
        private CheckBox checkbox4;
        private ChartLegend chartlegend4;
        private PieSeries macrochart4;
        /// <summary>
        /// Starts hidden; making it visible hides the setup grid through that grid's trigger.
        /// </summary>
        private SfTabView tabview;
        private SfTabItem tabitemweek1;
        /// <summary>
        /// Every week view is wired to the same four handlers, so a handler can tell the weeks
        /// apart only by its sender.
        /// </summary>
        private MealPlanView week1listview;
        private SfTabItem tabitemweek2;
        private MealPlanView week2listview;
        private SfTabItem tabitemweek3;
        private MealPlanView week3listview;
        private SfTabItem tabitemweek4;
        private MealPlanView week4listview;
        private ActivityIndicatorView indicator;
        private MTAdView myAds;
        #endregion;
        #region Methods

        /// <summary>
        /// Builds the whole page in code. The setup grid, tab view and activity indicator share one
        /// AbsoluteLayout. Because the indicator is added last, it draws on top of the other two.
        /// The ad strip below is shown only while the ad manager's ShowAd is true.
        /// </summary>
        private void InitializeComponent()
        {
            double small = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            double smallPicker = Device.GetNamedSize(NamedSize.Small, typeof(Picker));
            double microButton = Device.GetNamedSize(NamedSize.Micro, typeof(Button));

            resourcedictionary = new ResourceDictionary();
            resourcedictionary.Add("legendTemplate", CreateLegendItemTemplate());
            Resources = resourcedictionary;
            Title = "Meal Plan";

            tabview = new SfTabView
            {
                IsVisible = false,
                VisibleHeaderCount = 4,
                BackgroundColor = Color.FromHex("#F5F5F5")
            };
            AbsoluteLayout.SetLayoutBounds(tabview, new Rectangle(0.5, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(tabview, AbsoluteLayoutFlags.All);
            var selectionIndicator = new SelectionIndicatorSettings { StrokeThickness = 5 };
            selectionIndicator.SetBinding(SelectionIndicatorSettings.ColorProperty, new Binding(".", source: Constants.AccentColorDark));
            tabview.SelectionIndicatorSettings = selectionIndicator;

            SfTabItem CreateWeekTab(string title, MealPlanView view)
            {
                var item = new SfTabItem { Title = title };
                item.SetBinding(SfTabItem.SelectionColorProperty, new Binding(".", source: Constants.AccentColorDark));
                view.DeleteItem += Handle_DeleteItem;
                view.SelectedItem += Handle_SelectedItem;
                view.AddRecipeTapped += Handle_AddRecipeTapped;
                view.AddToListTapped += Handle_AddToListTapped;
                item.Content = view;
                tabview.Items.Add(item);
                return item;
            }

            week1listview = new MealPlanView();
            tabitemweek1 = CreateWeekTab("Week 1", week1listview);
            week2listview = new MealPlanView();
            tabitemweek2 = CreateWeekTab("Week 2", week2listview);
            week3listview = new MealPlanView();
            tabitemweek3 = CreateWeekTab("Week 3", week3listview);
            week4listview = new MealPlanView();
            tabitemweek4 = CreateWeekTab("Week 4", week4listview);

            mealplansetupstack = new Grid
            {
                Padding = new Thickness(20, 20, 20, 0),
                IsVisible = false,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(75, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) }
                }
            };
            AbsoluteLayout.SetLayoutBounds(mealplansetupstack, new Rectangle(0.5, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mealplansetupstack, AbsoluteLayoutFlags.All);

            var setupTrigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding("IsVisible", source: tabview),
                Value = "True"
            };
            setupTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            mealplansetupstack.Triggers.Add(setupTrigger);

            calories = new Span { Text = "2000", FontSize = small };
            var calorieLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                FontSize = small,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "Daily Calorie Goal: ", FontAttributes = FontAttributes.Bold, FontSize = small },
                        calories
                    }
                }
            };
            mealplansetupstack.Children.Add(calorieLabel, 0, 0);

            caloriepicker = new Picker
            {
                IsVisible = false,
                Title = "Set your daily calorie goal.",
                FontSize = smallPicker,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 50
            };
            caloriepicker.SelectedIndexChanged += Handle_SelectedIndexChanged;
            mealplansetupstack.Children.Add(caloriepicker, 1, 0);

            var changeCaloriesButton = new Button
            {
                FontSize = microButton,
                HeightRequest = 33,
                TextColor = Color.White,
                Text = "Change..."
            };
            changeCaloriesButton.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", source: Constants.PieColor2));
            changeCaloriesButton.Clicked += Handle_ChangeCalories;
            mealplansetupstack.Children.Add(changeCaloriesButton, 1, 0);

            day = new Span { Text = "Monday", FontSize = small };
            var dayLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                FontSize = small,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "Week starts on ", FontAttributes = FontAttributes.Bold, FontSize = small },
                        day
                    }
                }
            };
            mealplansetupstack.Children.Add(dayLabel, 0, 1);

            dayofweekpicker = new Picker
            {
                IsVisible = false,
                Title = "Week starts on:",
                FontSize = smallPicker,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 50
            };
            dayofweekpicker.SelectedIndexChanged += Handle_SelectedDayChanged;
            mealplansetupstack.Children.Add(dayofweekpicker, 1, 1);

            var changeDayButton = new Button
            {
                FontSize = microButton,
                HeightRequest = 33,
                TextColor = Color.White,
                Text = "Change..."
            };
            changeDayButton.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", source: Constants.PieColor2));
            changeDayButton.Clicked += Handle_ChangeDay;
            mealplansetupstack.Children.Add(changeDayButton, 1, 1);

            var dietTypeLabel = new Label
            {
                Text = "Select Diet Type",
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                FontSize = small
            };
            mealplansetupstack.Children.Add(dietTypeLabel, 0, 2);

            var dietGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(55) },
                    new RowDefinition { Height = new GridLength(55) },
                    new RowDefinition { Height = new GridLength(55) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(7, GridUnitType.Star) }
                }
            };
            Grid.SetColumnSpan(dietGrid, 2);

            CheckBox CreateDietCheckBox(string styleId, int row)
            {
                var box = new CheckBox
                {
                    StyleId = styleId,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Color = Color.DarkSlateGray
                };
                box.CheckedChanged += Handle_CheckedChanged;
                Grid.SetRow(box, row);
                Grid.SetColumn(box, 0);
                return box;
            }

            Label CreateDietLabel(string text, int row)
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Text = text,
                    FontSize = small,
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, 1);
                return label;
            }

            SfChart CreateMacroChart(int row, ChartLegend legend, PieSeries series)
            {
                legend.ItemTemplate = (DataTemplate)resourcedictionary["legendTemplate"];
                legend.DockPosition = LegendPlacement.Left;
                legend.ItemMargin = new Thickness(1);
                legend.Orientation = ChartOrientation.Vertical;
                series.CircularCoefficient = 1;
                series.XBindingPath = "MacroType";
                series.YBindingPath = "Percentage";
                var chart = new SfChart { ChartPadding = new Thickness(5), Legend = legend };
                chart.Series.Add(series);
                Grid.SetRow(chart, row);
                Grid.SetColumn(chart, 2);
                return chart;
            }

            checkbox1 = CreateDietCheckBox("typical", 0);
            chartlegend1 = new ChartLegend();
            macrochart1 = new PieSeries();
            checkbox3 = CreateDietCheckBox("weight_loss", 1);
            chartlegend3 = new ChartLegend();
            macrochart3 = new PieSeries();
            checkbox4 = CreateDietCheckBox("muscle_gain", 2);
            chartlegend4 = new ChartLegend();
            macrochart4 = new PieSeries();

            dietGrid.Children.Add(checkbox1);
            dietGrid.Children.Add(CreateDietLabel("Typical", 0));
            dietGrid.Children.Add(CreateMacroChart(0, chartlegend1, macrochart1));
            dietGrid.Children.Add(checkbox3);
            dietGrid.Children.Add(CreateDietLabel("Weight Loss", 1));
            dietGrid.Children.Add(CreateMacroChart(1, chartlegend3, macrochart3));
            dietGrid.Children.Add(checkbox4);
            dietGrid.Children.Add(CreateDietLabel("Muscle Gain", 2));
            dietGrid.Children.Add(CreateMacroChart(2, chartlegend4, macrochart4));
            checkbox1.IsChecked = true;
            mealplansetupstack.Children.Add(dietGrid, 0, 3);

            var createPlanButton = new Button
            {
                Text = "Create Plan",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10),
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumnSpan(createPlanButton, 2);
            createPlanButton.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", source: Constants.AccentColorDark));
            createPlanButton.Clicked += Handle_CreatePlan;
            mealplansetupstack.Children.Add(createPlanButton, 0, 4);

            indicator = new ActivityIndicatorView { IsVisible = false };
            AbsoluteLayout.SetLayoutBounds(indicator, new Rectangle(0.5, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(indicator, AbsoluteLayoutFlags.All);

            var pageLayout = new AbsoluteLayout { VerticalOptions = LayoutOptions.FillAndExpand };
            pageLayout.Children.Add(mealplansetupstack);
            pageLayout.Children.Add(tabview);
            pageLayout.Children.Add(indicator);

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

            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { pageLayout, adLayout }
            };
        }

        /// <summary>
        /// The chart's legend items are the binding context, so each pie data item must expose
        /// MacroType and Amount for these labels, besides Percentage for the slice size.
        /// </summary>
        private DataTemplate CreateLegendItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var macroTypeLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    VerticalTextAlignment = TextAlignment.Center
                };
                // Takes the legend icon's colour, so the text matches its pie slice.
                macroTypeLabel.SetBinding(Label.TextColorProperty, "IconColor");
                macroTypeLabel.SetBinding(Label.TextProperty, "DataPoint.MacroType");

                var amountLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = Color.Gray,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
                };
                amountLabel.SetBinding(Label.TextProperty, "DataPoint.Amount");

                // The row has a fixed width of 100, and the amount's EndAndExpand pushes it to the
                // right of the name.
                return new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    WidthRequest = 100,
                    Children = { macroTypeLabel, amountLabel }
                };
            });
        }

        /// <summary>
        /// Binding converter that turns a count into visibility. An int 0 means hidden, and
        /// everything else means visible.
        /// </summary>
        public class CountToVisibilityConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Only an int zero maps to false. Any other int, null or a non-int value maps to
                // true, so a missing count still shows the element.
                if (value is int && ((int)value) == 0)
                {
                    return false;
                } 
                else if (value is int && ((int)value) != 0) 
                {
                    return true; 
                }

					return true;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return (bool)value;
            }
        }
        #endregion;
    }
}
