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
        private ResourceDictionary resourcedictionary;
        private Grid mealplansetupstack;
        private Span calories;
        private Picker caloriepicker;
        private Span day;
        private Picker dayofweekpicker;
        private CheckBox checkbox1;
        private ChartLegend chartlegend1;
        private PieSeries macrochart1;
        private CheckBox checkbox3;
        private ChartLegend chartlegend3;
        private PieSeries macrochart3;
        private CheckBox checkbox4;
        private ChartLegend chartlegend4;
        private PieSeries macrochart4;
        private SfTabView tabview;
        private SfTabItem tabitemweek1;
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
        #region Constructors

        public MealPlannerPage()
        {
            InitializeComponent();
            // Both panels start hidden. OnAppearing decides which one to show once it knows
            // whether a saved plan exists.
            tabview.IsVisible = false;
            mealplansetupstack.IsVisible = false;
        }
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
            resourcedictionary.Add("legendTemplate", new DataTemplate(LoadLegendTemplate));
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
        #region Events
        /// <summary>
        /// A failure while loading the user's information is reported by email and does not stop
        /// the page. It goes on with whatever plan is cached in Constants.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                await App.SetInformationAsync();
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error setting information.\n");
                Debug.WriteLine("Exception thrown: " + e.Message + '\n');
                var body = Constants.BugReportMessage(userId: Constants.user.ObjectId, message: Constants.user.Username + " experienced an error:\n" + "Exception Thrown: " + e.Message + "\nwhile trying to extract their meal plan information from the server.", Classification: "Neutral");
                await RecipeApp.ViewModel.EmailViewModel.Default.SendEmail(Constants.bugReportUri, Constants.JSON, body);
            }

            if (caloriepicker.SelectedItem == null)
            {
                // The default of 2000 matches the initial text of the calories span.
                caloriepicker.SelectedItem = 2000;
            }

            if (!(Constants.currentMealPlan is null))
            {
                Task<int> task = App.Database.GetMealPlanCount();
                // This waits for the stored plan count before going on. With a count of 0 the
                // cached plan is ignored and the setup form stays as it is.
                int count = task.Result;
                if (!(count == 0))
                {
                    caloriepicker.SelectedItem = (int?)Constants.currentMealPlan.Goal;
                    dayofweekpicker.SelectedItem = App.GetWeekdayFromNum((system_efficiency.WeekDay?)Constants.currentMealPlan.ShoppingDate);
                    week1listview.ItemsSource = (List<Meal>)Constants.currentMealPlan.Items;
                    chartlegend1.ItemTemplate = (DataTemplate)this.Resources["legendTemplate"];
                    MacroGrid.IsVisible = true;
                    MealPlanner.BindingContext = Constants.currentMealPlan;
                    tabview.IsVisible = true;
                    mealplansetupstack.IsVisible = false;
                    // The diet box is restored only for plans that kept the standard macro scale.
                    if (!((MealPlan)MealPlanner.BindingContext).ModifiedScale)
                    {
                        if (((MealPlan)MealPlanner.BindingContext).Diet == system_efficiency.DietType.Typical)
                        {
                            checkbox1.IsChecked = true;
                        } 
                        else if (((MealPlan)MealPlanner.BindingContext).Diet == system_efficiency.DietType.WeightLoss) 
                        {
							checkbox3.IsChecked = true;
						} 
                        else if (((MealPlan)MealPlanner.BindingContext).Diet == system_efficiency.DietType.MuscleGain) 
                        {
							checkbox4.IsChecked = true;
						}
                    } 
                    // A week with no meals has its tab hidden, so a short plan shows fewer than
                    // four tabs.
                    tabitemweek1.IsVisible = ((MealPlan)MealPlanner.BindingContext).Week1.Count > 0;
                    tabitemweek2.IsVisible = ((MealPlan)MealPlanner.BindingContext).Week2.Count > 0;
                    tabitemweek3.IsVisible = ((MealPlan)MealPlanner.BindingContext).Week3.Count > 0;
                    tabitemweek4.IsVisible = ((MealPlan)MealPlanner.BindingContext).Week4.Count > 0;
                }
            }
        }

        /// <summary>
        /// Switching back to the setup form hides the tabs. The DataTrigger on the setup grid
        /// forces it hidden whenever the tab view is visible, so the order of these two assignments
        /// matters.
        /// </summary>
        protected void Handle_ChangeCalories(Object sender, EventArgs e)
        {
            mealplansetupstack.IsVisible = true;
            tabview.IsVisible = false;
        }

        /// <summary>
        /// This does the same as changing calories: show the setup form and hide the tabs.
        /// </summary>
        protected void Handle_ChangeDay(Object sender, EventArgs e)
        {
            mealplansetupstack.IsVisible = true;
            tabview.IsVisible = false;
        }

        /// <summary>
        /// Generates four weeks with the same calorie goal and diet, merges them into one list for
        /// the grocery list, then saves the plan and shows a toast with the outcome.
        /// </summary>
        protected async void Handle_CreatePlan(object sender, EventArgs e)
        {
            //Show warning if user plans will not allow to complete the meal plan
            var iterations = float.Parse(((int?)caloriepicker.SelectedItem).ToString()) / 300;

            // Calories divided by 300 gives the number of meal slots. For example, 2000 / 300 ≈
            // 6.67, which is below 7, so any diet but Typical is refused. 2100 / 300 = 7 passes.
            // The check only applies when Typical is unchecked.
            if (iterations < 7 && checkbox1.IsChecked == false)
            {
                Task task = RecipeApp.ViewModel.CenterTabMessageDialog.Show(new CenterTabMessageDialog.MessageOptions { Title = "Warning", Message = "You need at least 2,100 for your daily calorie goal to create a meal plan with the experimental scale." });
                return;
            }
            Task t = IndicatorLayout.ShowActiveIndicator(indicator, creatingmealplanlbl);
            toastDelay = true;
            Day selectedDay = dayofweekpicker.SelectedItem as Day;
            if (selectedDay == null)
            {
                return;
            }

            string time = calories.Text;
            system_efficiency.DietType diet = default(system_efficiency.DietType);
            bool mod = false;
            // The later checks overwrite earlier ones, so if several boxes were checked the last
            // one would win. mod is never set, so all three checks always run.
            // Handle_CheckedChanged keeps only one box checked.
            if (checkbox1.IsChecked)
            {
                diet = system_efficiency.DietType.Typical;
            }
            if (!mod)
            {
                if (checkbox3.IsChecked)
                {
                    diet = system_efficiency.DietType.WeightLoss;
                }
            }
            if (!mod)
            {
                if (checkbox4.IsChecked)
                {
                    diet = system_efficiency.DietType.MuscleGain;
                }
            }
            #region Logs
            Debug.WriteLine("this is goal: " + time);
            Debug.WriteLine("This iteration: " + mod);
            Debug.WriteLine("this is the Diet type: " + diet.ToString());

            #endregion
            Dictionary<string, List<Meal>> week = new Dictionary<string, List<Meal>>();
            // The four weeks are generated one after another. Each call is waited on before the
            // next one starts.
            Task<List<Meal>> week2task = App.RecommenderService.GenerateMealPlan(Int32.Parse(time), diet: diet);
            week["Week1"] = week2task.Result;

            week2task = App.RecommenderService.GenerateMealPlan(Int32.Parse(time), diet: diet);
            week["Week2"] = week2task.Result;

            week2task = App.RecommenderService.GenerateMealPlan(Int32.Parse(time), diet: diet);
            week["Week3"] = week2task.Result;

            week2task = App.RecommenderService.GenerateMealPlan(Int32.Parse(time), diet: diet);
            week["Week4"] = week2task.Result;

            MealPlan MealPlanner = new MealPlan();
            MealPlanner.GroceryList.Clear();
            List<Meal> complmealplan = new List<Meal>();
            // A week the service returns as null is skipped rather than merged. An empty week adds
            // nothing.
            if (week["Week1"] != null)
            {
                for (var i = 0; i < week["Week1"].Count; i++)
                {
                    complmealplan.Add(week["Week1"][i]);
                }
            }
            if (week["Week2"] != null)
            {
                for (var i = 0; i < week["Week2"].Count; i++)
                {
                    complmealplan.Add(week["Week2"][i]);
                }
            }
            if (week["Week3"] != null)
            {
                for (var i = 0; i < week["Week3"].Count; i++)
                {
                    complmealplan.Add(week["Week3"][i]);
                }
            }
            if (week["Week4"] != null)
            {
                for (var i = 0; i < week["Week4"].Count; i++)
                {
                    complmealplan.Add(week["Week4"][i]);
                }
            }
            MealPlan.PopulateGroceryListAsync(complmealplan);

            ViewModel.ServiceResult serResultObj;

            serResultObj = new ViewModel.ServiceResult("1");

            toastDelay = false;

            Constants.currentMealPlan = MealPlanner;
            CropTemplate.Crop.Value = "0.7,0.3,0.1,0.1,0.7,0.8,0.9,0.9,0.9,0.8,0.05,0.96,1.3,0.28,0.55";
            TextTemplate.Text.Value = "30,20,10,10,30,20,10,50,50,50,20,25,55,35,10";
            TemplateList.CropTemplates.Add("default", CropTemplate);
            TemplateList.TextTemplates.Add("default", TextTemplate);
            macrochart1.BindingContext = MealPlanner.Macros;
            MacroGrid.IsVisible = true;
            MealPlanner.BindingContext = this.MealPlanner;
            // Status comes from a ServiceResult built with "1", which determines whether the plan
            // is saved or an error toast is shown.
            if ((bool)serResultObj.Status == true)
            {
                await App.Database.SaveMealPlanAsync(MealPlanner);
                await this.DisplayToastAsync("Meal plan creation was successful!", 1000);
            } 
            else 
            {
                await this.DisplayToastAsync($"Error: {serResultObj.Msg}", 1000);
            }
            IndicatorLayout.HideActiveIndicator(indicator, creatingmealplanlbl);
        }

        protected bool toastDelay = false;

        /// <summary>
        /// The event also fires with a null item on deselection. Navigation only happens for a real
        /// selection.
        /// </summary>
        protected void Handle_SelectedItem(object isender, SelectedItemChangedEventArgs ie)
		{
			var page = new MealPlanDisplayPage();
			if (ie.SelectedItem != null)
			{
				page.recipe = (MealView)ie.SelectedItem;
				page.service = new ViewModel.CenterTabMessageDialog();
				page.LoadImage();
				Navigation.PushAsync(page);
			}
		}

		/// <summary>
		/// The list is saved to reminders first and then to a note. Each call is awaited in turn.
		/// </summary>
		protected async void Handle_AddToListTapped(Object sender, EventArgs e)
		{
			await App.SaveGroceryListToAppleRemindersAsync();
			await App.GroceryListSaveToAndroidNoteAsync();
		}

		protected async void Handle_AddRecipeTapped(Object sender, EventArgs e)
		{

			// Non-members are prompted first. Declining ends the handler. Accepting opens the
			// payment page and then still goes on to the action sheet.
			if (Constants.user.IsMember == false)
			{
				bool action = await DisplayAlert("Premium Required", "Users using the free version are limited to 10 recipes. To unlock unlimited uploads consider upgrading to a premium account.", "Okay", "No Thank You");
				if (action == true)
				{
					ShowAdViewModel.Instance.Cancel = false;
					await Page_Transition(new PaymentPage(), this);
				}
				else
				{
					return;
				}
			}

			// The sheet returns the button text, and "Cancel" comes back as a string like the
			// other choices.
			var action1 = await DisplayActionSheet(null, "Cancel", null, "Favorites", "Ingredients", "Upload", "Clipboard");
			if (action1 == "Favorites")
			{
				await Page_Transition(new IngredientSearchPage(1), this);
			}
			else if (action1 == "Ingredients")
			{
				// Adding by ingredients needs membership a second time, even after the first
				// prompt.
				if (Constants.user.IsMember == false)
				{
					bool action2 = await DisplayAlert("Premium Required", "Users using the free version are limited to 10 recipes. To unlock unlimited uploads consider upgrading to a premium account.", "Okay", "No Thank You");
					if (action2 == true)
					{
						ShowAdViewModel.Instance.Cancel = false;
						await Page_Transition(new PaymentPage(), this);
					}
				}
				else
				{
					await Page_Transition(new IngredientSearchPage(), this);
				}
			}
			else if (action1 == "Upload")
			{
				// Previously picked classifier results are cleared so an upload starts from an
				// empty selection.
				if (ImageFood.Classifier.CherryPick != null && ImageFood.Classifier.CherryPick.Count > 0)
				{
					ImageFood.Classifier.CherryPick.Clear();
				}
				IShareFile ShareFile = DependencyService.Get<IShareFile>();
				ShareFile.Share(new imageFileStruct("Upload", true));
			}
			else if (action1 == "Clipboard")
			{
				if (ImageFood.Classifier.CherryPick != null && ImageFood.Classifier.CherryPick.Count > 0)
				{
					ImageFood.Classifier.CherryPick.Clear();
				}
				await Browser.OpenAsync("https://recipes.example/upload/", BrowserLaunchMode.SystemPreferred);
			}
			else if (action1 == "Cancel")
			{
				return;
			}
		}

		/// <summary>
		/// Keeps the three diet boxes mutually exclusive with exactly one checked. Checking a box
		/// clears the other two. Those clears re-enter this handler with e.Value false, but the
		/// newly checked box makes their else-if false, so nothing bounces back. Unchecking the
		/// only checked box checks it again.
		/// </summary>
		protected async void Handle_CheckedChanged(Object sender, Xamarin.Forms.CheckedChangedEventArgs e)
		{
			Xamarin.Forms.CheckBox check = (Xamarin.Forms.CheckBox)sender;
			switch (check.StyleId)
			{
				case "typical":
				if (e.Value)
				{
					checkbox3.IsChecked = false;
					checkbox4.IsChecked = false;
					// The chart for the selected diet takes the macros of the plan currently bound
					// to the page.
					macrochart1.BindingContext = ((MealPlan)MealPlanner.BindingContext).Macros;
				}
        else if (checkbox3.IsChecked == false && checkbox4.IsChecked == false)
				{
					checkbox1.IsChecked = true;
				}
				break;
				case "weight_loss":
				if (e.Value)
				{
					checkbox1.IsChecked = false;
					checkbox4.IsChecked = false;
					macrochart3.BindingContext = ((MealPlan)MealPlanner.BindingContext).Macros;
				}
        else if (checkbox1.IsChecked == false && checkbox4.IsChecked == false)
				{
					checkbox3.IsChecked = true;
				}
				break;
				case "muscle_gain":
				if (e.Value)
				{
					checkbox1.IsChecked = false;
					checkbox3.IsChecked = false;
					macrochart4.BindingContext = ((MealPlan)MealPlanner.BindingContext).Macros;
				}
        else if (checkbox3.IsChecked == false && checkbox1.IsChecked == false)
				{
					checkbox4.IsChecked = true;
				}
				break;
			}
		}

        protected void Handle_SelectedIndexChanged(object sender, EventArgs e)
		{
			var selection = (int?)caloriepicker.SelectedItem;
		}

		protected void Handle_SelectedDayChanged(object sender, EventArgs e)
		{
			var selection = dayofweekpicker.SelectedItem as Day;
			Console.WriteLine($"Selected : {selection.ToString()}");
        }

        #endregion
    }
}
