/*
 * Shows one recipe: its name, image, serving, time and calorie labels, four daily-value pie charts
 * and a macro chart, all filled once in the constructor from the RecipeModel passed in. Each time
 * the page appears, it reads the bookmark state and the grocery-list state from the app's
 * databases. The ingredient rows are built on the first appearance and only reconciled with the
 * database after that. Each row's tap image holds its Ingredients object as BindingContext, and
 * IngredientAddButtons keeps those images in row order. That list is the shared state that
 * single-row taps, the add-all header, sharing and the badge counter all read and change.
 */
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MarcTron.Plugin.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using RecipeApp.Behaviors;
using RecipeApp.Helpers;
using RecipeApp.Models;
using RecipeApp.Enum;
using RecipeApp.Templates;
using Syncfusion.SfChart.XForms;

namespace RecipeApp.Views
{
    public partial class MealDetailPage : ContentPage
    {
        /// <summary>
        /// The recipe every section of the page reads; set once in the constructor before any setup
        /// runs.
        /// </summary>
        RecipeModel Recipe { get; set; }
        /// <summary>
        /// Raised only from the toolbar button that exists in adding mode, with the recipe as the
        /// sender.
        /// </summary>
        public event EventHandler<EventArgs> AddRecipe;
        /// <summary>
        /// One tap image per ingredient row, in row order; each image's BindingContext is that
        /// row's Ingredients object, so this list is also the page's record of which ingredients
        /// are saved.
        /// </summary>
        List<Image> IngredientAddButtons { get; set; }
        /// <summary>
        /// False until the first OnAppearing has built the ingredient rows, so later appearances
        /// refresh the rows instead of adding a second set.
        /// </summary>
        bool IsTableSet { get; set; }

        public MealDetailPage(RecipeModel recipe, bool isaddingrecipe)
        {
            // The named controls used below only exist after InitializeComponent, so every setup
            // call comes after it.
            InitializeComponent();
            
            IngredientAddButtons = new List<Image>();

            Recipe = recipe;
            SetupRecipeInfo();

            // Only pages opened to add a recipe get the plus button that raises AddRecipe and
            // closes the page.
            if (isaddingrecipe)
            {
                ToolbarItem addrecipebutton = new ToolbarItem
                {
                    IconImageSource = "plusicon.png"
                };
                addrecipebutton.Clicked += Addrecipebutton_Clicked;

                ToolbarItems.Add(addrecipebutton);
            }

            SetupCharts();
        }

        /// <summary>
        /// Fills the header labels from the recipe and hides any label whose value is null or
        /// empty, so a missing field leaves no blank text behind.
        /// </summary>
        void SetupRecipeInfo()
        {
            recipename.Text = Recipe.Name;
            image.BindingContext = Recipe;

            if (string.IsNullOrEmpty(Recipe.Serving))
                recipeserving.IsVisible = false;
            else
                recipeserving.Text = Recipe.Serving + " servings";

            if (string.IsNullOrEmpty(Recipe.TotalTime))
                recipetime.IsVisible = false;
            else
                recipetime.Text = Recipe.TotalTime;


            if (string.IsNullOrEmpty(Recipe.Calories))
                recipecalories.IsVisible = false;
            else
                recipecalories.Text = Recipe.Calories + " calories";
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance so the bookmark icon matches the database whenever the page
            // comes back into view.
            await CheckIsBookmarked();

            // Rows are created once; later appearances only flip icons whose saved state changed
            // in the database while the page was hidden.
            if (!IsTableSet)
            {
                await TableViewSetup();
                IsTableSet = true;
            }
            else
            {
                await UpdateTable();
            }

            // The header follows the rows as the handlers leave it: REMOVE ALL only while every row is saved.
            if (IngredientList().Count > 0 && IngredientList().TrueForAll(obj => obj.IsSaved == true))
                DisableAddAllIcon();
            else
                EnableAddAllIcon();
        }

        void SetupCharts()
        {
            // The colour model is set before the macro items so the three custom brushes apply
            // from the first draw.
            SetupChartColor();

            SetupChartData();

            SetupMacroData();
        }

        /// <summary>
        /// Gives the macro chart exactly three custom brushes, one for each of the three entries
        /// that SetupMacroData supplies.
        /// </summary>
        void SetupChartColor()
        {
            ChartColorModel colormodel = new ChartColorModel
            {
                Palette = ChartColorPalette.Custom,
                CustomBrushes = new ChartColorCollection()
                {
                    Constants.PieColor1,
                    Constants.PieColor2,
                    Constants.PieColor3
                },
            };

            macrochart.ColorModel = colormodel;
        }

