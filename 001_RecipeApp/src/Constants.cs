/*
 * Holds app-wide settings as static members: per-platform ad unit IDs, theme colors, a chart
 * palette, store links, meal-plan rules, purchase state and shared recipe and ingredient
 * collections. Most members are public and writable, so any code can change them while the app
 * runs. The ad key getters pick an ID by checking `Device.RuntimePlatform` on each read.
 * `InAppPurchased` looks up a saved preference named by `InAppProductId`, so that ID must be
 * assigned before the purchase state is read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Essentials;
using Syncfusion.SfChart.XForms;
using RecipeApp.Models;
namespace RecipeApp
{
    public static partial class Constants
    {      
        /// <summary>
        /// These per-platform IDs are private and can be read only through `RewardAdKey`,
        /// `InterstitialAdKey` and `BannerAdKey` below.
        /// </summary>
        private static readonly string RewardAdios = "YOUR_IOS_REWARD_AD_UNIT_ID";
        private static readonly string RewardAdandroid = "YOUR_ANDROID_REWARD_AD_UNIT_ID";
        private static readonly string Interstitialios = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
        private static readonly string Interstitialandroid = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
        private static readonly string Bannerios = "YOUR_IOS_BANNER_AD_UNIT_ID";
        private static readonly string Bannerandroid = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
        public static string LightGray = "#303030";
        /// <summary>
        /// Seven names, with Monday first, so index 0 is Monday and index 6 is Sunday.
        /// </summary>
        public static List<string> Daysofweek = new List<string> {"Monday", "Tuesday" ,"Wednesday","Thursday","Friday","Saturday","Sunday"};
        public static string ColorConstToolBar { get; set; }
        public static string AccentColorDark { get; set; }
        public static string AppTitle { get; set; }
        /// <summary>
        /// The three hex colors are parsed once, when the class is first used, and the same
        /// collection instance is shared by every reader.
        /// </summary>
        public static ChartColorCollection ChartColors = new ChartColorCollection { Color.FromHex("#DCAF9F"), Color.FromHex("#C78F77"), Color.FromHex("#5B626E") };
        public static Color PieColor1 { get; set; }
        public static Color PieColor2 { get; set; }
        public static Color PieColor3 { get; set; }
        public static string AppleStoreLink { get; set; }
        public static string ToolbarOffWhite = "#F3E2D8";
        public static string ProfileImage;
        public static string GooglePlayLink;
        public static string AppleStoreLinkBase;
        public static bool ShowMealPlan { get; set; }
        public static bool IsMacroVisible = false;        
        public static string ApplicationId = "YOUR_PARSE_APPLICATION_ID";
        public static string Key = "YOUR_PARSE_CLIENT_KEY";
        public static bool IsSubscription { get; set; }
        public static string InAppProductId { get; set; }
        public static double ScreenWidth;
        public static List<MainMenuModel> MainMenuItems { get; set; }
        public static List<string> MealPlanCategoryNotIncluded { get; set; }
        public static List<MealRequiredModel> MealPlanCategoryMustInclude { get; set; }
        /// <summary>
        /// Returns the Android ID only when the platform string equals `Device.Android`. Every
        /// other platform, not just iOS, gets the iOS ID.
        /// </summary>
        public static string InterstitialAdKey
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return Interstitialandroid;
                }
                else
                {
                    return Interstitialios;
                }
            }
        }
        public static string BannerAdKey
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return Bannerandroid;
                }
                else
                {
                    return Bannerios;
                }
            }
        }
        /// <summary>
        /// Reads a bool saved in `Preferences` under the key held in `InAppProductId`, with false
        /// as the default. It is true only if true was stored under that key.
        /// </summary>
        public static bool InAppPurchased 
        {
            get 
            {
                // Returns the stored value unchanged, so a missing preference reads as not
                // purchased.
                if(Preferences.Get(InAppProductId, false)) { return true; }
                return false; 
            } 
        }
        public static string RewardAdKey
        {
            get
            {
                // Same Android-or-else-iOS rule as the interstitial and banner keys.
                if (Device.RuntimePlatform == Device.Android)
                {
                    return RewardAdandroid;
                }
                else
                {
                    return RewardAdios;
                }
            }
        }
        /// <summary>
        /// These collections are created at type initialization and shared app-wide. The observable
        /// ones raise change notifications to anything bound to them when items are added or
        /// removed.
        /// </summary>
        public static ObservableCollection<RecipeModel> DummyData = new ObservableCollection<RecipeModel>();
        public static ObservableCollection<IngredientModel> SuggestedIngredients = new ObservableCollection<IngredientModel>();
        public static List<IngredientModel> IngredientList = new List<IngredientModel>();
        public static string json;
        public static string AppOpenedCountCurrentVersion;
        public static string ReviewedForThisVersion;
        public static string QueryClass { get; set; }
    }
}
