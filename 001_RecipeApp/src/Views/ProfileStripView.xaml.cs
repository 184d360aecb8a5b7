/*
 * Builds a page with no navigation bar, holding a list of three menu entries and an image that
 * follows a static event. The titles of the first two entries depend on Constants.ShowMealPlan.
 * Setting the static ProfileImage raises that event, and each constructed instance subscribed to
 * it then reloads its image from Constants.ProfileImage rather than from the value just stored.
 */
using RecipeApp.Models;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileStripView : ContentPage
    {
        /// <summary>
        /// These are static, so each new instance replaces the entries that earlier instances
        /// assigned.
        /// </summary>
        public static MasterPageItem Page1 { get; set; }
        public static MasterPageItem Page2 { get; set; }
        public static MasterPageItem Page3 { get; set; }
        /// <summary>
        /// Starting with an empty delegate lets the event be raised with no subscribers without a
        /// null check.
        /// </summary>
        private static event PropertyChangedEventHandler GlobalPropertyChanged = delegate { };

        private static string _profileimage;
    
        public static string ProfileImage
        {
            get
            {
                return _profileimage;
            }
            set
            {
                _profileimage = value;
                // The new image value itself is passed as the event's property name.
                OnGlobalPropertyChanged(value);
            }
        }

        public ProfileStripView()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            GlobalPropertyChanged += HandleGlobalPropertyChanged;
            CheckUserInfo();
        }

        private void CheckUserInfo()
        {
            List<MasterPageItem> items = new List<MasterPageItem>();
            Page1 = new MasterPageItem();
            Page2 = new MasterPageItem();
            Page3 = new MasterPageItem();

            if (Constants.ShowMealPlan)
            {
                Page1.Title = "Subscribe";
                Page2.Title = "Restore existing subscription";
            }
            else
            {
                Page1.Title = "Get full access";
                Page2.Title = "Restore existing purchases";
            }

            Page1.IconSource = "subscriptionicon.png";
            items.Add(Page1);
            Page2.IconSource = "restoreicon.png";
            items.Add(Page2);
            Page3.Title = "Review us";
            Page3.IconSource = "rateusicon.png";
            items.Add(Page3);
            // The list shows the entries in the order they were added: purchase, restore, then
            // review.
            listView.ItemsSource = items;
        }

        private static void OnGlobalPropertyChanged(string propertyName)
        {
            GlobalPropertyChanged(typeof(ProfileStripView), new PropertyChangedEventArgs(propertyName));
        }

        private void HandleGlobalPropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            image.Source = Constants.ProfileImage;
        }
    }
}
