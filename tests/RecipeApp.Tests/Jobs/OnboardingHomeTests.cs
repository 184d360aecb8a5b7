/*
 * Drives the app through a simulated phone screen to check the onboarding after a failed first
 * download and the Home tab's category, recipe and details pages. Each test installs the app with
 * TestApp, taps items found by their text, and then waits for the UI with WaitIdle or RunUntil.
 * Server state, network access and the data directory are set through TestApp and environment
 * variables before Restart, so the next start sees them. Purchases are placed in CrossInAppBilling
 * and then read back through Constants after a restart.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using RecipeApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RecipeApp.Tests.Jobs
{
    /// <summary>
    /// Onboarding when the first download fails, and Home: the brand's categories, a category's recipe grid,
    /// a recipe's details, and the purchase check of Home's first appearance. (First start to the tabs and
    /// later starts: Start/StartTests.)
    /// </summary>
    public class OnboardingHomeTests
    {
        [Fact]
        public void A_failed_first_download_shows_Try_Again_which_completes_the_start_once_the_server_is_back()
        {
            TestApp.Install();
            // Another phone: nothing stored yet, and the catalogue server down.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("recipeapp-tests").FullName);
            // The server is marked down before Restart, so the start's download fails from its
            // first attempt.
            TestApp.ServerUp(false);
            TestApp.Restart();

            // Three Next taps walk past the onboarding pictures to the page that holds Get
            // Started.
            for (int i = 0; i < 3; i++)
                PhoneScreen.Tap(PhoneScreen.Find("< Next >"));
            PhoneScreen.Tap(PhoneScreen.Find("< Get Started >"));
            // The download failed while the pictures were shown: nothing is waited for.
            PhoneScreen.WaitIdle();
            // Neither waiting message may be on screen, because the failure must lead straight to
            // the error view.
            Assert.DoesNotContain(PhoneScreen.Items, i => i.Text.StartsWith("Please give us a moment") || i.Text == "Finishing up...");
            // RunUntil returns false if the condition has not held within ten seconds, and that
            // fails the assertion.
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.Find("Oops! Something went wrong.") != null && PhoneScreen.Find("< Try Again >") != null, TimeSpan.FromSeconds(10)));

            // Still down: the retry fails back to the same view.
            PhoneScreen.Tap(PhoneScreen.Find("< Try Again >"));
            // The preparing text must be gone as well, so the check cannot pass while the retry is
            // still running.
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.Find("< Try Again >") != null && PhoneScreen.Find("We are preparing the app") == null, TimeSpan.FromSeconds(10)));
            Assert.IsType<OnboardingPage>(PhoneScreen.CurrentPage);

            // The server is up only now, so this second retry is the one expected to reach Home.
            TestApp.ServerUp(true);
            PhoneScreen.Tap(PhoneScreen.Find("< Try Again >"));
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.CurrentPage is HomePage, TimeSpan.FromSeconds(10)));
            // FirstUse is the stored preference that marks the start as completed.
            Assert.True(Preferences.ContainsKey("FirstUse"));

            // The onboarding's waits end with the start (they polled on forever before).
            var quiet = Stopwatch.StartNew();
            PhoneScreen.WaitIdle();
            // Once Home is open, WaitIdle must return within five seconds; any work still running
            // from the onboarding would keep it busy longer.
            Assert.True(quiet.Elapsed < TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void Try_Again_opens_the_tabs_when_the_catalogue_came_before_the_network_went()
        {
            // Installing with firstStart leaves FirstUse stored, as the next line checks, which is
            // the state the test name describes as the catalogue having arrived.
            TestApp.Install(firstStart: true);
            Assert.True(Preferences.ContainsKey("FirstUse"));
            try
            {
                // The network reads as absent only inside the try block, and the finally block
                // clears the variable so that later taps and tests see the network again.
                Environment.SetEnvironmentVariable("ESSENTIALS_NETWORK_ACCESS", "None");
                for (int i = 0; i < 3; i++)
                    PhoneScreen.Tap(PhoneScreen.Find("< Next >"));
                PhoneScreen.Tap(PhoneScreen.Find("< Get Started >"));
                Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.Find("< Try Again >") != null, TimeSpan.FromSeconds(10)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ESSENTIALS_NETWORK_ACCESS", null);
            }
            // The network is back and the catalogue is already present, so Try Again must open
            // Home.
            PhoneScreen.Tap(PhoneScreen.Find("< Try Again >"));
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.CurrentPage is HomePage, TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void Home_shows_the_brand_and_its_categories_a_category_opens_its_recipes_and_a_recipe_its_details()
        {
            TestApp.Install();
            // The title item holds the brand, and the row items must be the categories in exactly
            // this order.
            Assert.Equal("Vegan Eats", PhoneScreen.Items.First(i => i.Kind == "title").Text);
            Assert.Equal(new[] { "Main Dishes", "Side Dishes", "Breakfast", "Dessert", "Soups", "Bread", "Holiday", "Thanksgiving" },
                PhoneScreen.Items.Where(i => i.Kind == "row").Select(i => i.Text));

            PhoneScreen.Tap(PhoneScreen.Find("Breakfast"));
            PhoneScreen.WaitIdle();
            Assert.IsType<MealListPage>(PhoneScreen.CurrentPage);
            Assert.Equal("Breakfast", PhoneScreen.Items.First(i => i.Kind == "title").Text);
            var cards = PhoneScreen.Items.Where(i => i.Kind == "tap").ToList();
            // The cards are sorted before comparing, so the grid's own order is not checked; each
            // card's text is the name followed by its nutrients.
            Assert.Equal(new[] { "Overnight Oats with Berries  Cal: 362  Protein: 14g  Carbs: 54g  Fat: 10g", "Tofu Scramble  Cal: 321  Protein: 20g  Carbs: 40g  Fat: 9g" },
                cards.Select(c => c.Text).OrderBy(t => t));

            // The card is picked by a name prefix, because its text continues with the nutrients.
            PhoneScreen.Tap(cards.First(c => c.Text.StartsWith("Tofu Scramble")));
            PhoneScreen.WaitIdle();
            Assert.IsType<MealDetailPage>(PhoneScreen.CurrentPage);
            Assert.NotNull(PhoneScreen.Items.FirstOrDefault(i => i.Kind == "label" && i.Text == "Tofu Scramble"));
        }

        [Fact]
        public void Homes_first_appearance_stores_whether_the_store_holds_the_purchase()
        {
            TestApp.Install();
            try
            {
                // The purchase is set before Restart, so Home's first appearance must find it and
                // store true in Constants.InAppPurchased.
                CrossInAppBilling.SetPurchases(new InAppBillingPurchase { ProductId = Constants.InAppProductId });
                TestApp.Restart();
                Assert.True(Constants.InAppPurchased);

                // The subscription has lapsed.
                CrossInAppBilling.SetPurchases();
                // Restarting with an empty purchase list must clear the stored flag rather than
                // keep the earlier true.
                TestApp.Restart();
                Assert.False(Constants.InAppPurchased);
            }
            finally
            {
                // The list is emptied in the finally block so that a failing assertion does not
                // leave a purchase behind for other tests.
                CrossInAppBilling.SetPurchases();
            }
        }
    }
}
