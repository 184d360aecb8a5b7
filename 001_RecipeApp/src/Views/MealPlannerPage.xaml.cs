/*
 * Builds a four-week meal plan from cached recipes and shows it grouped by day in four list views.
 * On the first appearance, SetupView checks the "isMealPlanSet" preference and shows either the
 * saved plan or the setup controls. Creating a plan runs through GenerateMealPlan, RecipePicker
 * and MealSelector, which fill the shared RecipesPerWeek lists. SaveWeeklyRecipes then copies each
 * week's list onto every day name and stores the copies, and LoadRecipestoWeekList reads them back
 * for display. Handlers for deleting, opening and adding recipes change the stored plan and reload
 * the week lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MarcTron.Plugin;
using Plugin.Badge.Abstractions;
using RecipeApp.Helpers;
using RecipeApp.Interfaces;
using RecipeApp.Models;
using Rg.Plugins.Popup.Services;
using Syncfusion.SfChart.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty("Name", "name")]
    public partial class MealPlannerPage : ContentPage
    {
        /// <summary>
        /// The diet checkboxes that Handle_CheckedChanged keeps mutually exclusive;
        /// GenerateMealPlan takes the first checked one as the chosen diet.
        /// </summary>
        private List<CheckBox> Checkboxes { get; set; }
        /// <summary>
        /// Fat, protein and carb ranges for each diet, chosen by DietMacro from a checkbox's
        /// StyleId. MealSelector filters recipes against the Minimum/MaximumPercentage values.
        /// </summary>
        private ObservableCollection<MacroModel> Macros1 { get; set; }
        private ObservableCollection<MacroModel> Macros2 { get; set; }
        private ObservableCollection<MacroModel> Macros3 { get; set; }
        private ObservableCollection<MacroModel> Macros4 { get; set; }
        /// <summary>
        /// The group whose add action was tapped; Searchpage_AddRecipe copies its first recipe's
        /// day and week onto the recipe picked in the search page.
        /// </summary>
        private Grouping<object, RecipeModel> SelectedRecipeDetails { get; set; }
        /// <summary>
        /// Limits SetupView in OnAppearing to the first appearance; after that, Handle_CreatePlan
        /// calls it directly.
        /// </summary>
        private bool InitializedViewSetup { get; set; }

        /// <summary>
        /// One recipe list per plan week. The index becomes the WeekNumber stored with each saved
        /// recipe, and LoadRecipestoWeekList filters on the same numbers 0 to 3.
        /// </summary>
        private List<List<RecipeModel>> RecipesPerWeek = new List<List<RecipeModel>>
        {
            new List<RecipeModel>(),
            new List<RecipeModel>(),
            new List<RecipeModel>(),
            new List<RecipeModel>()
        };

        private List<string> Daysofweek = Constants.Daysofweek;

        /// <summary>
        /// Whole-number calorie strings only, so Convert.ToInt16 on Calories in MealSelector never
        /// sees decimals, units or blanks.
        /// </summary>
        static readonly Regex regex = new Regex(@"^\d+$");

        public MealPlannerPage()
        {
            InitializeComponent();
            SetupMacroData();
            SetupChartColor();
            SetCaloriesPicker();
            SetupDayOfWeekPicker();
            if (!Constants.InAppPurchased)
                CrossMTAdmob.Current.LoadInterstitial(Constants.InterstitialAdKey);
            // Assigned after InitializeComponent, which is why Handle_CheckedChanged checks for
            // null when a checkbox event arrives before this line.
            Checkboxes = new List<CheckBox> { checkbox1, checkbox3, checkbox4 };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!InitializedViewSetup)
            {
                await SetupView();
                InitializedViewSetup = true;
            }
        }

        /// <summary>
        /// For each week, shuffles all cached recipes and fills that week with the chosen diet's
        /// ranges. If the week falls short of the calorie target, it tops up with the typical
        /// ranges. It then saves every week and sets the preference that SetupView reads.
        /// </summary>
        private async Task<bool> GenerateMealPlan()
        {
            var recipes = await App.CacheDatabase.GetRecipesAsync();

            // Handle_CheckedChanged re-checks a box when the last checked one is unchecked, so
            // once Checkboxes is set, one box is normally checked here.
            var selecteddiettype = Checkboxes.Find(x => x.IsChecked == true);

            for (var i = 0; i <= RecipesPerWeek.Count - 1; i++)
            {
                ObservableCollection<MacroModel> macrotouse = DietMacro(selecteddiettype);

                // Shuffling in place before each week gives the four weeks different candidate
                // orders. MealSelector takes recipes in list order, so without this every week
                // would start from the same recipes.
                RandomizeList.Shuffle(recipes);

                await RecipePicker(recipes, macrotouse, i);

                // The slot is topped up with the "typical" macro ranges only when the chosen diet
                // left it short of the point where MealSelector stops (within 50 of the target).
                // With the 2000 default, that means below 1950.
                if (RecipesPerWeek[i].Sum(x => Convert.ToInt16(x.Calories)) + 50 < (int)caloriepicker.SelectedItem)
                {
                    macrotouse = DietMacro(checkbox1);
                    await RecipePicker(recipes, macrotouse, i);
                }

                var percentage = DailyValuePercentageCalculator.MacroCalculator(new RecipeModel
                {
                    Protein = RecipesPerWeek[i].Sum(x => Convert.ToDouble(DailyValuePercentageCalculator.GetNutrientNumber(x.Protein))).ToString(),
                    Carbohydrates = RecipesPerWeek[i].Sum(x => Convert.ToDouble(DailyValuePercentageCalculator.GetNutrientNumber(x.Carbohydrates))).ToString(),
                    Fat = RecipesPerWeek[i].Sum(x => Convert.ToDouble(DailyValuePercentageCalculator.GetNutrientNumber(x.Fat))).ToString()
                });
            }

            // The preference is set only after saving, so SetupView shows the plan view only once
            // plan rows exist.
            await SaveWeeklyRecipes();
            Preferences.Set("isMealPlanSet", true);
            return true;
        }

        /// <summary>
        /// Runs on a worker thread. For each required category still below its DayQuantity, it
        /// offers only that category's recipes, retrying with the typical ranges if the diet's
        /// ranges did not reach the quota. A final pass with limit 0 offers all recipes until the
        /// calorie target is nearly met.
        /// </summary>
        private async Task<bool> RecipePicker(List<RecipeModel> recipes, ObservableCollection<MacroModel> macrotouse, int weeknumber)
        {
            await Task.Run(() =>
            {
                foreach (var mealRequired in Constants.MealPlanCategoryMustInclude)
                {
                    if (RecipesPerWeek[weeknumber].Count(x => x.Category == mealRequired.Category) < mealRequired.DayQuantity)
                    {
                        var requiredrecipes = recipes.FindAll(x => x.Category == mealRequired.Category);
                        MealSelector(requiredrecipes, macrotouse, weeknumber, mealRequired.DayQuantity);

                        if (RecipesPerWeek[weeknumber].Count(x => x.Category == mealRequired.Category) < mealRequired.DayQuantity)
                        {
                            MealSelector(requiredrecipes, DietMacro(checkbox1), weeknumber, mealRequired.DayQuantity);
                        }
                    }
                }
                MealSelector(recipes, macrotouse, weeknumber, 0);
            });

            return true;
        }

        /// <summary>
        /// Adds recipes in list order to the week's list. With a positive meallimit, it stops once
        /// the recipe's category reaches that count; with 0, it stops once the week total is within
        /// 50 of the target. Only the carb and protein ranges are compared; the fat range is not.
        /// </summary>
        private bool MealSelector(List<RecipeModel> recipes, ObservableCollection<MacroModel> macrotouse, int weeknumber, int meallimit)
        {
            foreach (var recipe in recipes)
            {
                // Skips recipes with any missing nutrient, ones already in the week (matched by
                // ObjectId), ones whose Category contains an excluded category string, and ones
                // whose calories are not plain digits.
                if (recipe.Calories != null && recipe.Fat != null && recipe.Carbohydrates != null
                    && recipe.Protein != null && RecipesPerWeek[weeknumber].Exists(x => x.ObjectId == recipe.ObjectId) == false
                    && !Constants.MealPlanCategoryNotIncluded.Any(recipe.Category.Contains) && regex.IsMatch(recipe.Calories))
                {
                    // Allows overshoot below target plus 100. With a 2000 target and 1700 already
                    // chosen, a 450 recipe gives 2150 and is rejected; a 350 recipe gives 2050 and
                    // is added.
                    if (Convert.ToInt16(recipe.Calories) + RecipesPerWeek[weeknumber].Sum(x => Convert.ToInt16(x.Calories)) < (int)caloriepicker.SelectedItem + 100)
                    {
                        MacroChartPercentage macropercentage = DailyValuePercentageCalculator.MacroCalculator(recipe);

                        MacroModel carbs = macrotouse.First(x => x.MacroType == "Carbs");

                        MacroModel protein = macrotouse.First(x => x.MacroType == "Protein");

                        if (macropercentage.CarbsPercentage >= carbs.MinimumPercentage && macropercentage.CarbsPercentage <= carbs.MaximumPercentage
                            && macropercentage.ProteinPercentage >= protein.MinimumPercentage && macropercentage.ProteinPercentage <= protein.MaximumPercentage)
                        {
                            RecipesPerWeek[weeknumber].Add(recipe);
                            if (meallimit > 0)
                            {
                                // In the required-category pass, recipe.Category is the required
                                // category, so this stops once the quota is filled.
                                if (RecipesPerWeek[weeknumber].Count(x => x.Category == recipe.Category) >= meallimit)
                                    break;
                            }
                            else if (RecipesPerWeek[weeknumber].Sum(x => Convert.ToInt16(x.Calories)) + 50 >= (int)caloriepicker.SelectedItem)
                                break;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// An unmatched StyleId returns the new empty collection, and the First lookups in
        /// MealSelector need Carbs and Protein entries.
        /// </summary>
        private ObservableCollection<MacroModel> DietMacro(CheckBox checkBox)
        {
            var selectedMacro = new ObservableCollection<MacroModel>();
            switch (checkBox.StyleId)
            {
                case "typical":
                    selectedMacro = Macros1;
                    break;
                case "keto_diet":
                    selectedMacro = Macros2;
                    break;
                case "weight_loss":
                    selectedMacro = Macros3;
                    break;
                case "muscle_gain":
                    selectedMacro = Macros4;
                    break;
            }
            return selectedMacro;
        }

        /// <summary>
        /// With a saved plan, it loads the weeks, shows the tab view and adds a refresh toolbar
        /// button. Otherwise, it removes toolbar items and shows the setup stack instead of the
        /// tabs.
        /// </summary>
        private async Task<bool> SetupView()
        {
            if (Preferences.ContainsKey("isMealPlanSet"))
            {
                await LoadRecipestoWeekList();
                tabview.IsVisible = true;
                var refresh = new ToolbarItem
                {
                    IconImageSource = "refreshicon.png"
                };
                refresh.Clicked += RefreshPlan_Clicked;
                ToolbarItems.Add(refresh);
            }
            else
            {
                if (ToolbarItems.Any())
                {
                    ToolbarItems.Clear();
                }
                tabview.IsVisible = false;
                mealplansetupstack.IsVisible = true;
            }
            return true;
        }

        /// <summary>
        /// One color model instance is shared by all three charts, so each shows fat, protein and
        /// carbs in the same three colors.
        /// </summary>
        private void SetupChartColor()
        {
            var colormodel = new ChartColorModel
            {
                Palette = ChartColorPalette.Custom,
                CustomBrushes = new ChartColorCollection
                        {
                            Constants.PieColor1,
                            Constants.PieColor2,
                            Constants.PieColor3
                        }
            };
            macrochart1.ColorModel = colormodel;
            macrochart3.ColorModel = colormodel;
            macrochart4.ColorModel = colormodel;
        }

        /// <summary>
        /// Percentage feeds the pie charts, Amount is the range text, and Minimum/MaximumPercentage
        /// are the limits MealSelector tests a single recipe against.
        /// </summary>
        public void SetupMacroData()
        {
            Macros1 = new ObservableCollection<MacroModel>
            {
                new MacroModel
                {
                    MacroType = "Fat",
                    Percentage = 20,
                    Amount = "20-35%",
                    MinimumPercentage = 20,
                    MaximumPercentage = 35
                },
                new MacroModel
                {
                    MacroType = "Protein",
                    Percentage = 20,
                    Amount = "10-35%",
                    MinimumPercentage = 10,
                    MaximumPercentage = 35
                },
                new MacroModel
                {
                    MacroType = "Carbs",
                    Percentage = 60,
                    Amount = "45-60%",
                    MinimumPercentage = 45,
                    MaximumPercentage = 60
                }
            };
            Macros3 = new ObservableCollection<MacroModel>
            {
                new MacroModel
                {
                    MacroType = "Fat",
                    Percentage = 30,
                    Amount = "25-35%",
                    MinimumPercentage = 25,
                    MaximumPercentage = 35
                },
                new MacroModel
                {
                    MacroType = "Protein",
                    Percentage = 30,
                    Amount = "25-35%",
                    MinimumPercentage = 25,
                    MaximumPercentage = 35
                },
                new MacroModel
                {
                    MacroType = "Carbs",
                    Percentage = 40,
                    Amount = "35-45%",
                    MinimumPercentage = 35,
                    MaximumPercentage = 45
                }
            };
            Macros4 = new ObservableCollection<MacroModel>
            {
                new MacroModel
                {
                    MacroType = "Fat",
                    Percentage = 25,
                    Amount = "25-35%",
                    MinimumPercentage = 25,
                    MaximumPercentage = 35
                },
                new MacroModel
                {
                    MacroType = "Protein",
                    Percentage = 25,
                    Amount = "25-35%",
                    MinimumPercentage = 25,
                    MaximumPercentage = 35
                },
                new MacroModel
                {
                    MacroType = "Carbs",
                    Percentage = 50,
                    Amount = "50-65%",
                    MinimumPercentage = 50,
                    MaximumPercentage = 65
                }
            };

            macrochart1.ItemsSource = Macros1;
            macrochart3.ItemsSource = Macros3;
            macrochart4.ItemsSource = Macros4;
        }

        private void SetupDayOfWeekPicker()
        {
            dayofweekpicker.ItemsSource = Daysofweek;
            dayofweekpicker.SelectedIndex = 0;
        }

        /// <summary>
        /// Offers 1300 to 3300 in steps of 100, which is 21 values. The default 2000 must be one of
        /// them, since the calorie checks cast SelectedItem to int.
        /// </summary>
        private void SetCaloriesPicker()
        {
            var caloriesAmounts = new List<int> { };
            for (var i = 1300; i <= 3300; i = i + 100)
            {
                caloriesAmounts.Add(i);
            }
            caloriepicker.ItemsSource = caloriesAmounts;
            caloriepicker.SelectedItem = 2000;
        }

        /// <summary>
        /// Users without the purchase see an interstitial while the stored open count is below 3,
        /// and the next ad is loaded straight away. From the third open on, the subscription popup
        /// is pushed and no plan is made. A missing count defaults to 1.
        /// </summary>
        private async void Handle_CreatePlan(object sender, EventArgs e)
        {
            //see if user should be prompted to purchase then show ad or purchase dialog
            if (!Constants.InAppPurchased)
            {
                if (Convert.ToInt16(Preferences.Get(Constants.AppOpenedCountCurrentVersion, 1)) < 3)
                {
                    CrossMTAdmob.Current.ShowInterstitial();
                    CrossMTAdmob.Current.LoadInterstitial(Constants.InterstitialAdKey);
                }
                else
                {
                    SubscriptionDetailsPage subscriptionpage = new SubscriptionDetailsPage();
                    await PopupNavigation.Instance.PushAsync(subscriptionpage, true);
                    return;
                }
            }
            IndicatorSettings("Creating meal plan...", true);

            // SetupView runs after generation so the toolbar and tabs switch over once the saved
            // plan exists.
            await GenerateMealPlan();
            await SetupView();

            IndicatorSettings(string.Empty, false);
        }

        /// <summary>
        /// Reads every saved plan recipe and, for each week 0 to 3, groups that week's rows by
        /// DayOfWeek and binds the groups to the matching list view. GroupBy keeps first-appearance
        /// order, so days show in the order SaveWeeklyRecipes wrote them, starting from the chosen
        /// start day.
        /// </summary>
        private async Task<bool> LoadRecipestoWeekList()
        {
            var recipes = await App.MealPlannerDatabase.GetRecipesAsync();
            for (var i = 0; i <= 3; i++)
            {
                var week = new ObservableCollection<Grouping<object, RecipeModel>>(recipes.FindAll(x => x.WeekNumber == i).GroupBy(Model => Model.DayOfWeek)
                    .Select(Group => new Grouping<object, RecipeModel>(Group)));
                switch (i)
                {
                    case 0:
                        week1listview.BindingContext = week;
                        break;
                    case 1:
                        week2listview.BindingContext = week;
                        break;
                    case 2:
                        week3listview.BindingContext = week;
                        break;
                    case 3:
                        week4listview.BindingContext = week;
                        break;
                }
            }
            return true;
        }

        private void Handle_ChangeCalories(object sender, EventArgs e)
        {
            // Focusing a Picker opens its selection list, so this lets a separate tap change the
            // calorie target.
            caloriepicker.Focus();
        }

        private void Handle_ChangeDay(object sender, EventArgs e)
        {
            dayofweekpicker.Focus();
        }

        private void Handle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the picked calorie value into its label.
            calories.Text = caloriepicker.SelectedItem.ToString();
        }

        private void Handle_SelectedDayChanged(object sender, EventArgs e)
        {
            // Mirrors the picked start day into its label.
            day.Text = dayofweekpicker.SelectedItem.ToString();
        }

        /// <summary>
        /// Checking a box unchecks the others. That raises this handler again for each of them, but
        /// the newly checked box keeps Exists true, so nothing is re-checked. Unchecking the only
        /// checked box checks it again, so one diet stays selected.
        /// </summary>
        private void Handle_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            var checkbox = (CheckBox)sender;
            if (Checkboxes != null)
            {
                if (checkbox.IsChecked == true)
                {
                    Checkboxes.ForEach(x =>
                    {
                        if (x != checkbox && x.IsChecked == true)
                        {
                            x.IsChecked = false;
                        }
                    });
                }
                else
                {
                    if (!Checkboxes.Exists(x => x.IsChecked == true))
                    {
                        checkbox.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each week's single recipe list is cloned onto every day name, walking the days from the
        /// selected start index and wrapping to 0. With seven names and index 5, the order is 5, 6,
        /// 0, 1, 2, 3, 4. The index reached after the last day is never read.
        /// </summary>
        private async Task<bool> SaveWeeklyRecipes()
        {
            var dayofweekindex = dayofweekpicker.SelectedIndex;
            var weeklyMealPlan = new List<RecipeModel> { };
            for (var i = 0; i <= RecipesPerWeek.Count - 1; i++)
            {
                var dayofweekcount = 0;
                var currentselecteddayofweek = dayofweekindex;
                for (; dayofweekcount <= Daysofweek.Count - 1; dayofweekcount++)
                {
                    weeklyMealPlan = weeklyMealPlan.Concat(GroupRecipes(RecipesPerWeek[i], Daysofweek[currentselecteddayofweek], i)).ToList();
                    if (currentselecteddayofweek == Daysofweek.Count - 1 && dayofweekcount < Daysofweek.Count - 1)
                    {
                        currentselecteddayofweek = 0;
                    }
                    else
                    {
                        currentselecteddayofweek++;
                    }
                }
            }
            await App.MealPlannerDatabase.SaveRecipesAsync(weeklyMealPlan);
            return true;
        }

        /// <summary>
        /// Each recipe is cloned before its WeekNumber and DayOfWeek are set. Setting them on the
        /// shared object would leave every day's row pointing at the last day written. A null list
        /// yields an empty list.
        /// </summary>
        private List<RecipeModel> GroupRecipes(List<RecipeModel> recipes, string dayofweek, int weeknumber)
        {
            var grouprecipes = new List<RecipeModel> { };
            if (recipes != null)
            {
                foreach (var recipe in recipes)
                {
                    var cloneRecipe = CloneObject.Clone(recipe);
                    cloneRecipe.WeekNumber = weeknumber;
                    cloneRecipe.DayOfWeek = dayofweek;
                    grouprecipes.Add(cloneRecipe);
                }
            }
            return grouprecipes;
        }

        /// <summary>
        /// The context-menu item's BindingContext is the row's recipe. After deleting it from the
        /// plan, its ingredients are removed from the grocery list using a one-recipe group keyed
        /// by its day. The lists are reloaded, and the badge is set to the remaining ingredient
        /// count.
        /// </summary>
        private async void Handle_DeleteItem(object sender, EventArgs e)
        {
            var listitem = (RecipeModel)((MenuItem)sender).BindingContext;
            await App.MealPlannerDatabase.DeleteRecipeAsync(listitem);
            await App.GroceryListDatabase.DeleteMealPlanIngredientAsync(ConcatIngredients(new Grouping<object, RecipeModel>(new[] { listitem }.GroupBy(r => (object)r.DayOfWeek).First())), listitem);
            await LoadRecipestoWeekList();
            var listofingredients = await App.GroceryListDatabase.GetIngredientsAsync();
            App.BadgeManager.CountValue = listofingredients.Count;
        }

        private async void Handle_SelectedItem(object sender, SelectedItemChangedEventArgs e)
        {
            // Reloading a week's list clears the selection, which raises this with no item.
            if (e.SelectedItem == null)
                return;

            var recipedetails = (RecipeModel)e.SelectedItem;
            // Each selection opens a new detail page for the tapped recipe.
            var recipepage = new MealDetailPage(recipedetails, false);
            await Navigation.PushAsync(recipepage);
        }

        /// <summary>
        /// The sender is the day group itself; it is kept so the recipe picked later lands on that
        /// group's day and week. Each tap creates a new search page, so each page has one AddRecipe
        /// subscription.
        /// </summary>
        private async void Handle_AddRecipeTapped(object sender, EventArgs e)
        {
            var searchpage = new SearchPage
            {
                Title = "Add Recipe"
            };
            SelectedRecipeDetails = (Grouping<object, RecipeModel>)sender;
            searchpage.AddRecipe += Searchpage_AddRecipe;
            await Navigation.PushAsync(searchpage);
        }

        /// <summary>
        /// The sender is the recipe picked in the search page. Its day and week come from the
        /// stored group's first recipe, so the group must hold at least one recipe.
        /// </summary>
        private async void Searchpage_AddRecipe(object sender, EventArgs e)
        {
            var selectedItem = (RecipeModel)sender;
            selectedItem.DayOfWeek = SelectedRecipeDetails.First().DayOfWeek;
            selectedItem.WeekNumber = SelectedRecipeDetails.First().WeekNumber;
            await App.MealPlannerDatabase.SaveRecipeAsync(selectedItem);
            await LoadRecipestoWeekList();
            DependencyService.Get<IMessage>().ShortAlert("Recipe added to meal plan");
        }
    }
}
