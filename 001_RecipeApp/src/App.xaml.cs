/*
 * Application-wide startup and shared storage. The constructor applies brand settings, creates the
 * static badge and ad view models, registers the third-party UI components, configures the Parse
 * client, and picks the first page. The static properties each create a database object on first
 * access and then keep returning it. Each database file name starts with the package name from
 * IPackageName.
 */
using RecipeApp.Data;
using RecipeApp.Interfaces;
using RecipeApp.Views;
using RecipeApp.ViewModel;
using System;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace RecipeApp
{
    public partial class App : Application
    {
        /// <summary>
        /// Backing fields for the lazy database properties below; each stays null until its
        /// property is first read.
        /// </summary>
        static IngredientDatabase database;
        static GroceryListDatabase grocerylistdatabase;
        static CacheDatabase cacheDatabase;
        static MyRecipesDatabase myRecipesDatabase;
        static MealPlannerDatabase mealPlannerDatabase;
        /// <summary>
        /// These static view models are replaced every time an App instance is constructed, so
        /// pages should read them after the constructor runs.
        /// </summary>
        public static BadgeViewModel BadgeManager { get; set; }
        public static ShowAdViewModel AdManager { get; set; }
        public App()
        {
            // Brand settings first: everything below and every page reads Constants.
            Helpers.AppSetup.Setup();
            InitializeComponent();
            BadgeManager = new BadgeViewModel();
            AdManager = new ShowAdViewModel();
            // Ads show only when no in-app purchase is recorded; this depends on Setup having
            // loaded Constants first.
            AdManager.ShowAd = !Constants.InAppPurchased;
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            DLToolkit.Forms.Controls.FlowListView.Init();
            // The application id and key come from Constants, so this call must stay after Setup.
            Parse.ParseClient.Initialize(new Parse.ParseClient.Configuration
            {
                ApplicationID = Constants.ApplicationId,
                Key = Constants.Key,
                ServerURI = "https://parseapi.back4app.com",
                VersionInfo = Parse.ParseClient.Configuration.VersionInformation.Inferred
            });
            // This constructor never writes FirstUse, so onboarding is shown on every launch until
            // that key is stored.
            if(!Preferences.ContainsKey("FirstUse"))
                MainPage = new NavigationPage(new OnboardingPage());
            else
                MainPage = new MainPage { Detail = new Views.TabbedPage { BarTextColor = Color.Black } };
        }

        public static IngredientDatabase IngredientDatabase
        {
            get
            {
                // The first read creates the database and later reads return the same instance;
                // for example, a package name of "com.x" gives the file "com.xIngredientsDB.db3"
                // in local app data.
                if (database == null)
                {
                    database = new IngredientDatabase(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                        DependencyService.Get<IPackageName>().PackageName + "IngredientsDB.db3"));
                }
                return database;
            }
        }
        public static GroceryListDatabase GroceryListDatabase
        {
            get
            {
                if (grocerylistdatabase == null)
                {
                    // Only Android builds the path from LocalApplicationData here; other platforms
                    // take the path from the IFileHelper dependency service.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        grocerylistdatabase = new GroceryListDatabase(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                            DependencyService.Get<IPackageName>().PackageName + "GroceryListDB.db3"));

                    }
                    else
                        grocerylistdatabase = new GroceryListDatabase(DependencyService.Get<IFileHelper>().GetLocalFilePath(DependencyService.Get<IPackageName>().PackageName + "GroceryListDB.db3"));
                }
                return grocerylistdatabase;
            }
        }
        public static CacheDatabase CacheDatabase
        {
            get
            {
                if (cacheDatabase == null)
                {
                    // Uses the same lazy pattern and folder as the ingredient database, with a
                    // separate file for cached data.
                    cacheDatabase = new CacheDatabase(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                        DependencyService.Get<IPackageName>().PackageName + "CacheDB.db3"));
                }
                return cacheDatabase;
            }
        }
        public static MyRecipesDatabase MyRecipesDatabase
        {
            get
            {
                if (myRecipesDatabase == null)
                {
                    myRecipesDatabase = new MyRecipesDatabase(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                        DependencyService.Get<IPackageName>().PackageName + "MyRecipesDB.db3"));
                }
                return myRecipesDatabase;
            }
        }

        public static MealPlannerDatabase MealPlannerDatabase
        {
            get
            {
                if (mealPlannerDatabase == null)
                {
                    mealPlannerDatabase = new MealPlannerDatabase(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                        DependencyService.Get<IPackageName>().PackageName + "MealPlannerDB.db3"));
                }
                return mealPlannerDatabase;
            }
        }

        /// <summary>
        /// Nothing is released on sleep or restored on resume; the static database instances
        /// persist for the life of the process.
        /// </summary>
        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
