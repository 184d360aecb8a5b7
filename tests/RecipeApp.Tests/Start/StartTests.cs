using System;
using System.Linq;
using RecipeApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RecipeApp.Tests.Start
{
    /// <summary>
    /// The start as on a phone: the platform stand-in loads the app of a brand that shows the planner
    /// (com.healthapps.veganeats), with the catalogue from the server stand-in.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void First_start_goes_from_the_onboarding_pictures_to_the_tabs_and_later_starts_straight_to_the_tabs()
        {
            TestApp.Install(firstStart: true);
            Assert.IsType<OnboardingPage>(PhoneScreen.CurrentPage);

            // Four pictures with the planner: "Next" three times, then "Get Started".
            for (int i = 0; i < 3; i++)
                PhoneScreen.Tap(PhoneScreen.Find("< Next >"));
            PhoneScreen.Tap(PhoneScreen.Find("< Get Started >"));

            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.CurrentPage is HomePage, TimeSpan.FromSeconds(30)));
            Assert.Equal(new[] { "*Home", "Search", "Groceries", "Favorites", "Planner" }, PhoneScreen.Items.Where(i => i.Kind == "tab").Select(i => i.Text));
            Assert.True(Preferences.ContainsKey("FirstUse"));

            TestApp.Restart();
            Assert.IsType<HomePage>(PhoneScreen.CurrentPage);
        }
    }
}
