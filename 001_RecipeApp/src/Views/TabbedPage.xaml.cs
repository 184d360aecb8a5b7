/*
 * Root tab container: it sets Android tab behaviour, optionally appends a meal-planner tab, and
 * counts constructions in preferences to schedule a rating prompt. When the selected tab's visible
 * page is the saved-recipes or grocery-list page, it raises a matching event those pages were
 * subscribed to in the constructor; the saved-recipes subscription is removed after its first
 * firing.
 */
using RecipeApp.Interfaces;
using RecipeApp.ViewModel;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    public partial class TabbedPage : Xamarin.Forms.TabbedPage
    {
        public event EventHandler<EventArgs> ChangingToMyRecipes;
        public event EventHandler<EventArgs> ChangingToGroceryList;
        /// <summary>
        /// Stays 0 on the first launch because that branch never reads the stored count, so the
        /// rating check can't pass then.
        /// </summary>
        int CurrentOpenedCount { get; set; }
        public TabbedPage()
        {
            InitializeComponent();

            CurrentPageChanged += Handle_CurrentPageChanged;

            // These fields come from the XAML, so wiring must follow InitializeComponent.
            ChangingToMyRecipes += this.savedrecipespage.Parent_ChangingToMyRecipes;
            ChangingToGroceryList += this.grocerieslistpage.Parent_ChangingToGroceryList;

            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage
                .SetIsSwipePagingEnabled(this, false);
            
            // Keeps up to five neighbouring tab pages alive rather than recreating them on each
            // switch.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage
            .SetOffscreenPageLimit(this.On<Android>(), 5);

            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage.
                SetToolbarPlacement(On<Android>(),ToolbarPlacement.Bottom);

            // Runs on every construction, so each construction counts as one opening.
            HandleRatingPopup();
            
            // Added after the XAML tabs, so the planner tab appears last.
            if (Constants.ShowMealPlan)
            {
                Children.Add(new NavigationPage(new MealPlannerPage()) { Title = "Planner", IconImageSource = "plannericon.png",
                    BarBackgroundColor = Color.FromHex(Constants.ColorConstToolBar), BarTextColor = Color.White });
            }
        }

        void Handle_CurrentPageChanged(object sender, EventArgs e)
        {
            // Every tab is expected to be a NavigationPage; any other child type makes this cast
            // throw.
            NavigationPage my_page = (NavigationPage)this.CurrentPage;

            if (my_page.CurrentPage.GetType() == typeof(SavedRecipesPage))
            {
                ChangingToMyRecipes?.Invoke(sender, e);

                // Unsubscribing here means the saved-recipes page is notified only on the first
                // switch to it.
                ChangingToMyRecipes -= this.savedrecipespage.Parent_ChangingToMyRecipes;
            }
            else if (my_page.CurrentPage.GetType() == typeof(GroceryListPage))
            {
                // This handler stays subscribed, so it runs on every switch to the grocery tab.
                ChangingToGroceryList?.Invoke(sender, e);
            }
        }

        public void HandleRatingPopup()
        {
            // First launch stores 1 without touching CurrentOpenedCount.
            if (!Xamarin.Essentials.Preferences.ContainsKey(Constants.AppOpenedCountCurrentVersion))
            {
                Xamarin.Essentials.Preferences.Set(Constants.AppOpenedCountCurrentVersion, 1);
            }
            else
            {
                // Example: a stored 2 becomes 3 and is written back, which meets the threshold
                // below.
                CurrentOpenedCount = Convert.ToInt32(Xamarin.Essentials.Preferences.Get(Constants.AppOpenedCountCurrentVersion, 1));
                CurrentOpenedCount += 1;
                Xamarin.Essentials.Preferences.Set(Constants.AppOpenedCountCurrentVersion, CurrentOpenedCount);
            }

            Console.WriteLine("Number of times opened " + Xamarin.Essentials.Preferences.Get(Constants.AppOpenedCountCurrentVersion, 1));

            // Once a review was accepted for this version, no further prompt is scheduled.
            if (Xamarin.Essentials.Preferences.ContainsKey(Constants.ReviewedForThisVersion))
                return;

            if (CurrentOpenedCount >= 3)
            {
                try
                {
                    // Fires once after 60 seconds; returning false from the callback stops the
                    // timer repeating.
                    Device.StartTimer(TimeSpan.FromSeconds(60),
                        () =>
                        {
                            Device.BeginInvokeOnMainThread(async () => {
                                
                                // On iOS the platform rating service is used and the reviewed flag
                                // is never set, so the prompt is scheduled again on every later
                                // qualifying launch.
                                if(Device.RuntimePlatform == "iOS")
                                {
                                    DependencyService.Get<IAppRating>().PromptRating();
                                    return;
                                }
                                
                                try
                                {
                                    // Only Ok sets the flag; Maybe later leaves it unset, so later
                                    // launches prompt again.
                                    if (await this.DisplayAlert("Love the app?", "Let us know what you think!", "Ok", "Maybe later"))
                                    {
                                        Xamarin.Essentials.Preferences.Set(Constants.ReviewedForThisVersion, true);
                                        // The flag is written before the browser opens, so a
                                        // launch failure swallowed below still counts as reviewed.
                                        await Browser.OpenAsync(new Uri(Constants.GooglePlayLink), BrowserLaunchMode.SystemPreferred);
                                    }
                                }
                                catch
                                {

                                }
                            });
                            return false;
                        });
                }
                catch (Exception)
                {

                }
            }
        }
    }
}
