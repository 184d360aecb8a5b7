using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfChart.XForms;
using System.Threading.Tasks;
using RecipeApp.Helpers;
using RecipeApp.Templates;
using RecipeApp.Models;
using RecipeApp.ViewModels;
using System.Text.RegularExpressions;
using Plugin.InAppBilling;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MealPlannerPage : ContentPage
    {
        /// <summary>
        /// Accepts only a whole string of ASCII-style digits; an empty entry or one with spaces or
        /// a sign fails, so nothing is built.
        /// </summary>
        static readonly Regex regex = new Regex(@"^\d+$");
        public MealPlannerPage()
        {
            InitializeComponent();

            BindingContext = new MealPlanViewViewModel();

            var template = new TabItemTemplate();
            template.IconColor = Color.White;
            template.Text = AppResources.Week + " 1";
            tabitemweek1.HeaderTemplate = template;
            var template2 = new TabItemTemplate();
            template2.IconColor = Color.White;
            template2.Text = AppResources.Week + " 2";
            tabitemweek2.HeaderTemplate = template2;
            var template3 = new TabItemTemplate();
            template3.IconColor = Color.White;
            template3.Text = AppResources.Week + " 3";
            tabitemweek3.HeaderTemplate = template3;
            var template4 = new TabItemTemplate();
            template4.IconColor = Color.White;
            template4.Text = AppResources.Week + " 4";
            tabitemweek4.HeaderTemplate = template4;

            // checkbox2 is not wired here; only these three boxes take part in the protein
            // selection.
            checkbox1.CheckedChanged += Checkbox_CheckedChanged;
            checkbox3.CheckedChanged += Checkbox_CheckedChanged;
            checkbox4.CheckedChanged += Checkbox_CheckedChanged;

            // Both palette entries use the same green, so every data point in these charts draws
            // in one colour.
            Color dataPointColors = Color.FromHex("#79BF3B");
            PaletteBrush[] palette = new PaletteBrush[]{
                     new PaletteBrush(dataPointColors),
                     new PaletteBrush(dataPointColors)
                     };

            macrochart1.PaletteBrushes = palette;
            macrochart3.PaletteBrushes = palette;
            macrochart4.PaletteBrushes = palette;

            caloriepicker.Items.Clear();
            Type fieldType = typeof(CaloriePlan);
            string[] caloryarray = Enum.GetNames(fieldType);
            foreach (string cal in caloryarray)
                caloriepicker.Items.Add(cal);

            dayofweekpicker.Items.Clear();
            Type dayOfWeekMap = typeof(DayOfWeekMap);
            string[] weekArray = Enum.GetNames(dayOfWeekMap);
            foreach (string day in weekArray)
                dayofweekpicker.Items.Add(day);

            // The preference keys do not follow the control names: checkbox3 is stored under
            // "checkbox2" and checkbox4 under "checkbox3". Keep the pairing when renaming either
            // side.
            checkbox1.IsChecked = (Xamarin.Essentials.Preferences.Get("checkbox1", false));
            checkbox3.IsChecked = (Xamarin.Essentials.Preferences.Get("checkbox2", false));
            checkbox4.IsChecked = (Xamarin.Essentials.Preferences.Get("checkbox3", false));

            // The fallback 11 assumes CaloriePlan has at least twelve names; otherwise the stored
            // index points past the picker items.
            caloriepicker.SelectedIndex = Xamarin.Essentials.Preferences.Get("CaloriePlan", 11);
            dayofweekpicker.SelectedIndex = Xamarin.Essentials.Preferences.Get("DayOfWeekMap", 1);

            myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";
            // The banner starts hidden even though the plugin visibility is AlwaysShow.
            myAds.IsVisible = false;
            myAds.AdsVisibility = MarcTron.Plugin.Controls.AdsMobVisibility.AlwaysShow;
            // Public AdMob test banner unit, used by the plugin for test requests.
            myAds.AdUnitTestId = "ca-app-pub-3940256099942544/6300978111";
            myAds.IsEnabled = true;

            this.Title = AppResources.MealPlanner;
        }

        private DataTemplate CreateLegendItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var macroTypeLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    VerticalTextAlignment = TextAlignment.Center
                };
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

                return new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    WidthRequest = 100,
                    Children = { macroTypeLabel, amountLabel }
                };
            });
        }

        #region macro data

        /// <summary>
        /// Counts every checked CheckBox in the setup stack. With only the three protein boxes
        /// there, unchecking any one leaves two, so it is checked again. The boxes can never all be
        /// cleared.
        /// </summary>
        private void Checkbox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            var foundCount = mealplansetupstack.Children.Count(x => Is<Xamarin.Forms.CheckBox>(x, (c) => c.IsChecked));
            if (foundCount < 3)
                ((CheckBox)sender).IsChecked = true;
        }

        /// <summary>
        /// Sender is cast to Button only when e is not null, so this handler can also be called
        /// directly with null arguments.
        /// </summary>
        private async void OnAddEntryClicked(object sender, EventArgs e)
        {
            await MakePremiumPlansList();
            if (regex.IsMatch(day.Text.ToString()))
            {
                await AddMealPlanData();
            }

            // The busy indicator is reset even when the day text fails the regex and no plan was
            // built.
            indicator.IsBusy = false;
            if (e != null)
                ((Button)sender).IsEnabled = true;
            indicator.IsVisible = false;
        }

        private async Task AddMealPlanData()
        {
            List<List<RecipeModel>> weeklyRecipeList = new List<List<RecipeModel>>();

            var DaysCount = GetCounts((DayOfWeekMap)dayofweekpicker.SelectedIndex);

            // Whole weeks and leftover days. For example, 13 days gives 1 week and 6 surplus, and
            // 28 days gives 4 weeks and 0 surplus. Both are dynamic, so the loop comparisons below
            // resolve at runtime.
            dynamic mealplandayCount = DaysCount / 7;
            dynamic mealplandayCountSurplus = DaysCount % 7;

            if (App.RecipeModelData == null)
                await App.StartSession();

            var maintenanceList = SetupMealPlanData();

            for (int counter = 0; counter < mealplandayCount; counter++)
            {
                // The same list is rotated once per week and shared by every week's view, so later
                // rotations also change what earlier tabs show.
                UpdateFinalMacroLists(maintenanceList);

                foreach (var item in tabview.TabItems)
                {
                    // Fills the first tab that has no template yet. The break keeps it to one tab
                    // per week.
                    if (item.DataTemplate == null)
                    {
                        // False for the first week, so week one keeps the plain plan. Swaps only
                        // apply from the second week on, always against the first stored week.
                        var week = weeklyRecipeList.Count() > 0;
                        var mealPlanView = new MealPlanView();
                        mealPlanView.ItemsSource = maintenanceList;
                        if (week && checkbox4.IsChecked)
                            await SetupWeekOfChicken(mealPlanView, weeklyRecipeList[0]);
                        if (week && checkbox3.IsChecked)
                            await SetupWeekOfBeef(mealPlanView, weeklyRecipeList[0]);
                        // The template returns this same view instance. The pork swap made after
                        // assignment still reaches the shown tab.
                        item.DataTemplate = new DataTemplate(() =>
                        {
                            return mealPlanView;
                        });
                        if (week && checkbox1.IsChecked)
                            await SetupWeekOfPorkSidebar(mealPlanView, weeklyRecipeList[0]);
                        weeklyRecipeList.Add(maintenanceList);
                        break;
                    }
                }
            }
            // For premium users the surplus becomes a rotation count from a limit of 8, 12 or 16
            // set by calorie index. For example, 13 days at index 1 gives 8 - 6 = 2 extra
            // rotations.
            if (App.IsPremiumSubscriptionActive)
            {
                var dayslimit = caloriepicker.SelectedIndex == 1 || caloriepicker.SelectedIndex == 3 ? 8 : caloriepicker.SelectedIndex == 5 || caloriepicker.SelectedIndex == 7 ? 12 : 16;
                mealplandayCountSurplus = dayslimit - mealplandayCountSurplus;
            }

            for (int counter = 0; counter < mealplandayCountSurplus; counter++)
            {
                UpdateFinalMacroLists(maintenanceList);
            }
            // RemoveAt(6) needs at least seven entries in the list at this point.
            if (dayofweekpicker.SelectedIndex == 0 || dayofweekpicker.SelectedIndex == 1)
                maintenanceList.RemoveAt(6);
            if (dayofweekpicker.SelectedIndex == 2)
                maintenanceList.RemoveAt(6);
            foreach (var item in tabview.TabItems)
            {
                if (item.DataTemplate == null)
                {
                    var mealPlanView = new MealPlanView();
                    mealPlanView.ItemsSource = maintenanceList;
                    // Recipe swaps on the last tab only happen when the tab view has more than one
                    // tab.
                    if (tabview.TabItems.Count() > 1)
                    {
                        var week = weeklyRecipeList.Count() > 0;
                        if (week && checkbox4.IsChecked)
                            await SetupWeekOfChicken(mealPlanView, weeklyRecipeList[0]);
                        if (week && checkbox3.IsChecked)
                            await SetupWeekOfBeef(mealPlanView, weeklyRecipeList[0]);
                        if (week && checkbox1.IsChecked)
                            await SetupWeekOfPorkSidebar(mealPlanView, weeklyRecipeList[0]);
                    }
                    item.DataTemplate = new DataTemplate(() =>
                    {
                        return mealPlanView;
                    });
                    break;
                }
            }
        }

        private async Task MakePremiumPlansList()
        {
            indicator.WorkingType = 0;
            indicator.IsBusy = true;
            if (App.RecipeModelData == null)
                await App.StartSession();
        }

        /// <summary>
        /// Any value not listed falls back to a seven-day plan.
        /// </summary>
        private int GetCounts(DayOfWeekMap dayOfWeekMap)
        {
            switch (dayOfWeekMap)
            {
                case DayOfWeekMap.SevenDays:
                    return 7;
                case DayOfWeekMap.ThirteenDays:
                    return 13;
                case DayOfWeekMap.FourteenDays:
                    return 14;
                case DayOfWeekMap.TwentyOneDays:
                    return 21;
                case DayOfWeekMap.TwentyEightDays:
                    return 28;
                default:
                    return 7;
            }
        }

        /// <summary>
        /// The list holds the first entry of each weekday collection, not copies. Clearing and
        /// refilling them changes those shared collections too.
        /// </summary>
        private List<MacroCollection> SetupMealPlanData()
        {
            List<MacroCollection> maintenanceList = new List<MacroCollection>();
            maintenanceList.Add(Mondays[0]);
            maintenanceList.Add(Tuesdays[0]);
            maintenanceList.Add(Wednesdays[0]);
            maintenanceList.Add(Thursdays[0]);
            maintenanceList.Add(Fridays[0]);
            maintenanceList.Add(Saturdays[0]);
            maintenanceList.Add(Sundays[0]);

            foreach (var item in maintenanceList)
            {
                item.Clear();
                // Any index without a matching CaloriePlan case uses the HalfStandard values.
                switch (caloriepicker.SelectedIndex)
                {
                    case (int)CaloriePlan.FullStandard:
                        item.SetupNutritionalData(AppResources.FullStandard, Constants.FullStandardProteinAmount, Constants.FullStandardCaloriesAmount, Constants.FullStandardCarbsAmount, Constants.FullStandardFatAmount);
                        break;
                    case (int)CaloriePlan.FullPremium:
                        item.SetupNutritionalData(AppResources.FullPremium, Constants.FullPremiumProteinAmount, Constants.FullPremiumCaloriesAmount, Constants.FullPremiumCarbsAmount, Constants.FullPremiumFatAmount);
                        break;
                    case (int)CaloriePlan.FullStraight:
                        item.SetupNutritionalData(AppResources.FullStraight, Constants.FullStraightProteinAmount, Constants.FullStraightCaloriesAmount, Constants.FullStraightCarbsAmount, Constants.FullStraightFatAmount);
                        break;
                    case (int)CaloriePlan.HalfStandard:
                        item.SetupNutritionalData(AppResources.HalfStandard, Constants.HalfStandardProteinAmount, Constants.HalfStandardCaloriesAmount, Constants.HalfStandardCarbsAmount, Constants.HalfStandardFatAmount);
                        break;
                    case (int)CaloriePlan.HalfPremium:
                        item.SetupNutritionalData(AppResources.HalfPremium, Constants.HalfPremiumProteinAmount, Constants.HalfPremiumCaloriesAmount, Constants.HalfPremiumCarbsAmount, Constants.HalfPremiumFatAmount);
                        break;
                    case (int)CaloriePlan.HalfStraight:
                        item.SetupNutritionalData(AppResources.HalfStraight, Constants.HalfStraightProteinAmount, Constants.HalfStraightCaloriesAmount, Constants.HalfStraightCarbsAmount, Constants.HalfStraightFatAmount);
                        break;
                    default:
                        item.SetupNutritionalData(AppResources.HalfStandard, Constants.HalfStandardProteinAmount, Constants.HalfStandardCaloriesAmount, Constants.HalfStandardCarbsAmount, Constants.HalfStandardFatAmount);
                        break;
                }
            }
            return maintenanceList;
        }

        /// <summary>
        /// Does nothing once the list has six or fewer entries. Indices 1/3 and 0/2 keep seven
        /// entries by removing two and inserting two, so they can repeat. Indices 4 to 7 drop the
        /// seventh entry, so after one call every later call is a no-op.
        /// </summary>
        private void UpdateFinalMacroLists(List<MacroCollection> maintenanceList)
        {
            if ((caloriepicker.SelectedIndex == 1 || caloriepicker.SelectedIndex == 3) && maintenanceList.Count > 6)
            {
                // Remove the higher index first, so index 5 still refers to the original sixth
                // entry.
                maintenanceList.RemoveAt(6);
                maintenanceList.RemoveAt(5);
                maintenanceList.Insert(5, Thursdays[0]);
                maintenanceList.Insert(6, Fridays[0]);
            }
            else if ((caloriepicker.SelectedIndex == 0 || caloriepicker.SelectedIndex == 2) && maintenanceList.Count > 6)
            {
                maintenanceList.RemoveAt(6);
                // After removing index 6, index 1 is still the original second entry. The inserts
                // then place Wednesday at 0 and Tuesday at 1.
                maintenanceList.RemoveAt(1);
                maintenanceList.Insert(0, Wednesdays[0]);
                maintenanceList.Insert(1, Tuesdays[0]);
            }
            else if ((caloriepicker.SelectedIndex == 5 || caloriepicker.SelectedIndex == 7) && maintenanceList.Count > 6)
            {
                maintenanceList.RemoveAt(6);
            }
            else if ((caloriepicker.SelectedIndex == 6 || caloriepicker.SelectedIndex == 4) && maintenanceList.Count > 6)
            {
                maintenanceList.RemoveAt(6);
            }
        }

        /// <summary>
        /// Reads indices up to 13, so the collection must hold at least fourteen entries. Indices 6
        /// and 7 are left unchanged.
        /// </summary>
        private async Task SetupWeekOfChicken(MealPlanView macroListView, List<RecipeModel> recipeWeekCollection)
        {
            await SetProteins("Red Meat: Ground Beef - Lean", recipeWeekCollection[0], macroListView);
            await SetProteins("Red Meat: Filet Mignon", recipeWeekCollection[1], macroListView);
            await SetProteins("Red Meat: Sirloin Steak Boneless - Lean", recipeWeekCollection[2], macroListView);
            await SetProteins("Red Meat: Flat Iron Steak - Lean", recipeWeekCollection[3], macroListView);
            await SetProteins("Red Meat: Ground Beef - Lean", recipeWeekCollection[4], macroListView);
            await SetProteins("Red Meat: Eye of Round - Lean", recipeWeekCollection[5], macroListView);
            await SetProteins("Red Meat: Filet Mignon", recipeWeekCollection[8], macroListView);
            await SetProteins("Red Meat: Flat Iron Steak - Lean", recipeWeekCollection[9], macroListView);
            await SetProteins("Red Meat: Ground Beef - Lean", recipeWeekCollection[10], macroListView);
            await SetProteins("Red Meat: Round Tip", recipeWeekCollection[11], macroListView);
            await SetProteins("Red Meat: Eye of Round - Lean", recipeWeekCollection[12], macroListView);
            await SetProteins("Red Meat: Ground Beef - Lean", recipeWeekCollection[13], macroListView);
        }

        /// <summary>
        /// Skips indices 5 and 11 and reads up to 13, so at least fourteen entries are required.
        /// </summary>
        private async Task SetupWeekOfPorkSidebar(MealPlanView macroListView, List<RecipeModel> recipeWeekCollection)
        {
            await SetProteins("Pork: Pork Sausage", recipeWeekCollection[0], macroListView);
            await SetProteins("Pork: Loin Chop - Center Cut", recipeWeekCollection[1], macroListView);
            await SetProteins("Pork: Ground Pork with Liver", recipeWeekCollection[2], macroListView);
            await SetProteins("Pork: Ham - 96% Fat Free", recipeWeekCollection[3], macroListView);
            await SetProteins("Pork: Boston Butt", recipeWeekCollection[4], macroListView);
            await SetProteins("Pork: Pork Sausage", recipeWeekCollection[6], macroListView);
            await SetProteins("Pork: Loin Chop - Center Cut", recipeWeekCollection[7], macroListView);
            await SetProteins("Pork: Ground Pork with Liver", recipeWeekCollection[8], macroListView);
            await SetProteins("Pork: Ham - 96% Fat Free", recipeWeekCollection[9], macroListView);
            await SetProteins("Pork: Boston Butt", recipeWeekCollection[10], macroListView);
            await SetProteins("Pork: Pork Sausage", recipeWeekCollection[12], macroListView);
            await SetProteins("Pork: Loin Chop - Center Cut", recipeWeekCollection[13], macroListView);
        }

        /// <summary>
        /// Same index pattern as SetupWeekOfChicken: 0-5 and 8-13.
        /// </summary>
        private async Task SetupWeekOfBeef(MealPlanView macroListView, List<RecipeModel> recipeWeekCollection)
        {
            await SetProteins("Poultry: Light Meat - Chicken Breast", recipeWeekCollection[0], macroListView);
            await SetProteins("Poultry: Dark Meat - Chicken Thigh", recipeWeekCollection[1], macroListView);
            await SetProteins("Poultry: Light Meat - Chicken Breast", recipeWeekCollection[2], macroListView);
            await SetProteins("Poultry: Dark Meat - Chicken Thigh", recipeWeekCollection[3], macroListView);
            await SetProteins("Fish: Hake", recipeWeekCollection[4], macroListView);
            await SetProteins("Fish: Flounder/Sole", recipeWeekCollection[5], macroListView);
            await SetProteins("Poultry: Light Meat - Chicken Breast", recipeWeekCollection[8], macroListView);
            await SetProteins("Poultry: Dark Meat - Chicken Thigh", recipeWeekCollection[9], macroListView);
            await SetProteins("Poultry: Light Meat - Chicken Breast", recipeWeekCollection[10], macroListView);
            await SetProteins("Poultry: Dark Meat - Chicken Thigh", recipeWeekCollection[11], macroListView);
            await SetProteins("Fish: Cod", recipeWeekCollection[12], macroListView);
            await SetProteins("Fish: Perch", recipeWeekCollection[13], macroListView);
        }

        /// <summary>
        /// Four passes over the meal collections whose description matches the recipe. The order
        /// matters: Resource is read from the current first image before that entry is removed. The
        /// recipe's data is then inserted at the front, and its image URL is copied onto the new
        /// first entry. App.RecipeModelData must contain an item with exactly this name, and the
        /// resource manager must have an object for the image key, or the chained calls throw.
        /// </summary>
        private async Task SetProteins(string proteinname, RecipeModel recipe, MealPlanView macroListView)
        {
            macroListView.ItemsSource.Where(x => x.MacroCollectionDescription == recipe.MacroCollectionDescription).ToList()
                .ForEach(y => y.Data.Where(x => x.HTMLDescription.Contains(App.RecipeModelData.Where(a => a.Name == proteinname).FirstOrDefault().Name)).ToList()
                .ForEach(z => z.Resource = AppResources.ResourceManager.GetObject(z.Data[0].ImageUrl).ToString()));

            macroListView.ItemsSource.Where(x => x.MacroCollectionDescription == recipe.MacroCollectionDescription).ToList()
                .ForEach(y => y.Data.Where(x => x.HTMLDescription.Contains(App.RecipeModelData.Where(a => a.Name == proteinname).FirstOrDefault().Name)).ToList()
                .ForEach(z => z.Data.RemoveAt(0)));

            macroListView.ItemsSource.Where(x => x.MacroCollectionDescription == recipe.MacroCollectionDescription).ToList()
                .ForEach(y => y.Data.Where(x => x.HTMLDescription.Contains(App.RecipeModelData.Where(a => a.Name == proteinname).FirstOrDefault().Name)).ToList()
                .ForEach(z => z.Data.Insert(0, recipe.MacroData)));

            macroListView.ItemsSource.Where(x => x.MacroCollectionDescription == recipe.MacroCollectionDescription).ToList()
                .ForEach(y => y.Data.Where(x => x.HTMLDescription.Contains(App.RecipeModelData.Where(a => a.Name == proteinname).FirstOrDefault().Name)).ToList()
                .ForEach(z => z.Data[0].ImageUrl = recipe.MacroData.ImageUrl));
        }

        #endregion

        void OnDataMealButtonClicked(object sender, System.EventArgs e)
        {
            // Builds the modal on the main thread, because navigation must run there.
            Device.InvokeOnMainThreadAsync(async () =>
            {
                var mealNavPage = new NavigationPage(new MealDataOverview());

                // The navigation bar is hidden on the wrapper page, so the pushed page supplies
                // its own way back.
                NavigationPage.SetHasNavigationBar(mealNavPage, false);
                await Navigation.PushModalAsync(mealNavPage);
            });
        }

        /// <summary>
        /// Unlike the add handler, the session is loaded here before the digit check, so it happens
        /// even for invalid input.
        /// </summary>
        private async void OnClearEntryClicked(object sender, EventArgs e)
        {
            if (App.RecipeModelData == null)
                await App.StartSession();
            if (regex.IsMatch(day.Text.ToString()))
            {
                await ReRunMealPlan();
            }

            indicator.IsBusy = false;
            if (e != null)
                ((Button)sender).IsEnabled = true;
            indicator.IsVisible = false;
        }

        private async Task ReRunMealPlan()
        {
            var DaysCount = GetCounts((DayOfWeekMap)dayofweekpicker.SelectedIndex);

            dynamic mealplandayCount = DaysCount / 7;
            dynamic mealplandayCountSurplus = DaysCount % 7;

            // Clears only the last tab, so it is the one picked up by the null-template search
            // below.
            if (regex.IsMatch(day.Text.ToString()))
                tabview.TabItems[tabview.TabItems.Count - 1].DataTemplate = null;

            // CreateContent is called on every tab's template, so each one must be non-null at
            // this point. Each tab is then given a new empty MealPlanView.
            for (int counter = 0; counter < tabview.TabItems.Count; counter++)
            {
                ((MealPlanView)tabview.TabItems[counter].DataTemplate.CreateContent()).ItemsSource.Clear();
                var newmealPlanView = new MealPlanView();
                tabview.TabItems[counter].DataTemplate = new DataTemplate(() =>
                {
                    return newmealPlanView;
                });
            }

            List<List<RecipeModel>> weeklyRecipeList = new List<List<RecipeModel>>();

            if (App.RecipeModelData == null)
                await App.StartSession();

            var maintenanceList = SetupMealPlanData();

            // Caps the weekly pass at one week, whatever plan length is chosen.
            for (int counter = 0; counter < Math.Min(mealplandayCount, 1); counter++)
            {
                UpdateFinalMacroLists(maintenanceList);

                foreach (var item in tabview.TabItems)
                {
                    if (item.DataTemplate == null)
                    {
                        var week = weeklyRecipeList.Count() > 0;
                        var mealPlanView = new MealPlanView();
                        mealPlanView.ItemsSource = maintenanceList;
                        if (week && checkbox4.IsChecked)
                            await SetupWeekOfChicken(mealPlanView, weeklyRecipeList[0]);
                        if (week && checkbox3.IsChecked)
                            await SetupWeekOfBeef(mealPlanView, weeklyRecipeList[0]);
                        item.DataTemplate = new DataTemplate(() =>
                        {
                            return mealPlanView;
                        });
                        if (week && checkbox1.IsChecked)
                            await SetupWeekOfPorkSidebar(mealPlanView, weeklyRecipeList[0]);
                        weeklyRecipeList.Add(maintenanceList);
                        break;
                    }
                }
            }
            // Same premium rotation limit as in AddMealPlanData. For example, index 5 with a
            // 14-day plan gives 12 - 0 = 12 rotations.
            if (App.IsPremiumSubscriptionActive)
            {
                var dayslimit = caloriepicker.SelectedIndex == 1 || caloriepicker.SelectedIndex == 3 ? 8 : caloriepicker.SelectedIndex == 5 || caloriepicker.SelectedIndex == 7 ? 12 : 16;
                mealplandayCountSurplus = dayslimit - mealplandayCountSurplus;
            }

            for (int counter = 0; counter < mealplandayCountSurplus; counter++)
            {
                UpdateFinalMacroLists(maintenanceList);
            }
            // As in AddMealPlanData, RemoveAt(6) needs seven entries still present.
            if (dayofweekpicker.SelectedIndex == 0 || dayofweekpicker.SelectedIndex == 1)
                maintenanceList.RemoveAt(6);
            if (dayofweekpicker.SelectedIndex == 2)
                maintenanceList.RemoveAt(6);
            foreach (var item in tabview.TabItems)
            {
                if (item.DataTemplate == null)
                {
                    var mealPlanView = new MealPlanView();
                    mealPlanView.ItemsSource = maintenanceList;
                    if (tabview.TabItems.Count() > 1)
                    {
                        var week = weeklyRecipeList.Count() > 0;
                        if (week && checkbox4.IsChecked)
                            await SetupWeekOfChicken(mealPlanView, weeklyRecipeList[0]);
                        if (week && checkbox3.IsChecked)
                            await SetupWeekOfBeef(mealPlanView, weeklyRecipeList[0]);
                        if (week && checkbox1.IsChecked)
                            await SetupWeekOfPorkSidebar(mealPlanView, weeklyRecipeList[0]);
                    }
                    item.DataTemplate = new DataTemplate(() =>
                    {
                        return mealPlanView;
                    });
                    break;
                }
            }
        }
    }
}