        /// <summary>
        /// Binds four charts, one nutrient each, to a model with a centre text and two slices, used
        /// and remaining, which together make a whole pie when used is at most 100.
        /// </summary>
        void SetupChartData()
        {
            RecipeModel RecipeData = Recipe;
            DailyValueModel DailyValueData = CalculateDailyValue(RecipeData);

            // For 25% sodium used, Amount reads "25%" and the slices are 25 and 75.
            chart1.BindingContext = new NutrientsModel
            {
                Amount = DailyValueData.SodiumDVUsed.ToString() + "%",
                Label = "Sodium",
                Data = new List<NutrientData>()
                {
                    new NutrientData()
                    {
                        Title="PercentofDV",
                        DailyValuePercentage = DailyValueData.SodiumDVUsed,
                    },
                    new NutrientData()
                    {
                        Title="Remaining",
                        DailyValuePercentage = DailyValueData.SodiumDVLeft,
                    }
                }
            };

            chart2.BindingContext = new NutrientsModel
            {
                Amount = DailyValueData.FatDVUsed.ToString() + "%",
                Label = "Fat",
                Data = new List<NutrientData>()
                {
                    new NutrientData()
                    {
                        Title="PercentofDV",
                        DailyValuePercentage = DailyValueData.FatDVUsed,
                    },
                    new NutrientData()
                    {
                        Title="Remaining",
                        DailyValuePercentage = DailyValueData.FatDVLeft,
                    }
                }
            };

            chart3.BindingContext = new NutrientsModel
            {
                Amount = DailyValueData.CarbsDVUsed.ToString() + "%",
                Label = "Carbs",
                Data = new List<NutrientData>()
                {
                    new NutrientData()
                    {
                        Title="PercentofDV",
                        DailyValuePercentage = DailyValueData.CarbsDVUsed,
                    },
                    new NutrientData()
                    {
                        Title="Remaining",
                        DailyValuePercentage = DailyValueData.CarbsDVLeft,
                    }
                }
            };

            chart4.BindingContext = new NutrientsModel
            {
                Amount = DailyValueData.FiberDVUsed.ToString() + "%",
                Label = "Fiber",
                Data = new List<NutrientData>()
                {
                    new NutrientData()
                    {
                        Title="PercentofDV",
                        DailyValuePercentage = DailyValueData.FiberDVUsed,
                    },
                    new NutrientData()
                    {
                        Title="Remaining",
                        DailyValuePercentage = DailyValueData.FiberDVLeft,
                    }
                }
            };
        }

        /// <summary>
        /// Converts each nutrient amount to a percent of its daily total with the shared
        /// calculator, then derives the remaining slice from it, returning one model with all eight
        /// values.
        /// </summary>
        public DailyValueModel CalculateDailyValue(RecipeModel recipedata)
        {
            DailyValueModel DailyValueData = new DailyValueModel();

            //Sodium
            DailyValueData.SodiumDVUsed = DailyValuePercentageCalculator.PercentageCalculator(recipedata.Sodium, TotalDailyValue.SodiumDailyTotal, TotalDailyValue.SodiumMeasurement);
            // Remaining is 100 minus used, and none when a recipe is at or above its daily value;
            // for example 130% used leaves 0 for that pie slice.
            DailyValueData.SodiumDVLeft = Math.Max(0, 100 - DailyValueData.SodiumDVUsed);

            //Fat
            DailyValueData.FatDVUsed = DailyValuePercentageCalculator.PercentageCalculator(recipedata.Fat, TotalDailyValue.FatDailyTotal, TotalDailyValue.FatMeasurement);
            // Fat, carbs and fiber keep the same rule as sodium, so their remaining slice is never
            // negative.
            DailyValueData.FatDVLeft = Math.Max(0, 100 - DailyValueData.FatDVUsed);

            //Carbs
            DailyValueData.CarbsDVUsed = DailyValuePercentageCalculator.PercentageCalculator(recipedata.Carbohydrates, TotalDailyValue.CarbsDailyTotal, TotalDailyValue.CarbsMeasurement);
            DailyValueData.CarbsDVLeft = Math.Max(0, 100 - DailyValueData.CarbsDVUsed);

            //Fiber
            DailyValueData.FiberDVUsed = DailyValuePercentageCalculator.PercentageCalculator(recipedata.Fiber, TotalDailyValue.FiberDailyTotal, TotalDailyValue.FiberMeasurement);
            DailyValueData.FiberDVLeft = Math.Max(0, 100 - DailyValueData.FiberDVUsed);

            return DailyValueData;
        }

