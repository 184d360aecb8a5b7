/*
 * Drives the Groceries tab as a user would. Each test makes a fresh install, seeds the grocery
 * database directly and opens tab 2, then reads the screen as text items and taps them through
 * PhoneScreen. A row reads as its check state, then the recipe name or item count, then the
 * ingredient; a grouped row sums the quantities of one ingredient. Most tests check the screen,
 * the tab badge and the stored ingredients together, and use TestApp.Until where the database work
 * finishes after the tap.
 */
using System;
using System.Linq;
using Plugin.Badge.Abstractions;
using RecipeApp.Models;
using RecipeApp.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RecipeApp.Tests.Jobs
{
    /// <summary>
    /// The Groceries tab after a fresh install's start: its gate shows a non-purchaser only an interstitial, no popup.
    /// </summary>
    public class GroceriesTests
    {
        /// <summary>
        /// Waits on the save so the row is stored before the next step, or before the tab reads the
        /// database.
        /// </summary>
        static void Save(string ingredient, string recipeId, string recipeName) =>
            App.GroceryListDatabase.SaveIngredientAsync(new Ingredients { Ingredient = ingredient, AssociatedRecipeId = recipeId, AssociatedRecipeName = recipeName }).Wait();

        /// <summary>A fresh install with flour from two recipes and onions from one.</summary>
        static void InstallWithFlourAndOnions()
        {
            // Seeding comes after TestApp.Install, so the rows go into the fresh install's
            // database.
            TestApp.Install();
            Save("1/2 cup flour", "bread", "Bread");
            Save("1 1/2 cup flour", "cake", "Cake");
            Save("2 onions", "cake", "Cake");
        }

        /// <summary>Switches to the Groceries tab and waits until its list is built.</summary>
        static GroceryListPage OpenGroceries()
        {
            PhoneScreen.SwitchTab(2);
            // The tab page's current page is a NavigationPage, and its root is the grocery page
            // whose flag is awaited.
            var page = (GroceryListPage)((NavigationPage)PhoneScreen.ShownPages.OfType<Xamarin.Forms.TabbedPage>().Single().CurrentPage).RootPage;
            // Fails the test if the list is not built within ten seconds; WaitIdle then lets
            // pending UI work finish before the screen is read.
            Assert.True(PhoneScreen.RunUntil(() => page.GroceryListPageViewed, TimeSpan.FromSeconds(10)));
            PhoneScreen.WaitIdle();
            return page;
        }

        /// <summary>
        /// Only items of kind row count, so check boxes, icons and tabs are left out.
        /// </summary>
        static string[] Rows => PhoneScreen.Items.Where(i => i.Kind == "row").Select(i => i.Text).ToArray();

        static string Badge(GroceryListPage page) => PhoneScreen.Invoke(() => TabBadge.GetBadgeText(page));

        /// <summary>The lines of a row: its check box, the expander of a group, its "-" when checked.</summary>
        static ScreenItem[] Under(string row)
        {
            var items = PhoneScreen.Items.ToList();
            // Contains matches the first row holding the text, so '2 cup flour' finds the group
            // row before the '1 1/2 cup flour' item, which also contains it. If no row matches,
            // FindIndex gives -1 and Skip(0) starts at the first item.
            int at = items.FindIndex(i => i.Kind == "row" && i.Text.Contains(row));
            // Stops at the next row or tab; for example, [row A, check, expander, row B] gives
            // [check, expander] for A.
            return items.Skip(at + 1).TakeWhile(i => i.Kind != "row" && i.Kind != "tab").ToArray();
        }

        static ScreenItem Check(string row) => Under(row).First(i => i.Kind == "check");

        /// <summary>
        /// The expander is the first line under the row whose view is a native TextView.
        /// </summary>
        static ScreenItem Expander(string row) => Under(row).First(i => i.Target is Android.Widget.TextView);

        /// <summary>
        /// Gives null when the row shows no minus icon, which the tests use to see the icon go.
        /// </summary>
        static ScreenItem Minus(string row) => Under(row).FirstOrDefault(i => i.Text == "subtracticon.png");

        static void Tap(ScreenItem item)
        {
            PhoneScreen.Tap(item);
            PhoneScreen.WaitIdle();
        }

        /// <summary>Waits for what the app does after its database work.</summary>
        static bool[] Stored(string name) =>
            App.GroceryListDatabase.GetIngredientsAsync().Result.Where(i => i.Ingredient.EndsWith(name)).Select(i => i.IngredientChecked).ToArray();

        [Fact]
        public void The_list_groups_the_same_ingredient_with_summed_quantities_and_the_badge_counts_the_items()
        {
            InstallWithFlourAndOnions();
            var page = OpenGroceries();

            // 1/2 + 1 1/2 cup gives the 2 cup flour group row, while the badge counts the three
            // stored items, not the two rows.
            Assert.Equal(new[] { "[ ]  2 items  2 cup flour", "[ ]  Cake  2 onions" }, Rows);
            Assert.Equal("3", Badge(page));
            Assert.Null(PhoneScreen.Find("No Groceries"));
        }

        [Fact]
        public void A_purchaser_sees_each_item_once_on_the_first_visit()
        {
            // Without the gate's delay the tab change and OnAppearing build the list at the same time.
            InstallWithFlourAndOnions();
            // Purchases are static state of CrossInAppBilling, so the finally block clears them
            // for later tests.
            Plugin.InAppBilling.CrossInAppBilling.SetPurchases(new Plugin.InAppBilling.Abstractions.InAppBillingPurchase { ProductId = Constants.InAppProductId });
            try
            {
                // Restart lets the app read the purchase at start; the list must then show each
                // group once, not twice.
                TestApp.Restart();
                Assert.True(Constants.InAppPurchased);
                OpenGroceries();
                Assert.Equal(new[] { "[ ]  2 items  2 cup flour", "[ ]  Cake  2 onions" }, Rows);
            }
            finally
            {
                Plugin.InAppBilling.CrossInAppBilling.SetPurchases();
            }
        }

        [Fact]
        public void An_own_item_is_added_through_the_prompt_and_Cancel_adds_nothing()
        {
            TestApp.Install();
            var page = OpenGroceries();
            Assert.NotNull(PhoneScreen.Find("No Groceries"));

            Tap(PhoneScreen.Find("plusicon.png"));
            Assert.Equal("New item: Enter a grocery item. []", PhoneScreen.Find("New item").Text);
            PhoneScreen.Type(PhoneScreen.Find("New item"), "oat milk");
            Tap(PhoneScreen.Find("Save"));
            // Waits for the saved item to appear before the second prompt.
            TestApp.Until(() => Rows.Length == 1);
            Tap(PhoneScreen.Find("plusicon.png"));
            PhoneScreen.Type(PhoneScreen.Find("New item"), "rice");
            Tap(PhoneScreen.Find("Cancel"));

            // Only the saved item is listed and stored; the cancelled rice never reaches the
            // database.
            Assert.Equal(new[] { "[ ]  Entered by you  oat milk" }, Rows);
            Assert.Equal("1", Badge(page));
            Assert.Null(PhoneScreen.Find("No Groceries"));
            Assert.Equal(new[] { "oat milk" }, App.GroceryListDatabase.GetIngredientsAsync().Result.Select(i => i.Ingredient));
        }

        [Fact]
        public void Clear_all_empties_the_list_only_after_it_is_confirmed()
        {
            InstallWithFlourAndOnions();
            var page = OpenGroceries();

            Tap(PhoneScreen.Find("trashicon.png"));
            // Cancelling the confirmation keeps both rows.
            Tap(PhoneScreen.Find("Cancel"));
            Assert.Equal(2, Rows.Length);

            Tap(PhoneScreen.Find("trashicon.png"));
            Assert.Equal("This will clear all items from your list. Are you sure?", PhoneScreen.CurrentDialog.Title);
            Tap(PhoneScreen.Find("Clear grocery list"));

            TestApp.Until(() => Rows.Length == 0);
            Assert.NotNull(PhoneScreen.Find("No Groceries"));
            Assert.Equal("0", Badge(page));
            Assert.Empty(App.GroceryListDatabase.GetIngredientsAsync().Result);
        }

        [Fact]
        public void Checking_a_group_checks_its_items_and_an_item_its_group_and_both_are_stored()
        {
            InstallWithFlourAndOnions();
            OpenGroceries();

            Tap(Check("2 cup flour"));
            Tap(Expander("2 cup flour"));
            Assert.Equal(new[] { "[x]  2 items  2 cup flour", "[x]  Bread  1/2 cup flour", "[x]  Cake  1 1/2 cup flour", "[ ]  Cake  2 onions" }, Rows);
            // The stored flags are written after the tap, so they are polled; both flour items
            // must end up true.
            TestApp.Until(() => Stored("flour").SequenceEqual(new[] { true, true }));

            // Unchecking one item makes the group mixed, so its "-" goes; checking it again checks the group.
            Tap(Check("Bread"));
            Assert.Null(Minus("2 cup flour"));
            TestApp.Until(() => Stored("flour").SequenceEqual(new[] { false, true }));
            Tap(Check("Bread"));
            Assert.NotNull(Minus("2 cup flour"));
            TestApp.Until(() => Stored("flour").SequenceEqual(new[] { true, true }));

            // Back on the tab the list is built from what was stored.
            PhoneScreen.SwitchTab(0);
            PhoneScreen.SwitchTab(2);
            TestApp.Until(() => Rows.Length == 2);
            Tap(Expander("2 cup flour"));
            // Skip(1) drops the group row, so only the two expanded items are compared.
            Assert.Equal(new[] { "[x]  Bread  1/2 cup flour", "[x]  Cake  1 1/2 cup flour" }, Rows.Skip(1).Take(2));
        }

        [Fact]
        public void Minus_on_a_checked_item_in_a_group_a_group_or_a_single_row_removes_it()
        {
            InstallWithFlourAndOnions();
            // The pie flour joins the group: 1/2 + 1 1/2 + 1 makes the 3 cup flour label, and the
            // badge counts four items.
            Save("1 cup flour", "pie", "Pie");
            var page = OpenGroceries();
            Assert.Equal("4", Badge(page));

            Tap(Expander("3 cup flour"));
            Tap(Check("Pie"));
            Tap(Minus("Pie"));
            // Four rows remain: the group, its two expanded items and the onions.
            TestApp.Until(() => Rows.Length == 4);
            Assert.Equal(new[] { "[ ]  Bread  1/2 cup flour", "[ ]  Cake  1 1/2 cup flour", "[ ]  Cake  2 onions" }, Rows.Skip(1));
            Assert.Equal("3", Badge(page));

            Tap(Check("3 cup flour"));
            // Removing the checked group takes its items with it, leaving only the onions row.
            Tap(Minus("3 cup flour"));
            TestApp.Until(() => Rows.Length == 1);
            Tap(Check("onions"));
            Tap(Minus("onions"));

            TestApp.Until(() => Rows.Length == 0);
            Assert.NotNull(PhoneScreen.Find("No Groceries"));
            Assert.Equal("0", Badge(page));
            Assert.Empty(App.GroceryListDatabase.GetIngredientsAsync().Result);
        }
    }
}
