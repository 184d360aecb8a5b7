/*
 * Sets up each brand in turn, checks the menu and meal-plan categories that brand's setup writes
 * into the shared Constants, and then restores the test app's brand. The brand is chosen only
 * through the registered package name, which AppSetup reads. Later tests rely on that restored
 * state.
 */
using System.Linq;
using RecipeApp.Helpers;
using RecipeApp.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace RecipeApp.Tests.Rules
{
    /// <summary>
    /// The brand setup (AppSetup): the categories each brand's menu and meal plan ask the catalogue for.
    /// </summary>
    public class BrandSetupRulesTests
    {
        /// <summary>
        /// Package-name suffixes, each appended to "com.healthapps." in SetUp.
        /// </summary>
        static readonly string[] Brands =
        {
            "recipeapp", "veganeats", "glutenfree", "veggieeats", "cleaneating", "diabeticdiet", "healthymeals", "highfiber",
            "lowcalorie", "lowcholesterol", "paleo", "instantcooker", "quickeats", "salad", "slowcooker", "smoothie", "weightloss",
            "brunch", "muricameals", "grilling", "mexican", "thanksgiving", "christmas", "cocktails", "gameday", "chinese", "cookie",
            "gourmet", "indian", "italian", "pasta", "pizza", "sandwich", "soup", "southern", "thai", "tofu", "worldcuisine"
        };

        class Package : IPackageName
        {
            public string PackageName { get; set; }
        }

        static void SetUp(string brand)
        {
            // Needed when this class runs before any test that starts the app.
            Forms.Init();
            // Registered before AppSetup.Setup, since the setup depends on which package is
            // registered.
            DependencyService.RegisterSingleton<IPackageName>(new Package { PackageName = "com.healthapps." + brand });
            // A brand with no required categories keeps what the last brand set.
            Constants.MealPlanCategoryMustInclude = new System.Collections.Generic.List<Models.MealRequiredModel>();
            AppSetup.Setup();
        }

        [Fact]
        public void A_meal_plans_required_categories_are_on_the_brands_menu_and_its_Salads_item_asks_for_salads()
        {
            try
            {
                foreach (var brand in Brands)
                {
                    SetUp(brand);
                    var categories = Constants.MainMenuItems.Select(m => m.QueryName).ToList();
                    // Assert.All on an empty list passes, so a brand with no required categories
                    // or no "Salads" item passes its check.
                    Assert.All(Constants.MealPlanCategoryMustInclude, required => Assert.Contains(required.Category, categories));
                    Assert.All(Constants.MainMenuItems.Where(m => m.Title == "Salads"), item => Assert.Contains("Salad", item.QueryName));
                }
            }
            finally
            {
                // Runs even after a failed assertion, because Constants is process-wide;
                // "com.healthapps.veganeats" becomes "veganeats".
                SetUp(TestApp.Brand.Substring("com.healthapps.".Length));
            }
        }
    }
}