        /// <summary>
        /// Feeds the macro chart three entries in the order fat, protein, carbs: each takes its
        /// share from MacroCalculator and its Amount straight from the recipe field.
        /// </summary>
        public void SetupMacroData()
        {
            RecipeModel RecipeData = Recipe;

            //Calculate
            MacroChartPercentage macroChartData = DailyValuePercentageCalculator.MacroCalculator(RecipeData);

            ObservableCollection<MacroModel> Macros = new ObservableCollection<MacroModel>()
            {
                new MacroModel
                {
                    MacroType="Fat",
                    Percentage= macroChartData.FatPercentage,
                    Amount = RecipeData.Fat
                },

                new MacroModel
                {
                    MacroType="Protein",
                    Percentage= macroChartData.ProteinPercentage,
                    Amount = RecipeData.Protein
                },

                new MacroModel
                {
                    MacroType="Carbs",
                    Percentage= macroChartData.CarbsPercentage,
                    Amount = RecipeData.Carbohydrates
                }
            };

            macrochart.ItemsSource = Macros;
        }

        /// <summary>
        /// Opens the image as a popup over this page rather than pushing a new page.
        /// </summary>
        async void PreviewImage(object sender, EventArgs e)
        {
            ImagePreviewPopupPage imagepopup = new ImagePreviewPopupPage
            {
                BindingContext = Recipe,
            };

            await PopupNavigation.Instance.PushAsync(imagepopup);
        }

