/*
 * Checks what the side menu, the subscription popup and the non-purchaser gates do over several
 * app starts. Console output is captured per test so that the lines printed for ads and the
 * browser can be counted. The page shown, the open dialog and stored Preferences flags are read
 * directly. Restarts and clock advances drive the behaviour that depends on the start count and on
 * time. Dispose restores the console and clears any purchase a test set.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using RecipeApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RecipeApp.Tests.Jobs
{
    /// <summary>
    /// The side menu, the subscription popup and what a non-purchaser meets: interstitials, the popup and the rating prompt.
    /// Ads and the browser show nothing here; the stand-ins print what they would show, which the tests read.
    /// </summary>
    public class MenuSubscriptionGatesTests : IDisposable
    {
        /// <summary>
        /// Exact lines printed for an interstitial, the store page and the rating dialog; Printed
        /// counts how often each appears in the captured output.
        /// </summary>
        const string Interstitial = "[ad] interstitial YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
        const string StorePage = "[browser] https://play.google.com/store/apps/details?id=" + TestApp.Brand;
        const string RatingPrompt = "Love the app?: Let us know what you think!";

        readonly TextWriter stdout = Console.Out;
        /// <summary>
        /// Captures everything the app prints during one test; because it belongs to the instance,
        /// counts start at zero for each test.
        /// </summary>
        readonly StringWriter console = new StringWriter();

        public MenuSubscriptionGatesTests() => Console.SetOut(console);

        public void Dispose()
        {
            Console.SetOut(stdout);
            CrossInAppBilling.SetPurchases();
        }

        /// <summary>
        /// Regex.Escape makes the '.' and '?' in the store URL match literally; Matches counts
        /// non-overlapping occurrences.
        /// </summary>
        int Printed(string line) => Regex.Matches(console.ToString(), Regex.Escape(line)).Count;

        /// <summary>
        /// The install counts as the first start, so starts: 3 means Install and two restarts; 1 or
        /// less means no restart.
        /// </summary>
        static void Install(int starts)
        {
            TestApp.Install();
            for (int i = 1; i < starts; i++)
                TestApp.Restart();
        }

        static void Tap(string text)
        {
            PhoneScreen.Tap(PhoneScreen.Find(text));
            PhoneScreen.WaitIdle();
        }

        static void Menu(string entry)
        {
            PhoneScreen.OpenMenu();
            PhoneScreen.WaitIdle();
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "row" && i.Text.Contains(entry)));
            PhoneScreen.WaitIdle();
        }

        static void SwitchTab(int index)
        {
            PhoneScreen.SwitchTab(index);
            PhoneScreen.WaitIdle();
        }

        static void MinutePasses()
        {
            PhoneScreen.AdvanceClock(TimeSpan.FromSeconds(60));
            PhoneScreen.WaitIdle();
        }

        /// <summary>
        /// False when the key was never stored.
        /// </summary>
        static bool PlanMade => Preferences.Get("isMealPlanSet", false);

        [Fact]
        public void Side_menu_Subscribe_opens_the_subscription_popup()
        {
            TestApp.Install();
            Menu("Subscribe");

            Assert.IsType<SubscriptionDetailsPage>(PhoneScreen.CurrentPage);
            Assert.NotNull(PhoneScreen.Find("< $1.99/month after free trial >"));
        }

        [Fact]
        public void Side_menu_Restore_restores_nothing_unpaid()
        {
            TestApp.Install();
            Menu("Restore existing subscription");

            Assert.IsType<HomePage>(PhoneScreen.CurrentPage);
            Assert.False(Constants.InAppPurchased);
            // Restoring nothing leaves ads on.
            Assert.True(App.AdManager.ShowAd);
        }

        [Fact]
        public void Side_menu_Review_us_opens_the_store_page_and_no_rating_prompt_follows()
        {
            TestApp.Install();
            Menu("Review us");

            Assert.Equal(1, Printed(StorePage));
            // The review is remembered per version, which the rest of this test relies on.
            Assert.True(Preferences.Get(Constants.ReviewedForThisVersion, false));

            TestApp.Restart();
            TestApp.Restart();
            // This is the third start after a minute, when the rating prompt would otherwise
            // appear; the stored review suppresses it.
            MinutePasses();
            Assert.Null(PhoneScreen.CurrentDialog);
        }

        [Fact]
        public void Subscription_popup_buy_and_restore_fail_unpaid_and_the_popup_stays()
        {
            TestApp.Install();
            Menu("Subscribe");

            Tap("< $1.99/month after free trial >");
            Assert.IsType<SubscriptionDetailsPage>(PhoneScreen.CurrentPage);
            Tap("< Restore Subscription >");
            Assert.IsType<SubscriptionDetailsPage>(PhoneScreen.CurrentPage);
            Assert.False(Constants.InAppPurchased);
        }

        [Fact]
        public void Subscription_popup_terms_and_privacy_open_in_the_browser()
        {
            TestApp.Install();
            Menu("Subscribe");

            Tap("Terms of Use");
            Tap("Privacy Policy");

            Assert.Equal(1, Printed("[browser] https://docs.example/terms"));
            Assert.Equal(1, Printed("[browser] https://docs.example/privacy"));
            Assert.IsType<SubscriptionDetailsPage>(PhoneScreen.CurrentPage);
        }

        [Fact]
        public void Grocery_tab_shows_an_interstitial_on_the_first_two_starts_and_then_the_popup_whose_close_goes_back_home()
        {
            TestApp.Install();
            for (int start = 1; start <= 2; start++)
            {
                SwitchTab(2);
                // Printed counts across restarts within one test, so the total equals the start
                // number: 1 after the first start and 2 after the second.
                TestApp.Until(() => Printed(Interstitial) == start);
                Assert.IsType<GroceryListPage>(PhoneScreen.CurrentPage);
                TestApp.Restart();
            }

            SwitchTab(2);
            TestApp.Until(() => PhoneScreen.CurrentPage is SubscriptionDetailsPage);
            Tap("closeicon2.png");

            Assert.IsType<HomePage>(PhoneScreen.CurrentPage);
            // Still 2: the third start shows the popup instead of an interstitial.
            Assert.Equal(2, Printed(Interstitial));
        }

        [Fact]
        public void Create_Plan_shows_an_interstitial_before_the_plan_on_the_second_start_and_only_the_popup_from_the_third()
        {
            Install(starts: 2);
            SwitchTab(4);
            Tap("< Create Plan >");
            Assert.Equal(1, Printed(Interstitial));
            TestApp.Until(() => PlanMade);

            // A second fresh install. PlanMade is expected to be false below, so this relies on
            // Install clearing the flag set above.
            Install(starts: 3);
            SwitchTab(4);
            Tap("< Create Plan >");
            Assert.IsType<SubscriptionDetailsPage>(PhoneScreen.CurrentPage);
            Assert.False(PlanMade);
            // The console capture was not reset, so a count of 1 means the third start showed no
            // interstitial.
            Assert.Equal(1, Printed(Interstitial));
        }

        [Fact]
        public void Rating_prompt_comes_a_minute_after_the_third_and_later_starts_until_its_Ok_is_chosen()
        {
            Install(starts: 2);
            MinutePasses();
            Assert.Null(PhoneScreen.CurrentDialog);

            TestApp.Restart();
            // Fifty seconds into the third start there is no prompt yet; ten more make a minute,
            // and then it appears.
            PhoneScreen.AdvanceClock(TimeSpan.FromSeconds(50));
            PhoneScreen.WaitIdle();
            Assert.Null(PhoneScreen.CurrentDialog);
            PhoneScreen.AdvanceClock(TimeSpan.FromSeconds(10));
            TestApp.Until(() => PhoneScreen.CurrentDialog != null);
            // The first screen item is the dialog's title and message.
            Assert.Equal(RatingPrompt, PhoneScreen.Items[0].Text);
            PhoneScreen.CurrentDialog.Choose("Maybe later");

            // Maybe later keeps the prompt coming on the next start.
            TestApp.Restart();
            MinutePasses();
            Assert.Equal(RatingPrompt, PhoneScreen.Items[0].Text);
            PhoneScreen.CurrentDialog.Choose("Ok");
            PhoneScreen.WaitIdle();
            // Ok opens the store page once, and the next start shows no prompt.
            Assert.Equal(1, Printed(StorePage));

            TestApp.Restart();
            MinutePasses();
            Assert.Null(PhoneScreen.CurrentDialog);
        }

        [Fact]
        public void A_purchaser_meets_no_interstitial_and_no_popup()
        {
            // The purchase is set before Install, so it exists from the first start; Dispose
            // clears it.
            CrossInAppBilling.SetPurchases(new InAppBillingPurchase { ProductId = TestApp.Brand + ".allaccess" });
            TestApp.Install();
            SwitchTab(2);
            Assert.IsType<GroceryListPage>(PhoneScreen.CurrentPage);

            TestApp.Restart();
            // Two restarts reach the third start, where a non-purchaser would get the popup.
            TestApp.Restart();
            SwitchTab(2);
            Assert.IsType<GroceryListPage>(PhoneScreen.CurrentPage);
            SwitchTab(4);
            Tap("< Create Plan >");
            TestApp.Until(() => PlanMade);
            Assert.IsType<MealPlannerPage>(PhoneScreen.CurrentPage);
            // No interstitial was printed at any point for the purchaser.
            Assert.Equal(0, Printed(Interstitial));
        }
    }
}
