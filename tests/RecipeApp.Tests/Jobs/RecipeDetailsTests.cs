/*
 * Opens the curry's details from Home and checks what the page shows and what its buttons do: the
 * nutrition summary, the photo preview, sharing, favourites, full nutrition, directions and the
 * grocery controls. OpenCurry is the shared path to the page, and it waits for the ingredient
 * icons because they appear only after the grocery list has been read. Printed captures console
 * output during an action, which is how share and ad output are observed. Badge reads the text on
 * the Groceries tab, so the tests can compare it with the grocery database.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Badge.Abstractions;
using RecipeApp.Models;
using RecipeApp.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RecipeApp.Tests.Jobs
{
    /// <summary>
    /// The recipe details screen as the user reaches it: Home, "Main Dishes", "Chickpea and Spinach Curry"
    /// (sample catalogue: 35 mins, 4 servings, 393 calories, 157mg sodium, 13g fat, 52g carbs, 9.4g fiber).
    /// </summary>
    public class RecipeDetailsTests
    {
        /// <summary>
        /// The recipe name, used both to find its card and to check the pages it opens.
        /// </summary>
        const string Curry = "Chickpea and Spinach Curry";

        static void OpenCurry()
        {
            PhoneScreen.Tap(PhoneScreen.Find("Main Dishes"));
            PhoneScreen.WaitIdle();
            // The card's text starts with the name and continues with its nutrients, so it is
            // matched by prefix.
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.CanTap && i.Text.StartsWith(Curry)));
            // The ingredient rows come once the grocery list has been read, which WaitIdle does not wait for.
            TestApp.Until(() => PhoneScreen.Items.Any(i => i.Text == "addicon.png" || i.Text == "subtracticon.png"));
            Assert.IsType<MealDetailPage>(PhoneScreen.CurrentPage);
        }

        /// <summary>
        /// Tab items are left out, so the result is the page's own content in screen order, which
        /// the tests then slice with SkipWhile.
        /// </summary>
        static string[] Lines() => PhoneScreen.Items.Where(i => i.Kind != "tab").Select(i => i.Text).ToArray();

        /// <summary>
        /// Reads the badge on the UI thread through Invoke, from the root page of the navigation
        /// page behind the tab whose text ends with Groceries.
        /// </summary>
        static string Badge() => PhoneScreen.Invoke(() =>
            TabBadge.GetBadgeText(((NavigationPage)PhoneScreen.Items.First(i => i.Kind == "tab" && i.Text.EndsWith("Groceries")).Target).RootPage));

        /// <summary>
        /// Counts the grocery rows straight from storage, separate from the badge.
        /// </summary>
        static async Task<int> Groceries() => (await App.GroceryListDatabase.GetIngredientsAsync()).Count;

        /// <summary>What the stand-ins print (the share sheet, an interstitial) while the action and the UI work after it run.</summary>
        static string Printed(Action action, Func<string, bool> until = null)
        {
            var old = Console.Out;
            var printed = new StringWriter();
            // The console is swapped for a synchronized writer because output may arrive from
            // other threads while the UI runs.
            Console.SetOut(TextWriter.Synchronized(printed));
            try
            {
                action();
                // Given until, the UI runs for up to five seconds until the output satisfies it;
                // RunUntil's result is ignored here, so a timeout surfaces through the caller's
                // own assertions.
                if (until != null)
                    PhoneScreen.RunUntil(() => until(printed.ToString()), TimeSpan.FromSeconds(5));
                PhoneScreen.WaitIdle();
            }
            finally
            {
                // The old writer is put back in the finally block, so later tests print normally
                // even if the action throws.
                Console.SetOut(old);
            }
            return printed.ToString();
        }

        [Fact]
        public void Details_show_time_servings_calories_and_the_four_daily_value_rings()
        {
            TestApp.Install();
            OpenCurry();

            var lines = Lines();
            Assert.Contains(Curry, lines);
            // The three lines after "35 mins" must be time, servings and calories, in this order.
            Assert.Equal(new[] { "35 mins", "4 servings", "393 calories" }, lines.SkipWhile(l => l != "35 mins").Take(3));
            // The twelve lines after Nutrition Facts are four rings, each given as name, percent
            // and DV.
            Assert.Equal(new[] { "Sodium", "7%", "DV", "Fat", "20%", "DV", "Carbs", "17%", "DV", "Fiber", "38%", "DV" },
                lines.SkipWhile(l => l != "Nutrition Facts").Skip(1).Take(12));
        }

        [Fact]
        public void Tapping_the_photo_opens_the_preview_and_its_close_icon_closes_it()
        {
            TestApp.Install();
            OpenCurry();

            // The photo is found by its BoxView item, and tapping it opens a preview bound to the
            // same recipe.
            PhoneScreen.Tap(PhoneScreen.Find("BoxView"));
            PhoneScreen.WaitIdle();
            var preview = Assert.IsType<ImagePreviewPopupPage>(PhoneScreen.CurrentPage);
            Assert.Equal(Curry, ((RecipeModel)preview.BindingContext).Name);

            // The close icon goes back from the preview to the details.
            PhoneScreen.Tap(PhoneScreen.Find("closeicon2.png"));
            PhoneScreen.WaitIdle();
            Assert.IsType<MealDetailPage>(PhoneScreen.CurrentPage);
        }

        [Fact]
        public void Share_sends_the_ingredients_and_the_store_link()
        {
            TestApp.Install();
            OpenCurry();

            // The share output is read from the console, where it appears as a line starting with
            // [share].
            var shared = Printed(() => PhoneScreen.Tap(PhoneScreen.Find("shareicon2.png")));

            // The title is followed by \n, while the ingredients are separated by \r\n with a
            // blank line between them, so the expected text must keep both line endings exactly.
            Assert.Contains("[share] " + Curry + "\n" + Curry + " Ingredients\r\n\r\n1 tablespoon olive oil\r\n\r\n1 onion, diced\r\n", shared);
            // The store link ends with TestApp.Brand as the app id.
            Assert.Contains("\r\nCheck it out on Vegan Eats\nhttps://play.google.com/store/apps/details?id=" + TestApp.Brand, shared);
        }

        [Fact]
        public async Task Favourite_is_stored_and_shown_again_when_the_recipe_is_reopened()
        {
            TestApp.Install();
            OpenCurry();

            // Saving fills the icon and stores the recipe as the only entry in My Recipes.
            PhoneScreen.Tap(PhoneScreen.Find("saveicon.png"));
            PhoneScreen.WaitIdle();
            Assert.NotNull(PhoneScreen.Find("saveicon_filled.png"));
            Assert.Equal(new[] { Curry }, (await App.MyRecipesDatabase.GetRecipesAsync()).Select(r => r.Name));

            // After Restart the filled icon must come back from storage, and tapping it removes
            // the entry.
            TestApp.Restart();
            OpenCurry();
            PhoneScreen.Tap(PhoneScreen.Find("saveicon_filled.png"));
            PhoneScreen.WaitIdle();
            Assert.Null(PhoneScreen.Find("saveicon_filled.png"));
            Assert.Empty(await App.MyRecipesDatabase.GetRecipesAsync());

            // Reopening the recipe from the list must show the empty icon, so the page takes its
            // state from what is stored.
            PhoneScreen.Back();
            PhoneScreen.WaitIdle();
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.CanTap && i.Text.StartsWith(Curry)));
            PhoneScreen.WaitIdle();
            Assert.NotNull(PhoneScreen.Find("saveicon.png"));
            Assert.Null(PhoneScreen.Find("saveicon_filled.png"));
        }

        [Fact]
        public void View_Full_Nutrition_lists_the_nutrients_with_their_daily_value_percentages()
        {
            TestApp.Install();
            OpenCurry();

            PhoneScreen.Tap(PhoneScreen.Find("View Full Nutrition"));
            PhoneScreen.WaitIdle();

            Assert.IsType<NutritionDetailPage>(PhoneScreen.CurrentPage);
            var lines = Lines();
            Assert.Contains("Servings - 4", lines);
            Assert.Contains("Sodium 157mg", lines);
            // The eighteen lines after Folate are the calories, then seventeen percentages.
            Assert.Contains("Folate 63mcg", lines);
            // Calories, then the %DV column from Fat to Folate (sugars have none).
            Assert.Equal(new[] { "393", "20%", "13%", "0%", "7%", "10%", "17%", "38%", "34%", "10%", "13%", "7%", "11%", "6%", "8%", "12%", "12%", "16%" },
                lines.SkipWhile(l => l != "Folate 63mcg").Skip(1).Take(18));
        }

        [Fact]
        public void Get_Directions_numbers_the_steps_and_shows_an_interstitial_to_a_non_purchaser()
        {
            TestApp.Install();
            OpenCurry();

            // The output is watched until the interstitial line appears, since the ad comes
            // alongside the navigation.
            var printed = Printed(() => PhoneScreen.Tap(PhoneScreen.Find("Get Directions")), p => p.Contains("[ad] interstitial"));

            Assert.IsType<DirectionsPage>(PhoneScreen.CurrentPage);
            var steps = PhoneScreen.Items.Where(i => i.Kind == "row").Select(i => i.Text).ToList();
            // There are four rows, each numbered "n." followed by two spaces before the step text.
            Assert.Equal(4, steps.Count);
            Assert.StartsWith("1.  Heat the oil", steps[0]);
            Assert.StartsWith("4.  Stir in the spinach", steps[3]);
            Assert.Contains("[ad] interstitial", printed);
        }

        [Fact]
        public async Task Ingredient_plus_and_minus_add_and_remove_it_in_the_grocery_list_and_the_badge_follows()
        {
            TestApp.Install();
            OpenCurry();
            // A new install starts with an empty grocery list, so the badge reads 0.
            Assert.Equal("0", Badge());

            PhoneScreen.Tap(PhoneScreen.Find("addicon.png"));
            PhoneScreen.WaitIdle();
            // The line two after Ingredients must now be a minus icon, because the first
            // ingredient has been added.
            Assert.Equal("subtracticon.png", Lines().SkipWhile(l => l != "Ingredients").ElementAt(2));
            Assert.Equal("1", Badge());
            // Only the first ingredient, the olive oil, is stored.
            Assert.Equal("1 tablespoon olive oil", (await App.GroceryListDatabase.GetIngredientsAsync()).Single().Ingredient);

            // Still there when the recipe is opened again.
            PhoneScreen.Back();
            PhoneScreen.WaitIdle();
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.CanTap && i.Text.StartsWith(Curry)));
            PhoneScreen.WaitIdle();
            // The minus is still there after reopening, and tapping it removes the row and sets
            // the badge back to 0.
            PhoneScreen.Tap(PhoneScreen.Find("subtracticon.png"));
            PhoneScreen.WaitIdle();
            Assert.Null(PhoneScreen.Find("subtracticon.png"));
            Assert.Equal("0", Badge());
            Assert.Equal(0, await Groceries());
        }

        [Fact]
        public async Task Add_all_and_remove_all_change_every_ingredient_and_the_badge_follows()
        {
            TestApp.Install();
            OpenCurry();
            // The rows and the header change as the database work ends, which WaitIdle does not wait for.
            TestApp.Until(() => PhoneScreen.Items.Any(i => i.Text == "addicon.png") && PhoneScreen.Find("ADD ALL TO GROCERY LIST") != null);
            // rows counts the ingredient rows, all showing a plus because the list starts empty.
            int rows = PhoneScreen.Items.Count(i => i.Text == "addicon.png");

            PhoneScreen.Tap(PhoneScreen.Find("ADD ALL TO GROCERY LIST"));
            // Each Until waits for the icons, the header text and the badge together, since they
            // update at different times.
            TestApp.Until(() => PhoneScreen.Items.Count(i => i.Text == "subtracticon.png") == rows && PhoneScreen.Find("REMOVE ALL FROM GROCERY LIST") != null && Badge() == rows.ToString());
            Assert.Equal(rows, await Groceries());

            // Opened again, the header still offers REMOVE ALL.
            PhoneScreen.Back();
            PhoneScreen.WaitIdle();
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.CanTap && i.Text.StartsWith(Curry)));
            TestApp.Until(() => PhoneScreen.Items.Count(i => i.Text == "subtracticon.png") == rows && PhoneScreen.Find("REMOVE ALL FROM GROCERY LIST") != null);

            // One removed: the header offers ADD ALL again, which adds only that one.
            PhoneScreen.Tap(PhoneScreen.Items.Last(i => i.Text == "subtracticon.png"));
            TestApp.Until(() => PhoneScreen.Find("ADD ALL TO GROCERY LIST") != null && Badge() == (rows - 1).ToString());
            // ADD ALL then adds only the missing row, so the count returns to rows and does not
            // become rows plus rows - 1.
            PhoneScreen.Tap(PhoneScreen.Find("ADD ALL TO GROCERY LIST"));
            TestApp.Until(() => PhoneScreen.Find("REMOVE ALL FROM GROCERY LIST") != null && Badge() == rows.ToString());
            Assert.Equal(rows, await Groceries());

            // REMOVE ALL empties the list, bringing back every plus and a badge of 0.
            PhoneScreen.Tap(PhoneScreen.Find("REMOVE ALL FROM GROCERY LIST"));
            TestApp.Until(() => PhoneScreen.Items.Count(i => i.Text == "addicon.png") == rows && PhoneScreen.Find("ADD ALL TO GROCERY LIST") != null && Badge() == "0");
            Assert.Equal(0, await Groceries());
        }
    }
}