        /// <summary>
        /// Shares the recipe name and ingredient text together with a store link chosen by
        /// platform: the Android link on Android and the other link on every other platform.
        /// </summary>
        async void Share_Clicked(object sender, EventArgs e)
        {
            string link;
            if (Device.RuntimePlatform == Device.Android)
            {
                link = Constants.GooglePlayLink;
            }
            else
            {
                link = Constants.AppleStoreLink;
            }

            string IngredientInformation = string.Empty;
            // Reads from the built rows, so only ingredients that got a row are shared, each
            // between line breaks.
            foreach (var ingredient in IngredientList())
            {
                IngredientInformation += "\r\n" + ingredient.Ingredient + "\r\n";
            }


            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = link,
                Text = Recipe.Name + " Ingredients" + "\r\n" + IngredientInformation + "\r\nCheck it out on " + Constants.AppTitle,
                Title = Recipe.Name
            });
        }

        async void Nutrition_Details(object sender, EventArgs e)
        {
            NutritionDetailPage nutritiondetailspage = new NutritionDetailPage
            {
                BindingContext = Recipe,
            };

            await Navigation.PushAsync(nutritiondetailspage);
        }

        async void Get_Directions(object sender, EventArgs e)
        {
            var directionspage = new DirectionsPage { BindingContext = Recipe };
            await Navigation.PushAsync(directionspage);
        }

        /// <summary>
        /// Toggles the bookmark: the icon is switched first, then the recipe is saved if its
        /// ObjectId is not stored yet, or deleted if it is.
        /// </summary>
        async void SaveRecipe_Tapped(object sender, EventArgs e)
        {
            RecipeModel bindedRecipe = (RecipeModel)BindingContext;

            // check if Id exist in database
            if (!await App.MyRecipesDatabase.IsRecipeSavedAsync(Recipe.ObjectId))
            {
                save.Source = "saveicon_filled.png";
                await App.MyRecipesDatabase.SaveRecipeAsync(Recipe);
            }
            else
            {
                save.Source = "saveicon.png";
                await App.MyRecipesDatabase.DeleteRecipeAsync(Recipe);
            }
        }

        /// <summary>
        /// Builds the ingredient rows from the recipe's JSON ingredient list; a null Ingredients
        /// value leaves the table empty.
        /// </summary>
        async Task<bool> TableViewSetup()
        {
            List<Ingredients> ingredientlist = new List<Ingredients>();

            //remove duplicates
            if (Recipe.Ingredients != null)
            {
                List<Ingredients> alllist = JsonConvert.DeserializeObject<List<Ingredients>>(Recipe.Ingredients);
                // Keeps the first entry for each distinct Ingredient text, so two "1 egg" entries
                // produce one row.
                ingredientlist = alllist.GroupBy(x => x.Ingredient).Select(x => x.First()).ToList();

            }


            for (int i = 0; i < ingredientlist.Count() - 1; i++)
            {
                // An entry ending in a colon gets no row, no tap image and no database check.
                if (!ingredientlist[i].Ingredient.EndsWith(":", StringComparison.CurrentCulture))
                {
                    string icon;

                    // The starting icon and IsSaved flag come from the grocery database, so rows
                    // saved on an earlier visit show the subtract icon.
                    if (await App.GroceryListDatabase.IngredientExistsAsync(ingredientlist[i], Recipe))
                    {
                        icon = "subtracticon.png";
                        ingredientlist[i].IsSaved = true;
                    }
                    else
                    {
                        icon = "addicon.png";
                        ingredientlist[i].IsSaved = false;
                    }


                    // The recipe id and name are stamped on the ingredient before it can be saved,
                    // so grocery entries carry the recipe they came from.
                    ingredientlist[i].AssociatedRecipeId = Recipe.ObjectId;
                    ingredientlist[i].AssociatedRecipeName = Recipe.Name;

                    var image = new Image
                    {
                        BindingContext = ingredientlist[i],
                        Source = icon,
                        WidthRequest = 30,
                        HeightRequest = 30,
                        VerticalOptions = LayoutOptions.Center
                    };

                    image.Behaviors.Add(new ViewTappedButtonBehavior
                    {
                        AnimationType = AnimationType.Scale
                    });

                    var stacklayout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HeightRequest = 40,
                    };

                    var tapgesture = new TapGestureRecognizer();
                    // Every row shares one handler, which finds its ingredient through the tapped
                    // image's BindingContext.
                    tapgesture.Tapped += AddIngredient_Clicked;
                    image.GestureRecognizers.Add(tapgesture);

                    stacklayout.Children.Add(image);
                    // Added in row order, so index i here matches index i in IngredientList(),
                    // which AddAllIngredient_Clicked depends on.
                    IngredientAddButtons.Add(image);

                    stacklayout.Children.Add(new Label { Text = ingredientlist[i].Ingredient, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Gray });

                    ingredienttableview.Children.Add(stacklayout);
                }
            }
            return true;
        }

        /// <summary>
        /// Toggles one row and keeps the header in step with it.
        /// </summary>
        async void AddIngredient_Clicked(object sender, EventArgs e)
        {
            var image = (Image)sender;
            var ingredient = (Ingredients)image.BindingContext;

            if (ingredient.IsSaved)
            {
                // Checked before the delete: if every row was saved, this removal breaks that, so
                // the header goes back to ADD ALL.
                if (IngredientList().TrueForAll(obj => obj.IsSaved == true))
                    EnableAddAllIcon();

                await DeleteIngredient(image);
            }
            else
            {
                await SaveIngredient(image);

                // Checked after the save, so the header switches to REMOVE ALL only when this row
                // was the last unsaved one.
                if (IngredientList().TrueForAll(obj => obj.IsSaved == true))
                    DisableAddAllIcon();
            }
        }

        /// <summary>
        /// With every row saved it removes them all; with none saved it saves them all; in a mix it
        /// saves only the unsaved rows, so the badge counts each ingredient once.
        /// </summary>
        async void AddAllIngredient_Clicked(object sender, EventArgs e)
        {
            // TrueForAll is true for an empty list, so a recipe with no rows takes this branch and
            // the loop does nothing.
            if (IngredientList().TrueForAll(obj => obj.IsSaved == true))
            {
                EnableAddAllIcon();

                // IngredientList() is rebuilt on each test, but its count stays fixed because rows
                // are only added during setup.
                for (int i = 0; i < IngredientList().Count; i++)
                {
                    await DeleteIngredient(IngredientAddButtons[i]);
                }
            }
            else if (IngredientList().TrueForAll(obj => obj.IsSaved == false))
            {
                DisableAddAllIcon();
                for (int i = 0; i < IngredientList().Count; i++)
                {
                    await SaveIngredient(IngredientAddButtons[i]);
                }
            }
            else
            {
                DisableAddAllIcon();
                for (int i = 0; i < IngredientList().Count; i++)
                {
                    if (IngredientList()[i].IsSaved == false)
                    {
                        await SaveIngredient(IngredientAddButtons[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the ingredient from the grocery database, lowers the badge count by one and
        /// turns the row back to the add icon with IsSaved false.
        /// </summary>
        public async Task<bool> DeleteIngredient(Image image)
        {
            var ingredientsobject = (Ingredients)image.BindingContext;

            await App.GroceryListDatabase.DeleteIngredientAsync(ingredientsobject);
            App.BadgeManager.CountValue--;

            ChangetoAddIcon(image);

            return true;
        }

        /// <summary>
        /// Mirror of DeleteIngredient: it stores the ingredient, raises the badge count by one and
        /// sets the subtract icon with IsSaved true.
        /// </summary>
        public async Task<bool> SaveIngredient(Image image)
        {
            var ingredientsobject = (Ingredients)image.BindingContext;

            await App.GroceryListDatabase.SaveIngredientAsync(ingredientsobject);
            App.BadgeManager.CountValue++;

            ChangetoSubtractIcon(image);

            return true;
        }

        /// <summary>
        /// Sets the bookmark icon from the database and returns the saved state, which OnAppearing
        /// does not use.
        /// </summary>
        async Task<bool> CheckIsBookmarked()
        {
            RecipeModel bindedRecipe = (RecipeModel)BindingContext;

            // check if Id exist in database
            bool isSaved = await App.MyRecipesDatabase.IsRecipeSavedAsync(Recipe.ObjectId);

            if (isSaved)
            {
                save.Source = "saveicon_filled.png";
            }
            else
            {
                save.Source = "saveicon.png";
            }

            return isSaved;
        }

        /// <summary>
        /// The flag and the icon always change together, so IsSaved on the binding context stays
        /// the truth that every header check reads.
        /// </summary>
        public void ChangetoSubtractIcon(Image image)
        {
            ((Ingredients)image.BindingContext).IsSaved = true;
            image.Source = "subtracticon.png";
        }

        public void ChangetoAddIcon(Image image)
        {
            ((Ingredients)image.BindingContext).IsSaved = false;
            image.Source = "addicon.png";
        }

        /// <summary>
        /// Callers do not await this, so the icon changes at once while the label fades out over
        /// 100 ms, takes the new text while hidden and fades back in, running alongside the
        /// caller's loop.
        /// </summary>
        async void EnableAddAllIcon()
        {
            addallicon.Source = "addallicon.png";
            await addalllabel.FadeTo(0, 100);
            addalllabel.Text = "ADD ALL TO GROCERY LIST";
            await addalllabel.FadeTo(1, 100);
        }

        /// <summary>
        /// Same sequence as EnableAddAllIcon, with the subtract icon and the REMOVE ALL text.
        /// </summary>
        async void DisableAddAllIcon()
        {
            addallicon.Source = "subtracticon.png";
            await addalllabel.FadeTo(0, 100);
            addalllabel.Text = "REMOVE ALL FROM GROCERY LIST";
            await addalllabel.FadeTo(1, 100);
        }

        /// <summary>
        /// Builds a new list on every call from the tap images' binding contexts, so it holds the
        /// same Ingredients objects that the rows change.
        /// </summary>
        public List<Ingredients> IngredientList()
        {
            List<Ingredients> ingredientobjectlist = new List<Ingredients>();

            //Extract ingredients
            foreach (var image in IngredientAddButtons)
            {
                var ingredientobject = (Ingredients)image.BindingContext;
                ingredientobjectlist.Add(ingredientobject);
            }

            return ingredientobjectlist;
        }

        /// <summary>
        /// Brings existing rows in line with the database: only rows whose flag disagrees with the
        /// stored state are flipped, and the badge counter is not touched.
        /// </summary>
        public async Task<bool> UpdateTable()
        {
            foreach (Image img in IngredientAddButtons)
            {
                var ingredientsobject = (Ingredients)img.BindingContext;
                bool issaved = await App.GroceryListDatabase.IsIngredientSavedAsync(ingredientsobject);

                if (issaved && ingredientsobject.IsSaved == false)
                {
                    ChangetoSubtractIcon(img);
                }
                else if (!issaved && ingredientsobject.IsSaved == true)
                {
                    ChangetoAddIcon(img);
                }
            }

            return true;
        }

        /// <summary>
        /// Handlers run with the recipe as sender before the page is popped, so they finish while
        /// this page is still on the stack.
        /// </summary>
        async void Addrecipebutton_Clicked(object sender, EventArgs e)
        {
            AddRecipe?.Invoke(Recipe, e);

            await Navigation.PopAsync();
        }
    }
}
