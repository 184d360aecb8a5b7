/*
 * Sets up one of several branded builds of the same recipe app at startup, choosing the brand by
 * the package name the platform reports. Shared values come first: store link prefixes, preference
 * key names tied to the app version, screen width in device-independent units and an ingredient
 * list parsed from an embedded JSON resource. A switch on the package name then writes that
 * brand's colors, title, menu entries, query class, meal-plan category rules, purchase product id
 * and feature flags, and each Setup…MainMenu helper builds the entry list its case stores.
 * Everything lands in static members of Constants, so readers see brand values only after Setup
 * has run.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using RecipeApp.Models;
using RecipeApp.Interfaces;

namespace RecipeApp.Helpers
{
    /// <summary>
    /// Holds no state of its own: Setup writes every result into Constants. The private menu
    /// builders below are reached only through Setup's switch, one builder per case, except that
    /// the first two cases both call SetupVeganMainMenu.
    /// </summary>
    public static class AppSetup
    {
        /// <summary>
        /// Needs an IPackageName implementation registered with DependencyService on the running
        /// platform, because the first statement reads its PackageName and every case asks for it
        /// again when building InAppProductId. The steps run in a fixed order: shared values, then
        /// the ingredient file, then the brand switch. An exception in the file or JSON step stops
        /// Setup before any brand value is written. Calling Setup again recomputes the values, but
        /// members that only some cases assign (AppleStoreLink, SuggestedIngredients,
        /// IsMacroVisible) are not cleared first, so they keep earlier values when the matched case
        /// skips them.
        /// </summary>
        public static void Setup()
        {
            // appId serves both as the suffix of the Google Play link and as the switch key. A C#
            // switch on strings compares them ordinally and case-sensitively, so a package name
            // that differs from every case label, even only in letter case, matches nothing, and
            // none of the per-brand members are set.
            var appId = DependencyService.Get<IPackageName>().PackageName;

            // Not per brand: store links, version-keyed Preferences names, the banner width and
            // the ingredient names the add-ingredient popup searches.
            Constants.GooglePlayLink = "https://play.google.com/store/apps/details?id=" + appId;
            // Must be assigned before the switch, because all cases except the first append their
            // own digit string to it to form AppleStoreLink. The first case never assigns
            // AppleStoreLink, so for that package the member keeps whatever it held before Setup.
            Constants.AppleStoreLinkBase = "https://apps.apple.com/app/id";
            // The name embeds AppInfo.VersionString, so for version 2.3 the key is
            // AppOpenedCount_2.3. After an update to 2.4 the key becomes AppOpenedCount_2.4, so a
            // count stored under the old name is no longer reached through this constant, and
            // counting starts over for each version.
            Constants.AppOpenedCountCurrentVersion = "AppOpenedCount_" + Xamarin.Essentials.AppInfo.VersionString;
            // Follows the same per-version pattern: with version 2.3 the key is
            // ReviewedForVersion_2.3. Whatever was recorded under an earlier version's key does
            // not carry over to the key built here.
            Constants.ReviewedForThisVersion = "ReviewedForVersion_" + Xamarin.Essentials.AppInfo.VersionString;
            // MainDisplayInfo gives Width in physical pixels and Density as pixels per
            // device-independent unit, so the quotient is the width in the units Xamarin.Forms
            // layouts use. For example, a screen 1080 pixels wide at density 2.75 yields about
            // 392.7. The value is taken once, at startup, and nothing in this method updates it
            // later.
            Constants.ScreenWidth = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
            // Embedded resource names join the default namespace, the folder path and the file
            // name with dots. If ingredients.json is moved, renamed or no longer built as an
            // embedded resource, GetManifestResourceStream returns null and the StreamReader
            // constructor throws ArgumentNullException. The using block disposes the reader, which
            // also closes the stream under it.
            using (var reader = new System.IO.StreamReader(typeof(AppSetup).Assembly.GetManifestResourceStream("RecipeApp.Data.ingredients.json")))
            {
                // The raw text is kept in Constants.json as well as being parsed on the next step,
                // so both forms stay available afterwards. ReadToEnd loads the whole file into one
                // string in a single call.
                Constants.json = reader.ReadToEnd();
            }
            // Deserializes a JSON array into a list of IngredientModel. Newtonsoft matches JSON
            // keys to properties by name, falling back to a case-insensitive match, and skips keys
            // that have no matching property. Malformed JSON throws here, before the switch, so in
            // that case no brand-specific member is assigned.
            Constants.IngredientList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<IngredientModel>>(Constants.json);

            // Picks the brand. There is no default branch, so an unlisted package name leaves
            // every per-brand member of Constants untouched. Each of the 38 cases assigns the same
            // core set: toolbar and accent colors, title, the three pie colors, menu, query class,
            // both meal-plan lists, product id, ShowMealPlan and IsSubscription. AppleStoreLink,
            // SuggestedIngredients and IsMacroVisible are assigned by only some cases. A new brand
            // needs its own case whose label is exactly its package name.
            switch (appId) 
            {
                // The first of two cases that share SetupVeganMainMenu and the same colors, title,
                // query class and meal-plan rules. It differs from the next case in two ways: its
                // product id takes the .allaccess suffix on every platform, and it leaves
                // AppleStoreLink unassigned.
                case "com.healthapps.recipeapp":
                    {
                        // The toolbar and accent colors are stored as hex strings, while the pie
                        // colors below are converted to Color values at this point. A handful of
                        // toolbar and accent pairs recur across the cases, so switching a brand to
                        // another existing pair means copying both strings together.
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Vegan Eats";

                        // Every case in the switch assigns these same three hex strings to the pie
                        // members, so these three values do not vary by brand. Color.FromHex
                        // parses each #rrggbb string into a Color here, once per Setup call.
                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        // The helper builds a new list on each call, so this case's list and the
                        // one from the next case, which calls the same helper, are separate
                        // objects with equal contents.
                        Constants.MainMenuItems = SetupVeganMainMenu();
                        Constants.QueryClass = "Vegan_Recipes";

                        // Each entry equals the QueryName of an entry in SetupVeganMainMenu:
                        // Dessert, Holiday and Thanksgiving. If that menu's query names are
                        // edited, these strings stop matching it.
                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Dessert",
                            "Holiday",
                            "Thanksgiving"
                        };
                        // Holds a single rule with Category Breakfast and DayQuantity 2. Breakfast
                        // is also the QueryName of the breakfast entry in SetupVeganMainMenu.
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Breakfast",
                                DayQuantity = 2
                            }
                        };

                        // Built from the package name plus a fixed suffix: for a package named a.b
                        // the product id is a.b.allaccess. The package name is fetched again from
                        // DependencyService rather than reused from appId, so both reads come from
                        // the same registered service.
                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        // In all 38 cases, ShowMealPlan and IsSubscription receive the same value
                        // as each other. They are true in 16 cases, including this one, and false
                        // in the other 22, which are the SetupSlowCookerMainMenu case and every
                        // case from the SetupBrunchMainMenu case to the end of the switch.
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }
                    
                // Uses the same brand values as the case above. It differs at two points: its
                // product id suffix depends on the platform, and it sets AppleStoreLink.
                case "com.healthapps.veganeats":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Vegan Eats";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupVeganMainMenu();
                        Constants.QueryClass = "Vegan_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Dessert",
                            "Holiday",
                            "Thanksgiving"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Breakfast",
                                DayQuantity = 2
                            }
                        };

                        // Android builds get the .allaccess suffix, and every other platform, iOS
                        // included, gets .allaccess1. For a package a.b the ids are therefore
                        // a.b.allaccess and a.b.allaccess1. The only other case with this split is
                        // the one that calls SetupSlowCookerMainMenu.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        }
                        else 
                        {
                            Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess1";
                        }
                        // AppleStoreLink is AppleStoreLinkBase with this brand's digit string
                        // appended directly, with no separator. Every later case builds its link
                        // the same way, each with its own digits.
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1513422343";

                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;

                        break;
                    }
                // Builds its menu with SetupGlutenFreeMainMenu and uses the query class
                // GlutenFree_Recipes. Its meal-plan rules keep the short query-name style of the
                // first two cases: Dessert, Bread and Appetizer are excluded and Breakfast is
                // required, each equal to a QueryName in that menu. From this case to the end of
                // the switch, every case sets AppleStoreLink.
                case "com.healthapps.glutenfree":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Gluten-Free Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupGlutenFreeMainMenu();
                        Constants.QueryClass = "GlutenFree_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Dessert",
                            "Bread",
                            "Appetizer"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Breakfast",
                                DayQuantity = 2
                            }
                        };

                        // Uses the package name plus .allaccess on every platform. After the
                        // second case, only the SetupSlowCookerMainMenu case splits this suffix by
                        // platform.
                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529172927";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;

                        break;
                    }

                // Switches to long category names. Vegetarian Appetizer Recipes, Vegetarian
                // Thanksgiving Recipes and the required breakfast category each equal a QueryName
                // in SetupVeggieEatsMainMenu exactly. The pie and pasta sauce exclusions name no
                // entry in that menu.
                case "com.healthapps.veggieeats":
                    {
                        // The toolbar and accent members get one identical hex string here. The
                        // SetupGourmetMainMenu case does the same, while every other case gives
                        // the accent a different string from the toolbar.
                        Constants.ColorConstToolBar = "#2c3e50";
                        Constants.AccentColorDark = "#2c3e50";
                        Constants.AppTitle = "Veggie Eats";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupVeggieEatsMainMenu();
                        Constants.QueryClass = "Vegetable_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Vegetarian Appetizer Recipes",
                            "Vegetarian Pie Recipes",
                            "Vegetarian Thanksgiving Recipes",
                            "Vegetarian Pasta Sauce Recipes",
                        };
                        // A single rule requiring the breakfast category. Its Category text is
                        // copied exactly from the breakfast entry's QueryName in
                        // SetupVeggieEatsMainMenu, so both must keep the same wording to match.
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Vegetarian Breakfast and Brunch Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529175470";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;

                        break;
                    }

                // Builds its menu with SetupCleanEatingMainMenu and uses the query class
                // CleanEating_Recipes. It excludes no category and requires a breakfast category.
                // Store link and flags follow the common pattern: .allaccess on all platforms, and
                // meal plan and subscription both on.
                case "com.healthapps.cleaneating":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Clean-Eating Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupCleanEatingMainMenu();
                        Constants.QueryClass = "CleanEating_Recipes";

                        // An empty list rather than null. Every case assigns both meal-plan lists,
                        // so after a matched case neither list is null and callers can enumerate
                        // them without a null check.
                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                // Equals the QueryName of the second entry in
                                // SetupCleanEatingMainMenu. The same string is also a QueryName in
                                // SetupBrunchMainMenu, so query names are not unique across
                                // brands, only within each menu.
                                Category = "Healthy Breakfast and Brunch Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529172095";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Requires salads rather than breakfast: the single must-include rule names
                // Diabetic Salad Recipes, which is a QueryName in SetupDiabeticMainMenu. The two
                // exclusions are that menu's appetizer and dessert query names, copied exactly.
                // Query class is Diabetic_Recipes.
                case "com.healthapps.diabeticdiet":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Diabetic Diet";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupDiabeticMainMenu();
                        Constants.QueryClass = "Diabetic_Recipes";
                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Diabetic Appetizer Recipes",
                            "Diabetic Dessert Recipes"

                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                // The only must-include rule in the switch whose category is not a
                                // breakfast or brunch category, apart from the fruit salad and
                                // smoothie bowl rules later on. DayQuantity is 2, as in every rule
                                // this method creates.
                                Category = "Diabetic Salad Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529172566";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Uses SetupHealthyMealsMainMenu, whose query names are short phrases. Appetizer,
                // Dessert and the required Breakfast equal its QueryNames exactly. In that menu
                // the Breakfast QueryName is shown under the Title Breakfast and Brunch, so
                // matching must use QueryName, not Title.
                case "com.healthapps.healthymeals":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Healthy Meals";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupHealthyMealsMainMenu();
                        Constants.QueryClass = "Healthy_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Appetizer",
                            "Dessert"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Breakfast",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529172811";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Excludes the appetizer and dessert entries of SetupHighFiberMainMenu and
                // requires its breakfast entry, each by exact QueryName text. Query class is
                // HighFiber_Recipes, and the flags and product id follow the common subscription
                // pattern.
                case "com.healthapps.highfiber":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "High-Fiber Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupHighFiberMainMenu();
                        Constants.QueryClass = "HighFiber_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "High-Fiber Appetizer Recipes",
                            "High-Fiber Dessert Recipes"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "High-Fiber Breakfast and Brunch Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529173249";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Excludes six categories. Only the first two are QueryNames in
                // SetupLowCalorieMainMenu; the four calorie-numbered ones name no entry in that
                // menu. The required breakfast category matches that menu's breakfast entry. Query
                // class is LowCal_Recipes.
                case "com.healthapps.lowcalorie":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Low-Calorie Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupLowCalorieMainMenu();
                        Constants.QueryClass = "LowCal_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Low-Calorie Appetizer Recipes",
                            "Low-Calorie Dessert Recipes",
                            "100 Calorie Snack Recipes",
                            "100 Calorie Main Dish Recipes",
                            "200 Calorie Main Dish Recipes",
                            "300 Calorie Main Dish Recipes"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Low-Calorie Breakfast and Brunch Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529173376";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // One of two cases with an empty must-include list next to a non-empty exclusion
                // list; the other is the SetupSlowCookerMainMenu case. The two exclusions are the
                // appetizer and dessert QueryNames of SetupLowCholesterolMainMenu.
                case "com.healthapps.lowcholesterol":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Low-Cholesterol Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupLowCholesterolMainMenu();
                        Constants.QueryClass = "LowCholesterol_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Low-Cholesterol Appetizer Recipes",
                            "Low-Cholesterol Dessert Recipes"
                        };
                        // An empty list, not null, which keeps every case's meal-plan lists
                        // non-null.
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529174461";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Excludes only the dessert entry and requires the breakfast entry of
                // SetupPaleoMainMenu, both by exact QueryName. Query class is Paleo_Recipes, with
                // meal plan and subscription on.
                case "com.healthapps.paleo":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Paleo Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupPaleoMainMenu();
                        Constants.QueryClass = "Paleo_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Paleo Dessert Recipes"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Paleo Breakfast and Brunch Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529174631";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Both meal-plan lists are empty while ShowMealPlan stays true, so these settings
                // exclude and require no category for this brand's plan. Query class is
                // PressureCooker_Recipes, with menu entries from SetupInstantCookerMainMenu.
                case "com.healthapps.instantcooker":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Instant Cooker Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupInstantCookerMainMenu();
                        Constants.QueryClass = "PressureCooker_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1528991452";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Excludes the appetizer and dessert entries and requires the breakfast entry of
                // SetupQuickEatsMainMenu. All three strings match its QueryNames exactly. Query
                // class is QuickEasy_Recipes.
                case "com.healthapps.quickeats":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Quick Eats";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupQuickEatsMainMenu();
                        Constants.QueryClass = "QuickEasy_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Quick and Easy Appetizer Recipes",
                            "Quick and Easy Dessert Recipes"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Quick and Easy Breakfast Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529174956";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Excludes the dessert salad and coleslaw entries and requires the fruit salad
                // entry of SetupSaladMainMenu, all by exact QueryName. Query class is
                // Salad_Recipes, with meal plan and subscription on.
                case "com.healthapps.salad":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Salad Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupSaladMainMenu();
                        Constants.QueryClass = "Salad_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Dessert Salad Recipes",
                            "Coleslaw Recipes"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Fruit Salad Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529175376";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // Turns ShowMealPlan and IsSubscription off, yet still fills the exclusion list.
                // None of its three exclusions names an entry in SetupSlowCookerMainMenu. The
                // must-include list is empty. Query class is SlowCooker_Recipes.
                case "com.healthapps.slowcooker":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Slow Cooker Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupSlowCookerMainMenu();
                        Constants.QueryClass = "SlowCooker_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>
                        {
                            "Slow Cooker Appetizer Recipes",
                            "Slow Cooker Dessert Recipes",
                            "Slow Cooker Sauces and Condiments"
                        };
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        // Uses the same Android and other-platform split as the second case:
                        // a.b.allaccess on Android and a.b.allaccess1 elsewhere, for a package
                        // named a.b.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        }
                        else
                        {
                            Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess1";
                        }
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529175435";
                        // Both flags are false here even though a meal-plan exclusion list is set
                        // above. Before the brunch case, this is the only case with these flags
                        // false.
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        break;
                    }

                // Excludes nothing and requires Smoothie Bowl Recipes. That is the QueryName of
                // the last entry in SetupSmoothieMainMenu, and the same string also appears in
                // SetupCleanEatingMainMenu. Query class is Smoothie_Recipes.
                case "com.healthapps.smoothie":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Smoothie Meals";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupSmoothieMainMenu();
                        Constants.QueryClass = "Smoothie_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>
                        {
                            new MealRequiredModel
                            {
                                Category = "Smoothie Bowl Recipes",
                                DayQuantity = 2
                            }
                        };

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529175466";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // The last case in order with ShowMealPlan and IsSubscription on. Both meal-plan
                // lists are empty, so these settings apply no category rule to its plan. The menu
                // comes from SetupWeightLossMainMenu, which has three entries.
                case "com.healthapps.weightloss":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Weight-Loss Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupWeightLossMainMenu();
                        Constants.QueryClass = "WeightLoss_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529175454";
                        Constants.ShowMealPlan = true;
                        Constants.IsSubscription = true;
                        break;
                    }

                // From this case to the end of the switch, every case has empty meal-plan lists
                // and both ShowMealPlan and IsSubscription false. These cases differ in colors,
                // title, menu, query class and store digits, and, for most, in the suggested
                // ingredients; a few also set the macro flag. This one assigns no
                // SuggestedIngredients.
                case "com.healthapps.brunch":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Brunch Bites";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupBrunchMainMenu();
                        Constants.QueryClass = "Brunch_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529171760";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        break;
                    }

                // Like the brunch case, it assigns no SuggestedIngredients, so for this brand that
                // member keeps whatever Constants held before Setup ran. Query class is
                // Murica_Recipes, with menu entries from SetupMuricaMealsMainMenu.
                case "com.healthapps.muricameals":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Murica Meals";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupMuricaMealsMainMenu();
                        Constants.QueryClass = "Murica_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1514898381";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        break;
                    }

                // The query class Grilling_Recipes pairs with the menu builder SetupBBQMainMenu;
                // the two names share no word, so searching for one will not turn up the other.
                // Meal plan and subscription are off, and no suggested ingredients are assigned.
                case "com.healthapps.grilling":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "BBQ Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupBBQMainMenu();
                        Constants.QueryClass = "Grilling_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529171454";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        break;
                    }
                // The last case without SuggestedIngredients; each case after it assigns its own
                // six-name collection. Query class is Mexican_Recipes, with menu entries from
                // SetupMexicanMainMenu.
                case "com.healthapps.mexican":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Mexican Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupMexicanMainMenu();
                        Constants.QueryClass = "Mexican_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1529174606";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        break;
                    }
                // The first case in order that assigns SuggestedIngredients. Otherwise it follows
                // the pattern of the later cases: empty meal-plan lists, meal plan and
                // subscription off, .allaccess on all platforms. Query class is
                // Thanksgiving_Recipes.
                case "com.healthapps.thanksgiving":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Thanksgiving Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupThanksgivingMainMenu();
                        Constants.QueryClass = "Thanksgiving_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1531879875";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        // A new ObservableCollection of six IngredientModel objects with only Name
                        // set, so every other member of each model keeps its default value. Each
                        // later case builds its own collection of six in the same way, replacing
                        // any collection assigned earlier.
                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Gravy" },
                            new IngredientModel { Name = "Ham" },
                            new IngredientModel { Name = "Spinach" },
                            new IngredientModel { Name = "Avocado" },
                            new IngredientModel { Name = "Casserole" },
                            new IngredientModel { Name = "Roast" },
                        };

                        break;
                    }
                // Uses SetupChristmasMainMenu and the query class Christmas_Recipes. Its suggested
                // names include dish words such as Fudge and Cake, so entries in these lists need
                // not be single raw ingredients.
                case "com.healthapps.christmas":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Christmas Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupChristmasMainMenu();
                        Constants.QueryClass = "Christmas_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532100359";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Fudge" },
                            new IngredientModel { Name = "Cake" },
                            new IngredientModel { Name = "Gravy" },
                            new IngredientModel { Name = "Avocado" },
                            new IngredientModel { Name = "Casserole" },
                            new IngredientModel { Name = "Roast" },
                        };

                        break;
                    }
                // One of three cases that assign IsMacroVisible; the others are the
                // SetupCookieMainMenu and SetupPizzaMainMenu cases. Its suggested names include
                // drink names such as Bloody Mary and Mimosa. Query class is Cocktail_Recipes.
                case "com.healthapps.cocktails":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Cocktails";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupCocktailsMainMenu();
                        Constants.QueryClass = "Cocktail_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532100968";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        // Set to false here and in the other two cases that touch it. No case sets
                        // it to true, so every other brand sees the value Constants held before
                        // Setup ran.
                        Constants.IsMacroVisible = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Bloody Mary" },
                            new IngredientModel { Name = "Lemon" },
                            new IngredientModel { Name = "Lime" },
                            new IngredientModel { Name = "Vanilla" },
                            new IngredientModel { Name = "Mimosa" },
                            new IngredientModel { Name = "Ice" },
                        };

                        break;
                    }
                // Uses SetupGamedayMainMenu, which has four entries, and the query class
                // Gameday_Recipes. The suggested list mixes foods and Beer. Meal plan and
                // subscription are off.
                case "com.healthapps.gameday":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Gameday Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupGamedayMainMenu();
                        Constants.QueryClass = "Gameday_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532102947";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Dip" },
                            new IngredientModel { Name = "Nacho" },
                            new IngredientModel { Name = "Avocado" },
                            new IngredientModel { Name = "Chips" },
                            new IngredientModel { Name = "Beer" },
                            new IngredientModel { Name = "Meat" },
                        };

                        break;
                    }
                // Uses SetupChineseMainMenu and the query class Chinese_Recipes. The suggested
                // names include words that are not ingredients on their own, Fried and Mongolian,
                // so the list carries cooking and style terms as well as foods.
                case "com.healthapps.chinese":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Chinese Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupChineseMainMenu();
                        Constants.QueryClass = "Chinese_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532099564";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Rice" },
                            new IngredientModel { Name = "Chicken" },
                            new IngredientModel { Name = "Tofu" },
                            new IngredientModel { Name = "Fried" },
                            new IngredientModel { Name = "Beef" },
                            new IngredientModel { Name = "Mongolian" },
                        };


                        break;
                    }
                // Sets IsMacroVisible to false, like the cocktails and pizza cases. The suggested
                // list includes Vegan alongside flavorings such as Cocoa and Ginger. Query class
                // is Cookies_Recipes, with menu entries from SetupCookieMainMenu.
                case "com.healthapps.cookie":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Cookie Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupCookieMainMenu();
                        Constants.QueryClass = "Cookies_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532102413";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        Constants.IsMacroVisible = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Cocoa" },
                            new IngredientModel { Name = "Cinnamon" },
                            new IngredientModel { Name = "Ginger" },
                            new IngredientModel { Name = "Vanilla" },
                            new IngredientModel { Name = "Vegan" },
                            new IngredientModel { Name = "Milk" },
                        };


                        break;
                    }
                // Shares one hex string for toolbar and accent with the SetupVeggieEatsMainMenu
                // case. It suggests seafood and specialty names such as Truffle and Balsamic.
                // Query class is Gourmet_Recipes.
                case "com.healthapps.gourmet":
                    {
                        Constants.ColorConstToolBar = "#2c3e50";
                        Constants.AccentColorDark = "#2c3e50";
                        Constants.AppTitle = "Gourmet Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupGourmetMainMenu();
                        Constants.QueryClass = "Gourmet_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532103349";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Shrimp" },
                            new IngredientModel { Name = "Duck" },
                            new IngredientModel { Name = "Crab" },
                            new IngredientModel { Name = "Truffle" },
                            new IngredientModel { Name = "Balsamic" },
                            new IngredientModel { Name = "Oyster" },
                        };


                        break;
                    }
                // Uses SetupIndianMainMenu and the query class Indian_Recipes. The six suggested
                // names are spices and legumes, and the case follows the later pattern: empty
                // meal-plan lists, meal plan and subscription off.
                case "com.healthapps.indian":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Indian Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupIndianMainMenu();
                        Constants.QueryClass = "Indian_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532103764";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Curry" },
                            new IngredientModel { Name = "Clove" },
                            new IngredientModel { Name = "Chickpea" },
                            new IngredientModel { Name = "Beans" },
                            new IngredientModel { Name = "Nutmeg" },
                            new IngredientModel { Name = "Paprika" },
                        };

                        break;
                    }
                // Uses SetupItalianMainMenu and the query class Italian_Recipes. Its suggested
                // names repeat Garlic from the Thai case and Cheese from the sandwich and tofu
                // cases, since each case builds its list independently.
                case "com.healthapps.italian":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Italian Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupItalianMainMenu();
                        Constants.QueryClass = "Italian_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532117723";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Garlic" },
                            new IngredientModel { Name = "Pasta" },
                            new IngredientModel { Name = "Tomato" },
                            new IngredientModel { Name = "Oregano" },
                            new IngredientModel { Name = "Cheese" },
                            new IngredientModel { Name = "Capers" },
                        };

                        break;
                    }
                // Uses SetupPastaMainMenu and the query class Pasta_Recipes. Several of its
                // suggested names, such as Spinach, Onion and Olive, also appear in other cases'
                // lists, each as a separate IngredientModel instance.
                case "com.healthapps.pasta":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Pasta Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupPastaMainMenu();
                        Constants.QueryClass = "Pasta_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532120686";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Spinach" },
                            new IngredientModel { Name = "Olive" },
                            new IngredientModel { Name = "Clove" },
                            new IngredientModel { Name = "Onion" },
                            new IngredientModel { Name = "Tomato" },
                            new IngredientModel { Name = "Beef" },
                        };

                        break;
                    }
                // The third case that sets IsMacroVisible to false. Query class is Pizza_Recipes,
                // with menu entries from SetupPizzaMainMenu. The suggested names include toppings
                // such as Bacon and Parmesan.
                case "com.healthapps.pizza":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Pizza Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupPizzaMainMenu();
                        Constants.QueryClass = "Pizza_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532122210";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;
                        Constants.IsMacroVisible = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Olive" },
                            new IngredientModel { Name = "Bacon" },
                            new IngredientModel { Name = "Spinach" },
                            new IngredientModel { Name = "Onion" },
                            new IngredientModel { Name = "Cauliflower" },
                            new IngredientModel { Name = "Parmesan" },
                        };

                        break;
                    }
                // Uses SetupSandwichMainMenu and the query class Sandwich_Recipes. The suggested
                // names mix fillings, the condiment Mayo and the grain Wheat.
                case "com.healthapps.sandwich":
                    {
                        Constants.ColorConstToolBar = "#9b59b6";
                        Constants.AccentColorDark = "#8e44ad";
                        Constants.AppTitle = "Sandwich Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupSandwichMainMenu();
                        Constants.QueryClass = "Sandwich_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532123421";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Ham" },
                            new IngredientModel { Name = "Cheese" },
                            new IngredientModel { Name = "Turkey" },
                            new IngredientModel { Name = "Spinach" },
                            new IngredientModel { Name = "Mayo" },
                            new IngredientModel { Name = "Wheat" },
                        };

                        break;
                    }
                // Uses SetupSoupMainMenu and the query class Soup_Recipes. The suggested list
                // starts with Broth and also holds meats and Lentil. Meal plan and subscription
                // are off.
                case "com.healthapps.soup":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Soup Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupSoupMainMenu();
                        Constants.QueryClass = "Soup_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532124954";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Broth" },
                            new IngredientModel { Name = "Oregano" },
                            new IngredientModel { Name = "Tomato" },
                            new IngredientModel { Name = "Beef" },
                            new IngredientModel { Name = "Chicken" },
                            new IngredientModel { Name = "Lentil" },
                        };

                        break;
                    }
                // Uses SetupSouthernMainMenu and the query class Southern_Recipes. It assigns its
                // own collection of six suggested names, like each case from the Thanksgiving case
                // onward.
                case "com.healthapps.southern":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Southern Foods";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupSouthernMainMenu();
                        Constants.QueryClass = "Southern_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532125388";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Dip" },
                            new IngredientModel { Name = "Nacho" },
                            new IngredientModel { Name = "Avocado" },
                            new IngredientModel { Name = "Chips" },
                            new IngredientModel { Name = "Beer" },
                            new IngredientModel { Name = "Meat" },
                        };

                        break;
                    }
                // Uses SetupThaiMainMenu and the query class Thai_Recipes. The suggested names are
                // Lime, Fish, Coconut, Rice, Pepper and Garlic, and the meal-plan lists are empty.
                case "com.healthapps.thai":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "Thai Foods";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupThaiMainMenu();
                        Constants.QueryClass = "Thai_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532125304";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Lime" },
                            new IngredientModel { Name = "Fish" },
                            new IngredientModel { Name = "Coconut" },
                            new IngredientModel { Name = "Rice" },
                            new IngredientModel { Name = "Pepper" },
                            new IngredientModel { Name = "Garlic" },
                        };

                        break;
                    }
                // Uses SetupTofuMainMenu, which has four entries, and the query class
                // Tofu_Recipes. Its suggestions include Vegan and Soup alongside ingredients such
                // as Soy and Bean.
                case "com.healthapps.tofu":
                    {
                        Constants.ColorConstToolBar = "#3498db";
                        Constants.AccentColorDark = "#2980b9";
                        Constants.AppTitle = "Tofu Recipes";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupTofuMainMenu();
                        Constants.QueryClass = "Tofu_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532126263";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Vegan" },
                            new IngredientModel { Name = "Chili" },
                            new IngredientModel { Name = "Cheese" },
                            new IngredientModel { Name = "Soup" },
                            new IngredientModel { Name = "Soy" },
                            new IngredientModel { Name = "Bean" },
                        };

                        break;
                    }
                // The last case. Uses SetupWorldCuisineMainMenu and the query class World_Recipes.
                // Its suggested names include cuisine words, Mexican and Vegan, as well as
                // ingredients. Nothing follows the switch, so Setup returns after this case's
                // break.
                case "com.healthapps.worldcuisine":
                    {
                        Constants.ColorConstToolBar = "#1abc9c";
                        Constants.AccentColorDark = "#16a085";
                        Constants.AppTitle = "World Cuisine";

                        Constants.PieColor1 = Color.FromHex("#f1c40f");
                        Constants.PieColor2 = Color.FromHex("#3498db");
                        Constants.PieColor3 = Color.FromHex("#e74c3c");

                        Constants.MainMenuItems = SetupWorldCuisineMainMenu();
                        Constants.QueryClass = "World_Recipes";

                        Constants.MealPlanCategoryNotIncluded = new List<string>();
                        Constants.MealPlanCategoryMustInclude = new List<MealRequiredModel>();

                        Constants.InAppProductId = DependencyService.Get<IPackageName>().PackageName + ".allaccess";
                        Constants.AppleStoreLink = Constants.AppleStoreLinkBase + "1532144289";
                        Constants.ShowMealPlan = false;
                        Constants.IsSubscription = false;

                        Constants.SuggestedIngredients = new ObservableCollection<IngredientModel>
                        {
                            new IngredientModel { Name = "Mexican" },
                            new IngredientModel { Name = "Bean" },
                            new IngredientModel { Name = "Avocado" },
                            new IngredientModel { Name = "Chicken" },
                            new IngredientModel { Name = "Beef" },
                            new IngredientModel { Name = "Vegan" },
                        };

                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the eight entries used by the first two cases. Each QueryName is one word or two
        /// words run together without a space, such as MainDishes. Three of them, Dessert, Holiday
        /// and Thanksgiving, are the exact strings those cases exclude from the meal plan, so
        /// renaming one here breaks that match.
        /// </summary>
        static List<MainMenuModel> SetupVeganMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    // Each entry carries three strings: Image, a file name including its
                    // extension; QueryName; and Title. In this menu the Title differs from the
                    // QueryName only by spacing or plural form, as with Soup and Soups.
                    Image = "vegan_maindishes.jpg",
                    QueryName = "MainDishes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "vegan_sidedishes.jpg",
                    QueryName = "SideDishes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "vegan_breakfast.jpg",
                    QueryName = "Breakfast",
                    Title ="Breakfast"
                },
                new MainMenuModel
                {
                    Image = "vegan_dessert.jpg",
                    QueryName = "Dessert",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "vegan_soup.jpg",
                    QueryName = "Soup",
                    Title ="Soups"
                },
                new MainMenuModel
                {
                    Image = "vegan_bread.jpg",
                    QueryName = "Bread",
                    Title ="Bread"
                },
                new MainMenuModel
                {
                    Image = "vegan_holiday.jpg",
                    QueryName = "Holiday",
                    Title ="Holiday"
                },
                new MainMenuModel
                {
                    Image = "vegan_thanksgiving.jpg",
                    QueryName = "Thanksgiving",
                    Title ="Thanksgiving"
                },
            };
        }

        /// <summary>
        /// Six entries. Image extensions are not uniform here: breakfast uses .jpeg and appetizer
        /// .png while the rest use .jpg, so a file name must be copied with its exact extension.
        /// Dessert, Bread and Appetizer are the QueryNames the matching case excludes from the meal
        /// plan, and Breakfast is the one it requires.
        /// </summary>
        static List<MainMenuModel> SetupGlutenFreeMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "glutenfree_maindishes.jpg",
                    QueryName = "MainDishes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "glutenfree_sidedishes.jpg",
                    QueryName = "SideDishes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "glutenfree_breakfast.jpeg",
                    QueryName = "Breakfast",
                    Title ="Breakfast"
                },
                new MainMenuModel
                {
                    Image = "glutenfree_dessert.jpg",
                    QueryName = "Dessert",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "glutenfree_bread.jpg",
                    QueryName = "Bread",
                    Title ="Bread"
                },
                new MainMenuModel
                {
                    Image = "glutenfree_appetizer.png",
                    QueryName = "Appetizer",
                    Title ="Appetizer"
                },
            };
        }

        /// <summary>
        /// Seven entries with full-phrase QueryNames. Title and QueryName can differ in meaning,
        /// not just in form: the last entry is titled Holiday while its QueryName is Vegetarian
        /// Thanksgiving Recipes, the same string the matching case excludes from meal plans.
        /// </summary>
        static List<MainMenuModel> SetupVeggieEatsMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "vegetarian_maindishes.jpg",
                    QueryName = "Vegetarian Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "vegetarian_sidedishes.jpg",
                    QueryName = "Vegetarian Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "vegetarian_breakfast.jpg",
                    QueryName = "Vegetarian Breakfast and Brunch Recipes",
                    Title ="Breakfast"
                },
                new MainMenuModel
                {
                    Image = "vegetarian_chilli.jpg",
                    QueryName = "Vegetarian Chili Recipes",
                    Title ="Chilis"
                },
                new MainMenuModel
                {
                    Image = "vegetarian_appetizer.jpg",
                    QueryName = "Vegetarian Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "vegetarian_soup.jpg",
                    QueryName = "Vegetarian Soups and Stews Recipes",
                    Title ="Soups and Stews"
                },
                new MainMenuModel
                {
                    Image = "vegetarian_thanksgiving.jpg",
                    QueryName = "Vegetarian Thanksgiving Recipes",
                    Title ="Holiday"
                },
            };
        }

       /// <summary>
       /// Six entries, each naming a topic such as quinoa or kale rather than a course. The second
       /// entry's QueryName is the category the matching case requires, and the smoothie bowl
       /// QueryName also appears in SetupSmoothieMainMenu.
       /// </summary>
       static List<MainMenuModel> SetupCleanEatingMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "cleaneating_vegan.jpg",
                    QueryName = "Vegan Recipes",
                    Title ="Vegan"
                },
                new MainMenuModel
                {
                    Image = "cleaneating_breakfast.jpg",
                    QueryName = "Healthy Breakfast and Brunch Recipes",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "cleaneating_quinoa.jpg",
                    QueryName = "Quinoa Recipes",
                    Title ="Quinoa Recipes"
                },
                new MainMenuModel
                {
                    Image = "cleaneating_smoothies.jpg",
                    QueryName = "Smoothie Recipes",
                    Title ="Smoothies"
                },
                new MainMenuModel
                {
                    Image = "cleaneating_smoothiebowl.jpg",
                    QueryName = "Smoothie Bowl Recipes",
                    Title ="Smoothie Bowl"
                },
                new MainMenuModel
                {
                    Image = "cleaneating_kale.jpg",
                    QueryName = "Kale Recipes",
                    Title ="Kale Recipes"
                },
            };
        }

        /// <summary>
        /// Six entries whose QueryNames all begin with Diabetic. Salad is the required meal-plan
        /// category for this brand, and appetizer and dessert are the excluded ones, all matched by
        /// these exact strings.
        /// </summary>
        static List<MainMenuModel> SetupDiabeticMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "diabetic_maindishes.jpg",
                    QueryName = "Diabetic Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "diabetic_sidedishes.jpg",
                    QueryName = "Diabetic Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "diabetic_salad.jpg",
                    QueryName = "Diabetic Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "diabetic_soup.jpg",
                    QueryName = "Diabetic Soups and Stews Recipes",
                    Title ="Soups and Stews"
                },
                new MainMenuModel
                {
                    Image = "diabetic_appetizer.jpg",
                    QueryName = "Diabetic Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "diabetic_dessert.jpg",
                    QueryName = "Diabetic Dessert Recipes",
                    Title ="Desserts"
                },
            };
        }

        /// <summary>
        /// Six entries with short QueryNames. Main Dishes and Side Dishes contain spaces here,
        /// while SetupVeganMainMenu writes MainDishes and SideDishes, so the two forms are not
        /// interchangeable. The breakfast entry has the QueryName Breakfast but the Title Breakfast
        /// and Brunch.
        /// </summary>
        static List<MainMenuModel> SetupHealthyMealsMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "healthymeals_maindishes.jpg",
                    QueryName = "Main Dishes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "healthymeals_sidedishes.jpg",
                    QueryName = "Side Dishes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "healthymeals_breakfast.jpg",
                    QueryName = "Breakfast",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "healthymeals_lunch.jpg",
                    QueryName = "Lunch",
                    Title ="Lunches"
                },
                new MainMenuModel
                {
                    Image = "healthymeals_appetizer.jpg",
                    QueryName = "Appetizer",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "healthymeals_dessert.jpg",
                    QueryName = "Dessert",
                    Title ="Desserts"
                },
            };
        }

        /// <summary>
        /// Seven entries, all with QueryNames starting High-Fiber. The breakfast QueryName is the
        /// category the matching case requires, and the appetizer and dessert QueryNames are the
        /// ones it excludes.
        /// </summary>
        static List<MainMenuModel> SetupHighFiberMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "highfiber_maindishes.jpg",
                    QueryName = "High-Fiber Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "highfiber_sidedishes.jpg",
                    QueryName = "High-Fiber Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "highfiber_breakfast.jpg",
                    QueryName = "High-Fiber Breakfast and Brunch Recipes",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "highfiber_salad.jpg",
                    QueryName = "High-Fiber Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "highfiber_soup.jpg",
                    QueryName = "High-Fiber Soups and Stews Recipes",
                    Title ="Soups and Stews"
                },
                new MainMenuModel
                {
                    Image = "highfiber_appetizer.jpg",
                    QueryName = "High-Fiber Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "highfiber_dessert.jpg",
                    QueryName = "High-Fiber Dessert Recipes",
                    Title ="Desserts"
                },
            };
        }

        /// <summary>
        /// Six entries. The main-dish QueryName is Low-Calorie Main Dishes, without the word
        /// Recipes that ends the other five, so it has to be reproduced exactly as written rather
        /// than by the pattern of its neighbours.
        /// </summary>
        static List<MainMenuModel> SetupLowCalorieMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "lowcalorie_maindishes.jpg",
                    QueryName = "Low-Calorie Main Dishes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "lowcalorie_sidedishes.jpg",
                    QueryName = "Low-Calorie Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "lowcalorie_breakfast.jpg",
                    QueryName = "Low-Calorie Breakfast and Brunch Recipes",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "lowcalorie_salad.jpg",
                    QueryName = "Low-Calorie Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "lowcalorie_appetizer.jpg",
                    QueryName = "Low-Calorie Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "lowcalorie_dessert.jpg",
                    QueryName = "Low-Calorie Dessert Recipes",
                    Title ="Desserts"
                },
            };
        }

        /// <summary>
        /// Four entries and no breakfast entry; the matching case likewise sets an empty
        /// must-include list. The appetizer and dessert QueryNames are its two meal-plan
        /// exclusions.
        /// </summary>
        static List<MainMenuModel> SetupLowCholesterolMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "lowcholesterol_maindishes.jpg",
                    QueryName = "Low-Cholesterol Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "lowcholesterol_sidedishes.jpg",
                    QueryName = "Low-Cholesterol Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "lowcholesterol_appetizer.jpg",
                    QueryName = "Low-Cholesterol Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "lowcholesterol_dessert.jpg",
                    QueryName = "Low-Cholesterol Dessert Recipes",
                    Title ="Desserts"
                },
            };
        }

        /// <summary>
        /// Five entries. The breakfast QueryName is this brand's required meal-plan category, and
        /// the dessert QueryName is its one exclusion.
        /// </summary>
        static List<MainMenuModel> SetupPaleoMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "paleo_maindishes.jpg",
                    QueryName = "Paleo Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "paleo_sidedishes.jpg",
                    QueryName = "Paleo Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "paleo_breakfast.jpg",
                    QueryName = "Paleo Breakfast and Brunch Recipes",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "paleo_salad.jpg",
                    QueryName = "Paleo Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "paleo_dessert.jpg",
                    QueryName = "Paleo Dessert Recipes",
                    Title ="Desserts"
                },
            };
        }

        /// <summary>
        /// Four entries whose QueryNames, and the first Title, contain a registered-trademark sign.
        /// Any comparison against these strings has to keep that non-ASCII character exactly, and
        /// the source file must stay in an encoding that preserves it.
        /// </summary>
        static List<MainMenuModel> SetupInstantCookerMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "pressurecooker_recipe.jpg",
                    QueryName = "Instant Pot® Recipes",
                    Title ="Best Instant Pot® Recipes"
                },
                new MainMenuModel
                {
                    Image = "pressurecooker_maindishes.jpg",
                    QueryName = "Instant Pot® Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "pressurecooker_sidedishes.jpg",
                    QueryName = "Instant Pot® Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "pressurecooker_soup.jpg",
                    QueryName = "Instant Pot® Soups, Stews and Chili Recipes",
                    Title ="Soups and Stews"
                },
            };
        }

        /// <summary>
        /// Six entries. The first is a 15-minute meal entry rather than a main-dish entry.
        /// Breakfast is the required meal-plan category, and the appetizer and dessert QueryNames
        /// are the ones the matching case excludes.
        /// </summary>
        static List<MainMenuModel> SetupQuickEatsMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "quick_15minute.jpg",
                    QueryName = "15-Minute Meal Recipes",
                    Title ="15-Minute Meals"
                },
                new MainMenuModel
                {
                    Image = "quick_sidedishes.jpg",
                    QueryName = "Quick and Easy Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "quick_breakfast.jpg",
                    QueryName = "Quick and Easy Breakfast Recipes",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "quick_dinner.jpg",
                    QueryName = "Quick and Easy Dinner Recipes",
                    Title ="Dinner Meals"
                },
                new MainMenuModel
                {
                    Image = "quick_appetizer.jpg",
                    QueryName = "Quick and Easy Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "quick_dessert.jpg",
                    QueryName = "Quick and Easy Dessert Recipes",
                    Title ="Desserts"
                },
            };
        }

        /// <summary>
        /// Eighteen entries, the longest menu built here. Titles are single words naming the salad
        /// kind, while QueryNames add Salad Recipes, except the coleslaw entry, whose QueryName is
        /// Coleslaw Recipes. The tuna image is the only .png here. Fruit Salad Recipes is required
        /// in meal plans, and Dessert Salad Recipes and Coleslaw Recipes are excluded.
        /// </summary>
        static List<MainMenuModel> SetupSaladMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "salad_maindish.jpg",
                    QueryName = "Main Dish Salad Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "salad_fruit.jpg",
                    QueryName = "Fruit Salad Recipes",
                    Title ="Fruit"
                },
                new MainMenuModel
                {
                    Image = "salad_green.jpg",
                    QueryName = "Green Salad Recipes",
                    Title ="Green"
                },
                new MainMenuModel
                {
                    Image = "salad_pasta.jpg",
                    QueryName = "Pasta Salad Recipes",
                    Title ="Pasta"
                },
                new MainMenuModel
                {
                    Image = "salad_potato.jpg",
                    QueryName = "Potato Salad Recipes",
                    Title ="Potato"
                },
                new MainMenuModel
                {
                    Image = "salad_vegetable.jpg",
                    QueryName = "Vegetable Salad Recipes",
                    Title ="Vegetable"
                },
                new MainMenuModel
                {
                    Image = "salad_seafood.jpg",
                    QueryName = "Seafood Salad Recipes",
                    Title ="Seafood"
                },
                new MainMenuModel
                {
                    Image = "salad_bean.jpg",
                    QueryName = "Bean Salad Recipes",
                    Title ="Bean"
                },
                new MainMenuModel
                {
                    Image = "salad_broccoli.jpg",
                    QueryName = "Broccoli Salad Recipes",
                    Title ="Broccoli"
                },
                new MainMenuModel
                {
                    Image = "salad_coleslaw.jpg",
                    QueryName = "Coleslaw Recipes",
                    Title ="Coleslaw"
                },
                new MainMenuModel
                {
                    Image = "salad_curry.jpg",
                    QueryName = "Curry Salad Recipes",
                    Title ="Curry"
                },
                new MainMenuModel
                {
                    Image = "salad_dessert.jpg",
                    QueryName = "Dessert Salad Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "salad_egg.jpg",
                    QueryName = "Egg Salad Recipes",
                    Title ="Egg"
                },
                new MainMenuModel
                {
                    Image = "salad_grain.jpg",
                    QueryName = "Grain Salad Recipes",
                    Title ="Grain"
                },
                new MainMenuModel
                {
                    Image = "salad_greek.jpg",
                    QueryName = "Greek Salad Recipes",
                    Title ="Greek"
                },
                new MainMenuModel
                {
                    Image = "salad_taco.jpg",
                    QueryName = "Taco Salad Recipes",
                    Title ="Taco"
                },
                new MainMenuModel
                {
                    Image = "salad_tuna.png",
                    QueryName = "Tuna Salad Recipes",
                    Title ="Tuna"
                },
                new MainMenuModel
                {
                    Image = "salad_turkey.jpg",
                    QueryName = "Turkey Salad Recipes",
                    Title ="Turkey"
                },
            };
        }

        /// <summary>
        /// Seven entries. None of its QueryNames is among the three categories the matching case
        /// excludes, and that case turns the meal plan off anyway. The vegetarian entry puts
        /// Vegetarian first, while the other six start with Slow Cooker.
        /// </summary>
        static List<MainMenuModel> SetupSlowCookerMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "slowcooker_maindishes.jpg",
                    QueryName = "Slow Cooker Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "slowcooker_sidedishes.jpg",
                    QueryName = "Slow Cooker Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "slowcooker_vegetarian.jpg",
                    QueryName = "Vegetarian Slow Cooker Recipes",
                    Title ="Vegetarian"
                },
                new MainMenuModel
                {
                    Image = "slowcooker_chickendishes.jpg",
                    QueryName = "Slow Cooker Chicken Main Dishes",
                    Title ="Chicken Dishes"
                },
                new MainMenuModel
                {
                    Image = "slowcooker_beefdishes.jpg",
                    QueryName = "Slow Cooker Beef Main Dish Recipes",
                    Title ="Beef Dishes"
                },
                new MainMenuModel
                {
                    Image = "slowcooker_porkdishes.jpg",
                    QueryName = "Slow Cooker Pork Main Dish Recipes",
                    Title ="Pork Dishes"
                },
                new MainMenuModel
                {
                    Image = "slowcooker_soup.jpg",
                    QueryName = "Slow Cooker Soup and Stew Recipes",
                    Title ="Soups and Stews"
                },
            };
        }

        /// <summary>
        /// Eight entries. The last one, Smoothie Bowl Recipes, is the category the matching case
        /// requires in meal plans, and it also appears as a QueryName in SetupCleanEatingMainMenu.
        /// </summary>
        static List<MainMenuModel> SetupSmoothieMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "smoothie_green.jpg",
                    QueryName = "Green Smoothie Recipes",
                    Title ="Green Smoothies"
                },
                new MainMenuModel
                {
                    Image = "smoothie_strawberry.jpg",
                    QueryName = "Strawberry Smoothie Recipes",
                    Title ="Strawberry"
                },
                new MainMenuModel
                {
                    Image = "smoothie_veggie.jpg",
                    QueryName = "Veggie Smoothie Recipes",
                    Title ="Veggie"
                },
                new MainMenuModel
                {
                    Image = "smoothie_banana.jpg",
                    QueryName = "Banana Smoothie Recipes",
                    Title ="Banana"
                },
                new MainMenuModel
                {
                    Image = "smoothie_blueberry.jpg",
                    QueryName = "Blueberry Smoothie Recipes",
                    Title ="Blueberry"
                },
                new MainMenuModel
                {
                    Image = "smoothie_mango.jpg",
                    QueryName = "Mango Smoothie Recipes",
                    Title ="Mango"
                },
                new MainMenuModel
                {
                    Image = "smoothie_orange.jpg",
                    QueryName = "Orange Smoothie Recipes",
                    Title ="Orange"
                },
                new MainMenuModel
                {
                    Image = "smoothie_bowl.jpg",
                    QueryName = "Smoothie Bowl Recipes",
                    Title ="Smoothie Bowl"
                },
            };
        }

        /// <summary>
        /// Three entries, the shortest menu built here. Each QueryName is the Title followed by
        /// Recipes.
        /// </summary>
        static List<MainMenuModel> SetupWeightLossMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "weightloss_lowfat.jpg",
                    QueryName = "Low-Fat Recipes",
                    Title ="Low-Fat"
                },
                new MainMenuModel
                {
                    Image = "weightloss_lowcalorie.jpg",
                    QueryName = "Low-Calorie Recipes",
                    Title ="Low-Calorie"
                },
                new MainMenuModel
                {
                    Image = "weightloss_lowcarb.jpg",
                    QueryName = "Low-Carb Recipes",
                    Title ="Low-Carb"
                },
            };
        }

        /// <summary>
        /// Fifteen entries. The healthy-breakfast QueryName is the same string used in
        /// SetupCleanEatingMainMenu. Titles often reword the QueryName; for example, Breakfast Meat
        /// and Seafood Recipes is shown as Seafood and Breakfast Meat, with the words in a
        /// different order.
        /// </summary>
        static List<MainMenuModel> SetupBrunchMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "brunch_bowl.jpg",
                    QueryName = "Breakfast Bowl Recipes",
                    Title ="Brunch Bowls"
                },
                new MainMenuModel
                {
                    Image = "brunch_waffles.jpg",
                    QueryName = "Waffle Recipes",
                    Title ="Waffles"
                },
                new MainMenuModel
                {
                    Image = "brunch_eggs.jpg",
                    QueryName = "Breakfast Egg Recipes",
                    Title ="Egg Meals"
                },
                new MainMenuModel
                {
                    Image = "brunch_frenchtoast.jpg",
                    QueryName = "French Toast Recipes",
                    Title ="French Toast"
                },
                new MainMenuModel
                {
                    Image = "brunch_healthy.jpg",
                    QueryName = "Healthy Breakfast and Brunch Recipes",
                    Title ="Healthy Breakfast"
                },
                new MainMenuModel
                {
                    Image = "brunch_pancakes.jpg",
                    QueryName = "Pancake Recipes",
                    Title ="Pancakes"
                },
                new MainMenuModel
                {
                    Image = "brunch_potatoes.jpg",
                    QueryName = "Breakfast Potato Recipes",
                    Title ="Potatoes"
                },
                new MainMenuModel
                {
                    Image = "brunch_bread.jpg",
                    QueryName = "Breakfast Bread Recipes",
                    Title ="Bread"
                },
                new MainMenuModel
                {
                    Image = "brunch_casserole.jpg",
                    QueryName = "Breakfast Casserole Recipes",
                    Title ="Casserole"
                },
                new MainMenuModel
                {
                    Image = "brunch_cereal.jpg",
                    QueryName = "Breakfast Cereal Recipes",
                    Title ="Cereal"
                },
                new MainMenuModel
                {
                    Image = "brunch_crepes.jpg",
                    QueryName = "Crepes and Blintze Recipes",
                    Title ="Crepes and Blintze"
                },
                new MainMenuModel
                {
                    Image = "brunch_drinks.jpg",
                    QueryName = "Breakfast Drinks Recipes",
                    Title ="Breakfast Drinks"
                },
                new MainMenuModel
                {
                    Image = "brunch_quiche.jpg",
                    QueryName = "Breakfast Quiche Recipes",
                    Title ="Brunch Quiche"
                },
                new MainMenuModel
                {
                    Image = "brunch_seafood.jpg",
                    QueryName = "Breakfast Meat and Seafood Recipes",
                    Title ="Seafood and Breakfast Meat"
                },
                new MainMenuModel
                {
                    Image = "brunch_southern.jpg",
                    QueryName = "Southern Breakfast and Brunch Recipes",
                    Title ="Southern Breakfast"
                }
            };
        }

        /// <summary>
        /// Nine entries whose QueryNames all share one holiday prefix, which the Titles drop. One
        /// QueryName contains an ampersand, kept as literal text in the string.
        /// </summary>
        static List<MainMenuModel> SetupMuricaMealsMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "murica_appetizer.jpg",
                    QueryName = "4th of July Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "murica_bbq.jpg",
                    QueryName = "4th of July BBQ & Grilling Recipes",
                    Title ="BBQ and Grilling"
                },
                new MainMenuModel
                {
                    Image = "murica_beef.jpg",
                    QueryName = "4th of July Beef Recipes",
                    Title ="Beef Meals"
                },
                new MainMenuModel
                {
                    Image = "murica_maindish.jpg",
                    QueryName = "4th of July Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "murica_sidedish.jpg",
                    QueryName = "4th of July Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "murica_patriotic.jpg",
                    QueryName = "4th of July Patriotic Recipes",
                    Title ="Patriotic Recipes"
                },
                new MainMenuModel
                {
                    Image = "murica_dessert.jpg",
                    QueryName = "4th of July Dessert Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "murica_salad.jpg",
                    QueryName = "4th of July Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "murica_seafood.jpg",
                    QueryName = "4th of July Seafood Recipes",
                    Title ="Seafood"
                }
            };
        }

        /// <summary>
        /// Sixteen entries. Most QueryNames follow the form BBQ &amp; Grilled, then the kind, then
        /// Recipes. Four do not: the sauces entry, the quick entry, Smoked Food Recipes and the
        /// vegetarian entry. New entries therefore cannot be derived from the Title alone.
        /// </summary>
        static List<MainMenuModel> SetupBBQMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "grill_appetizer.jpg",
                    QueryName = "BBQ & Grilled Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "grill_beef.jpg",
                    QueryName = "BBQ & Grilled Beef Recipes",
                    Title ="Beef Meals"
                },
                new MainMenuModel
                {
                    Image = "grill_burger.jpg",
                    QueryName = "BBQ & Grilled Burger Recipes",
                    Title ="Burgers"
                },
                new MainMenuModel
                {
                    Image = "grill_fruit.jpg",
                    QueryName = "BBQ & Grilled Fruit Recipes",
                    Title ="Fruit"
                },
                new MainMenuModel
                {
                    Image = "grill_kabob.jpg",
                    QueryName = "BBQ & Grilled Skewers and Kabob Recipes",
                    Title ="Kabob and Skewers"
                },
                new MainMenuModel
                {
                    Image = "grill_lamb.jpg",
                    QueryName = "BBQ & Grilled Lamb Recipes",
                    Title ="Lamb"
                },
                new MainMenuModel
                {
                    Image = "grill_marinade.jpg",
                    QueryName = "BBQ Sauces, Marinades and Rubs Recipes",
                    Title ="Sauces and Rubs"
                },
                new MainMenuModel
                {
                    Image = "grill_pork.jpg",
                    QueryName = "BBQ & Grilled Pork Recipes",
                    Title ="Pork"
                },
                new MainMenuModel
                {
                    Image = "grill_quick.jpg",
                    QueryName = "Quick and Easy BBQ & Grilling Recipes",
                    Title ="Quick and Easy"
                },
                new MainMenuModel
                {
                    Image = "grill_salad.jpg",
                    QueryName = "BBQ & Grilled Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "grill_seafood.jpg",
                    QueryName = "BBQ & Grilled Seafood Recipes",
                    Title ="Seafood"
                },
                new MainMenuModel
                {
                    Image = "grill_sidedish.jpg",
                    QueryName = "BBQ & Grilled Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "grill_smoked.jpg",
                    QueryName = "Smoked Food Recipes",
                    Title ="Smoked"
                },
                new MainMenuModel
                {
                    Image = "grill_turkey.jpg",
                    QueryName = "BBQ & Grilled Turkey Recipes",
                    Title ="Turkey"
                },
                new MainMenuModel
                {
                    Image = "grill_vegetable.jpg",
                    QueryName = "BBQ & Grilled Vegetable Recipes",
                    Title ="Vegetables"
                },
                new MainMenuModel
                {
                    Image = "grill_vegetarian.jpg",
                    QueryName = "Vegetarian BBQ & Grilling Recipes",
                    Title ="Vegetarian"
                }
            };
        }

        /// <summary>
        /// Seven entries. The burrito and salad entries break the Mexican-prefix-plus-Recipes form
        /// of the other five, with the QueryNames Burrito Recipes and Mexican Salads.
        /// </summary>
        static List<MainMenuModel> SetupMexicanMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "mexican_appetizer.jpg",
                    QueryName = "Mexican Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "mexican_drink.jpg",
                    QueryName = "Mexican Drinks Recipes",
                    Title ="Drinks"
                },
                new MainMenuModel
                {
                    Image = "mexican_maindish.jpg",
                    QueryName = "Mexican Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "mexican_sidedish.jpg",
                    QueryName = "Mexican Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "mexican_burrito.jpg",
                    QueryName = "Burrito Recipes",
                    Title ="Burritos"
                },
                new MainMenuModel
                {
                    Image = "mexican_dessert.jpg",
                    QueryName = "Mexican Dessert Recipes",
                    Title ="Desserts"
                },
                new MainMenuModel
                {
                    Image = "mexican_salad.jpg",
                    QueryName = "Mexican Salads",
                    Title ="Salads"
                }
            };
        }

        /// <summary>
        /// Eleven entries. The vegan and vegetarian entries put the diet word before Thanksgiving,
        /// and Vegetarian Thanksgiving Recipes is the same QueryName used in
        /// SetupVeggieEatsMainMenu.
        /// </summary>
        static List<MainMenuModel> SetupThanksgivingMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "thanksgiving_maindish.jpg",
                    QueryName = "Thanksgiving Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_sidedish.jpg",
                    QueryName = "Thanksgiving Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_turkey.jpg",
                    QueryName = "Thanksgiving Turkey Recipes",
                    Title ="Turkey"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_appetizer.jpg",
                    QueryName = "Thanksgiving Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_drink.jpg",
                    QueryName = "Thanksgiving Drinks Recipes",
                    Title ="Drinks"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_dessert.jpg",
                    QueryName = "Thanksgiving Dessert Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_breakfast.jpg",
                    QueryName = "Thanksgiving Breakfast Recipes",
                    Title ="Breakfast"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_pie.jpg",
                    QueryName = "Thanksgiving Pie Recipes",
                    Title ="Pie"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_salad.jpg",
                    QueryName = "Thanksgiving Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_vegan.jpg",
                    QueryName = "Vegan Thanksgiving Recipes",
                    Title ="Vegan"
                },
                new MainMenuModel
                {
                    Image = "thanksgiving_vegetarian.jpg",
                    QueryName = "Vegetarian Thanksgiving Recipes",
                    Title ="Vegetarian"
                }
            };
        }

        /// <summary>
        /// Ten entries, each QueryName starting with Christmas. The Titles drop that prefix and the
        /// word Recipes.
        /// </summary>
        static List<MainMenuModel> SetupChristmasMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "christmas_appetizer.jpg",
                    QueryName = "Christmas Appetizer Recipes",
                    Title ="Appetizers"
                },
                new MainMenuModel
                {
                    Image = "christmas_dinner.jpg",
                    QueryName = "Christmas Dinner Recipes",
                    Title ="Dinner"
                },
                new MainMenuModel
                {
                    Image = "christmas_drink.jpg",
                    QueryName = "Christmas Drink Recipes",
                    Title ="Drinks"
                },
                new MainMenuModel
                {
                    Image = "christmas_dessert.jpg",
                    QueryName = "Christmas Dessert Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "christmas_cookies.jpg",
                    QueryName = "Christmas Cookie Recipes",
                    Title ="Cookies"
                },
                new MainMenuModel
                {
                    Image = "christmas_breakfast.jpg",
                    QueryName = "Christmas Breakfast and Brunch Recipes",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "christmas_bread.jpg",
                    QueryName = "Christmas Bread Recipes",
                    Title ="Bread"
                },
                new MainMenuModel
                {
                    Image = "christmas_cake.jpg",
                    QueryName = "Christmas Cake Recipes",
                    Title ="Cake"
                },
                new MainMenuModel
                {
                    Image = "christmas_candy.jpg",
                    QueryName = "Christmas Candy Recipes",
                    Title ="Candy"
                },
                new MainMenuModel
                {
                    Image = "christmas_fudge.jpg",
                    QueryName = "Christmas Fudge Recipes",
                    Title ="Fudge"
                }
            };
        }

        /// <summary>
        /// Twelve entries. The QueryNames end in one of three ways, Drinks Recipes, Cocktail
        /// Recipes or just Recipes, so each must be copied exactly rather than built from its
        /// Title.
        /// </summary>
        static List<MainMenuModel> SetupCocktailsMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "cocktail_bourbon.jpg",
                    QueryName = "Bourbon Drinks Recipes",
                    Title ="Bourbon"
                },
                new MainMenuModel
                {
                    Image = "cocktail_beer.jpg",
                    QueryName = "Beer Cocktail Recipes",
                    Title ="Beer"
                },
                new MainMenuModel
                {
                    Image = "cocktail_margarita.jpg",
                    QueryName = "Margarita Recipes",
                    Title ="Margarita"
                },
                new MainMenuModel
                {
                    Image = "cocktail_martini.jpg",
                    QueryName = "Martini Recipes",
                    Title ="Martini"
                },
                new MainMenuModel
                {
                    Image = "cocktail_mojito.jpg",
                    QueryName = "Mojito Recipes",
                    Title ="Mojito"
                },
                new MainMenuModel
                {
                    Image = "cocktail_rum.jpg",
                    QueryName = "Rum Drinks Recipes",
                    Title ="Rum"
                },
                new MainMenuModel
                {
                    Image = "cocktail_tequila.jpg",
                    QueryName = "Tequila Drinks Recipes",
                    Title ="Tequila"
                },
                new MainMenuModel
                {
                    Image = "cocktail_vodka.jpg",
                    QueryName = "Vodka Drinks Recipes",
                    Title ="Vodka"
                },
                new MainMenuModel
                {
                    Image = "cocktail_whiskey.jpg",
                    QueryName = "Whiskey Drinks Recipes",
                    Title ="Whiskey"
                },
                new MainMenuModel
                {
                    Image = "cocktail_daiquiri.jpg",
                    QueryName = "Daiquiri Recipes",
                    Title ="Daiquiri"
                },
                new MainMenuModel
                {
                    Image = "cocktail_blended.jpg",
                    QueryName = "Blended Cocktail Recipes",
                    Title ="Blended"
                },
                new MainMenuModel
                {
                    Image = "cocktail_champagne.jpg",
                    QueryName = "Champagne Drinks Recipes",
                    Title ="Champagne"
                },
            };
        }

        /// <summary>
        /// Four entries sharing one prefix in the QueryName, which the Titles leave out.
        /// </summary>
        static List<MainMenuModel> SetupGamedayMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "gameday_appetizer.jpg",
                    QueryName = "Big Game Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "gameday_drinks.jpg",
                    QueryName = "Big Game Drinks Recipes",
                    Title ="Drinks"
                },
                new MainMenuModel
                {
                    Image = "gameday_maindish.jpg",
                    QueryName = "Big Game Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "gameday_treats.jpg",
                    QueryName = "Big Game Treat Recipes",
                    Title ="Treats"
                },
            };
        }

        /// <summary>
        /// Six entries. The stir-fry entry is the only QueryName without the Chinese prefix, and
        /// two entries narrow main dishes to seafood and beef.
        /// </summary>
        static List<MainMenuModel> SetupChineseMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "chinese_maindish.jpg",
                    QueryName = "Chinese Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "chinese_stirfry.jpg",
                    QueryName = "Stir-Fry Recipes",
                    Title ="Stir-Fry"
                },
                new MainMenuModel
                {
                    Image = "chinese_soup.jpg",
                    QueryName = "Chinese Soups and Stews Recipes",
                    Title ="Soups and Stews"
                },
                new MainMenuModel
                {
                    Image = "chinese_seafood.jpg",
                    QueryName = "Chinese Seafood Main Dish Recipes",
                    Title ="Seafood"
                },
                new MainMenuModel
                {
                    Image = "chinese_appetizer.jpg",
                    QueryName = "Chinese Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "chinese_beef.jpg",
                    QueryName = "Chinese Beef Main Dish Recipes",
                    Title ="Beef Dishes"
                }
            };
        }

        /// <summary>
        /// Eight entries. Each Title pluralizes the cookie kind and drops the word Recipes from the
        /// QueryName.
        /// </summary>
        static List<MainMenuModel> SetupCookieMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "cookie_chocolate.jpg",
                    QueryName = "Chocolate Cookie Recipes",
                    Title ="Chocolate Cookies"
                },
                new MainMenuModel
                {
                    Image = "cookie_chocolatechip.jpg",
                    QueryName = "Chocolate Chip Cookie Recipes",
                    Title ="Chocolate Chip Cookies"
                },
                new MainMenuModel
                {
                    Image = "cookie_butter.jpg",
                    QueryName = "Butter Cookie Recipes",
                    Title ="Butter Cookies"
                },
                new MainMenuModel
                {
                    Image = "cookie_oatmeal.jpg",
                    QueryName = "Oatmeal Cookie Recipes",
                    Title ="Oatmeal Cookies"
                },
                new MainMenuModel
                {
                    Image = "cookie_peanutbutter.jpg",
                    QueryName = "Peanut Butter Cookie Recipes",
                    Title ="Peanut Butter Cookies"
                },
                new MainMenuModel
                {
                    Image = "cookie_sugar.jpg",
                    QueryName = "Sugar Cookie Recipes",
                    Title ="Sugar Cookies"
                },
                new MainMenuModel
                {
                    Image = "cookie_nut.jpg",
                    QueryName = "Nut Cookie Recipes",
                    Title ="Nut Cookies"
                },
                new MainMenuModel
                {
                    Image = "cookie_fruit.jpg",
                    QueryName = "Fruit Cookie Recipes",
                    Title ="Fruit Cookies"
                },
            };
        }

        /// <summary>
        /// Six entries, each QueryName Gourmet followed by a course and Recipes, with Titles naming
        /// just the course.
        /// </summary>
        static List<MainMenuModel> SetupGourmetMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "gourmet_appetizer.jpg",
                    QueryName = "Gourmet Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "gourmet_maindish.jpg",
                    QueryName = "Gourmet Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "gourmet_sidedish.jpg",
                    QueryName = "Gourmet Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "gourmet_bread.jpg",
                    QueryName = "Gourmet Bread Recipes",
                    Title ="Bread"
                },
                new MainMenuModel
                {
                    Image = "gourmet_dessert.jpg",
                    QueryName = "Gourmet Dessert Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "gourmet_salad.jpg",
                    QueryName = "Gourmet Salad Recipes",
                    Title ="Salads"
                },
            };
        }

        /// <summary>
        /// Six entries, each QueryName Indian followed by a course and Recipes, with Titles naming
        /// just the course.
        /// </summary>
        static List<MainMenuModel> SetupIndianMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "indian_maindish.jpg",
                    QueryName = "Indian Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "indian_sidedish.jpg",
                    QueryName = "Indian Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "indian_appetizer.jpg",
                    QueryName = "Indian Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "indian_dessert.jpg",
                    QueryName = "Indian Dessert Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "indian_bread.jpg",
                    QueryName = "Indian Bread Recipes",
                    Title ="Bread"
                },
                new MainMenuModel
                {
                    Image = "indian_drink.jpg",
                    QueryName = "Indian Drinks Recipes",
                    Title ="Drinks"
                },
            };
        }

        /// <summary>
        /// Nine entries. The pizza, spaghetti and lasagna QueryNames lack the Italian prefix the
        /// other six carry, and Pizza Recipes matches no QueryName in SetupPizzaMainMenu.
        /// </summary>
        static List<MainMenuModel> SetupItalianMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "italian_appetizer.jpg",
                    QueryName = "Italian Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "italian_pizza.jpg",
                    QueryName = "Pizza Recipes",
                    Title ="Pizza"
                },
                new MainMenuModel
                {
                    Image = "italian_spaghetti.jpg",
                    QueryName = "Spaghetti Recipes",
                    Title ="Spaghetti"
                },
                new MainMenuModel
                {
                    Image = "italian_lasagna.jpg",
                    QueryName = "Lasagna Recipes",
                    Title ="Lasagna"
                },
                new MainMenuModel
                {
                    Image = "italian_maindish.jpg",
                    QueryName = "Italian Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "italian_sidedish.jpg",
                    QueryName = "Italian Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "italian_salad.jpg",
                    QueryName = "Italian Salad Recipes",
                    Title ="Salad"
                },
                new MainMenuModel
                {
                    Image = "italian_dessert.jpg",
                    QueryName = "Italian Dessert Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "italian_soup.jpg",
                    QueryName = "Italian Soups and Stews Recipes",
                    Title ="Soups and Stews"
                },
            };
        }

        /// <summary>
        /// Six entries. Pasta Salad Recipes is the same QueryName used in SetupSaladMainMenu, and
        /// the noodle and homemade entries do not start with Pasta.
        /// </summary>
        static List<MainMenuModel> SetupPastaMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "pasta_maindish.jpg",
                    QueryName = "Pasta Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "pasta_appetizer.jpg",
                    QueryName = "Pasta Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "pasta_noodles.jpg",
                    QueryName = "Noodle Recipes",
                    Title ="Noodles"
                },
                new MainMenuModel
                {
                    Image = "pasta_salad.jpg",
                    QueryName = "Pasta Salad Recipes",
                    Title ="Salads"
                },
                new MainMenuModel
                {
                    Image = "pasta_homemade.jpg",
                    QueryName = "Homemade Pasta Recipes",
                    Title ="Homemade Pasta"
                },
                new MainMenuModel
                {
                    Image = "pasta_sauce.jpg",
                    QueryName = "Pasta Sauce Recipes",
                    Title ="Sauces"
                },
            };
        }

        /// <summary>
        /// Eight entries. Three Titles, Calzones, Pizza Dough and Crust and Sauces, do not follow
        /// the pattern of a kind followed by Pizza that the other five use.
        /// </summary>
        static List<MainMenuModel> SetupPizzaMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "pizza_pepperoni.jpg",
                    QueryName = "Pepperoni Pizza Recipes",
                    Title ="Pepperoni Pizza"
                },
                new MainMenuModel
                {
                    Image = "pizza_veggie.jpg",
                    QueryName = "Veggie Pizza Recipes",
                    Title ="Veggie Pizza"
                },
                new MainMenuModel
                {
                    Image = "pizza_beef.jpg",
                    QueryName = "Beef Pizza Recipes",
                    Title ="Beef Pizza"
                },
                new MainMenuModel
                {
                    Image = "pizza_breakfast.jpg",
                    QueryName = "Breakfast Pizza Recipes",
                    Title ="Breakfast Pizza"
                },
                new MainMenuModel
                {
                    Image = "pizza_calzones.jpg",
                    QueryName = "Calzone Recipes",
                    Title ="Calzones"
                },
                new MainMenuModel
                {
                    Image = "pizza_chicken.jpg",
                    QueryName = "Chicken Pizza Recipes",
                    Title ="Chicken Pizza"
                },
                new MainMenuModel
                {
                    Image = "pizza_dough.jpg",
                    QueryName = "Pizza Dough and Crust Recipes",
                    Title ="Pizza Dough and Crust"
                },
                new MainMenuModel
                {
                    Image = "pizza_sauce.jpg",
                    QueryName = "Pizza Sauce Recipes",
                    Title ="Sauces"
                },
            };
        }

        /// <summary>
        /// Seven entries, each QueryName a filling followed by Sandwich Recipes, and each Title
        /// just the filling.
        /// </summary>
        static List<MainMenuModel> SetupSandwichMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "sandwich_turkey.jpg",
                    QueryName = "Turkey Sandwich Recipes",
                    Title ="Turkey"
                },
                new MainMenuModel
                {
                    Image = "sandwich_beef.jpg",
                    QueryName = "Beef Sandwich Recipes",
                    Title ="Beef"
                },
                new MainMenuModel
                {
                    Image = "sandwich_tuna.jpg",
                    QueryName = "Tuna Sandwich Recipes",
                    Title ="Tuna"
                },
                new MainMenuModel
                {
                    Image = "sandwich_bacon.jpg",
                    QueryName = "Bacon Sandwich Recipes",
                    Title ="Bacon"
                },
                new MainMenuModel
                {
                    Image = "sandwich_pork.jpg",
                    QueryName = "Pork Sandwich Recipes",
                    Title ="Pork"
                },
                new MainMenuModel
                {
                    Image = "sandwich_grilledcheese.jpg",
                    QueryName = "Grilled Cheese Sandwich Recipes",
                    Title ="Grilled Cheese"
                },
                new MainMenuModel
                {
                    Image = "sandwich_ham.jpg",
                    QueryName = "Ham Sandwich Recipes",
                    Title ="Ham"
                },
            };
        }

        /// <summary>
        /// Five entries. Only the first QueryName mentions soups; the rest name stew, chili, broth
        /// and stock, and chowder directly.
        /// </summary>
        static List<MainMenuModel> SetupSoupMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "soup_maindish.jpg",
                    QueryName = "Main Dish Soups and Stews Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "soup_stew.jpg",
                    QueryName = "Stew Recipes",
                    Title ="Stews"
                },
                new MainMenuModel
                {
                    Image = "soup_chilli.jpg",
                    QueryName = "Chili Recipes",
                    Title ="Chili"
                },
                new MainMenuModel
                {
                    Image = "soup_broth.jpg",
                    QueryName = "Broth and Stock Recipes",
                    Title ="Broth and Stock"
                },
                new MainMenuModel
                {
                    Image = "soup_chowder.jpg",
                    QueryName = "Chowder Recipes",
                    Title ="Chowder"
                },
            };
        }

        /// <summary>
        /// Eight entries, each QueryName Southern followed by a course and Recipes, with Titles
        /// naming just the course.
        /// </summary>
        static List<MainMenuModel> SetupSouthernMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "southern_appetizer.jpg",
                    QueryName = "Southern Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "southern_maindish.jpg",
                    QueryName = "Southern Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "southern_sidedish.jpg",
                    QueryName = "Southern Side Dish Recipes",
                    Title ="Side Dishes"
                },
                new MainMenuModel
                {
                    Image = "southern_breakfast.jpg",
                    QueryName = "Southern Breakfast and Brunch Recipes",
                    Title ="Breakfast and Brunch"
                },
                new MainMenuModel
                {
                    Image = "southern_drink.jpg",
                    QueryName = "Southern Drinks Recipes",
                    Title ="Drinks"
                },
                new MainMenuModel
                {
                    Image = "southern_bread.jpg",
                    QueryName = "Southern Bread Recipes",
                    Title ="Bread"
                },
                new MainMenuModel
                {
                    Image = "southern_dessert.jpg",
                    QueryName = "Southern Dessert Recipes",
                    Title ="Dessert"
                },
                new MainMenuModel
                {
                    Image = "southern_soup.jpg",
                    QueryName = "Southern Soups and Stews Recipes",
                    Title ="Soups and Stews"
                },
            };
        }

        /// <summary>
        /// Five entries. Pad Thai Recipes is the one QueryName without the Thai prefix the other
        /// four share.
        /// </summary>
        static List<MainMenuModel> SetupThaiMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "thai_maindish.jpg",
                    QueryName = "Thai Main Dish Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "thai_padthai.jpg",
                    QueryName = "Pad Thai Recipes",
                    Title ="Pad Thai"
                },
                new MainMenuModel
                {
                    Image = "thai_soup.jpg",
                    QueryName = "Thai Soups and Stews Recipes",
                    Title ="Soups and Stews"
                },
                new MainMenuModel
                {
                    Image = "thai_appetizer.jpg",
                    QueryName = "Thai Appetizer Recipes",
                    Title ="Appetizer"
                },
                new MainMenuModel
                {
                    Image = "thai_dessert.jpg",
                    QueryName = "Thai Dessert Recipes",
                    Title ="Dessert"
                },
            };
        }

        /// <summary>
        /// Four entries. The first is titled Main Dishes while its QueryName is Tofu Recipes, and
        /// TVP stays as written in both of its strings.
        /// </summary>
        static List<MainMenuModel> SetupTofuMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "tofu_maindish.jpg",
                    QueryName = "Tofu Recipes",
                    Title ="Main Dishes"
                },
                new MainMenuModel
                {
                    Image = "tofu_seitan.jpg",
                    QueryName = "Seitan Recipes",
                    Title ="Seitan"
                },
                new MainMenuModel
                {
                    Image = "tofu_tempeh.jpg",
                    QueryName = "Tempeh Recipes",
                    Title ="Tempeh"
                },
                new MainMenuModel
                {
                    Image = "tofu_tvp.jpg",
                    QueryName = "TVP Recipes",
                    Title ="TVP"
                },
            };
        }

        /// <summary>
        /// Fourteen entries, one per region or cuisine. Four QueryNames, Chinese, Indian, Italian
        /// and Mexican Recipes, share their topics with other brands' menus but are different
        /// strings from those brands' QueryClass values, which use an underscore.
        /// </summary>
        static List<MainMenuModel> SetupWorldCuisineMainMenu()
        {
            return new List<MainMenuModel>
            {
                new MainMenuModel
                {
                    Image = "world_african.jpg",
                    QueryName = "African Recipes",
                    Title ="African"
                },
                new MainMenuModel
                {
                    Image = "world_australian.jpg",
                    QueryName = "Australian and New Zealander Recipes",
                    Title ="Australian"
                },
                new MainMenuModel
                {
                    Image = "world_canadian.jpg",
                    QueryName = "Canadian Recipes",
                    Title ="Canadian"
                },
                new MainMenuModel
                {
                    Image = "world_chinese.jpg",
                    QueryName = "Chinese Recipes",
                    Title ="Chinese"
                },
                new MainMenuModel
                {
                    Image = "world_european.jpg",
                    QueryName = "European Recipes",
                    Title ="European"
                },
                new MainMenuModel
                {
                    Image = "world_french.jpg",
                    QueryName = "French Recipes",
                    Title ="French"
                },
                new MainMenuModel
                {
                    Image = "world_indian.jpg",
                    QueryName = "Indian Recipes",
                    Title ="Indian"
                },
                new MainMenuModel
                {
                    Image = "world_italian.jpg",
                    QueryName = "Italian Recipes",
                    Title ="Italian"
                },
                new MainMenuModel
                {
                    Image = "world_japanese.jpg",
                    QueryName = "Japanese Recipes",
                    Title ="Japanese"
                },
                new MainMenuModel
                {
                    Image = "world_korean.jpg",
                    QueryName = "Korean Recipes",
                    Title ="Korean"
                },
                new MainMenuModel
                {
                    Image = "world_latin.jpg",
                    QueryName = "Latin American Recipes",
                    Title ="Latin"
                },
                new MainMenuModel
                {
                    Image = "world_mediterranean.jpg",
                    QueryName = "Mediterranean Recipes",
                    Title ="Mediterranean"
                },
                new MainMenuModel
                {
                    Image = "world_mexican.jpg",
                    QueryName = "Mexican Recipes",
                    Title ="Mexican"
                },
                new MainMenuModel
                {
                    Image = "world_middleeastern.jpg",
                    QueryName = "Turkish Recipes",
                    Title ="Turkish"
                }
            };
        }

    }
}
