using RecipeApp.Data;
using RecipeApp.Models;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnboardingPage : ContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Set only in the final branch of Button_Clicked, once the user is past the last picture;
        /// a successful download switches to MainPage by itself only when this is true.
        /// </summary>
        private bool OnboardComplete { get; set; }
        private bool? _isdownloaded;
        /// <summary>
        /// Null means no finished download result yet. The setter never compares the old and new
        /// values, so assigning null from the handler re-enters it, and the handler ignores null.
        /// </summary>
        public bool? IsDownloaded
        {
            get { return _isdownloaded; }
            set 
            { 
                
                _isdownloaded = value;
                
                OnDownloadedResultsChanged(value);

            }
        }

        List<CarouselModel> imageCollection = new List<CarouselModel>();

        public List<CarouselModel> ImageCollection
        {
            get => imageCollection;
            set => imageCollection = value;
        }

        int _position = 0;

        public int Position
        {
            get { return _position; }
            set 
            {
                _position = value;
                OnPropertyChanged("Position");
            }
        }

        private bool InternetAccess { get; set; }

        public OnboardingPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);


            // The display size is in pixels, and dividing by Density gives device-independent
            // units. For example, 1080 px at density 3 gives 360 units, and 360 / 1.5 gives 240.
            carousel.ItemWidth = (int)((DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density) / 1.5);
            carousel.WidthRequest = (int)((DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density) / 1.5);
            carousel.ItemHeight = (int)((DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density) / 1.5);
            carousel.HeightRequest = (int)((DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density) / 1.5);

            // Unlike the sizes above, this uses raw pixels with no Density division, so 1080 px
            // gives an offset of 360.
            int carouselOffset = (int)(DeviceDisplay.MainDisplayInfo.Width / 3.0);

            carousel.SelectedItemOffset = carouselOffset;
            carousel.Offset = carouselOffset;

            ImageCollection.Add(new CarouselModel("onboarding_images_01.png"));
            ImageCollection.Add(new CarouselModel("onboarding_images_02.png"));
            ImageCollection.Add(new CarouselModel("onboarding_images_04.png"));
            if (Constants.ShowMealPlan)
            {
                // This picture is appended last, so it shows only when Constants.ShowMealPlan is
                // true, and it then comes after onboarding_images_04.
                ImageCollection.Add(new CarouselModel("onboarding_images_03.png"));
            }

            // First we determinte if this is the first time the app is opened.

            SetupDatabase();

            // The XAML bindings to ImageCollection and Position resolve against the page itself.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
         
        private async void Button_Clicked(object sender, EventArgs e)
        {
            // With four pictures (Count 4), taps on indexes 0 and 1 advance. A tap on index 2
            // moves to the last picture and relabels the button, and a tap on index 3 finishes
            // onboarding.
            if (carousel.SelectedIndex < (imageCollection.Count - 2))
            {
                carousel.SelectedIndex += 1;
            }
            else if (carousel.SelectedIndex == (imageCollection.Count - 2))
            {
                // Last onboarding page.
                carousel.SelectedIndex += 1;
                nextbutton.Text = "Get Started";
            }
            else
            {
                // Set before any await so that a download finishing during the fades below opens
                // the main screen.
                OnboardComplete = true;

                // Load main page

                // The retry view is up when the first download already failed while the pictures
                // were shown; no download runs then, so nothing would end a wait.
                if (Connectivity.NetworkAccess == NetworkAccess.None || nointernetstack.Opacity > 0)
                {
                    // No internet
                    await mainstack.FadeTo(0, 100);
                    await nointernetstack.FadeTo(1, 100);
                    return;
                }

                // If this is not the first use don't show slash screen and just move along.
                if (!Preferences.ContainsKey("FirstUse"))
                {
                    await mainstack.FadeTo(0, 100);
                    await indicatorstack.FadeTo(1, 100);
                    await SettingUp();
                }
                else
                {
                    // The catalogue is already present, so nothing is waited for.
                    Application.Current.MainPage = new MainPage()
                    {
                        Detail = new TabbedPage()
                        {
                            BarTextColor = Color.Black
                        }
                    };
                }

            }
        }

        private async void TryAgainButton_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                return;
            }

            await nointernetstack.FadeTo(0, 100);
            indicatorlabel.Text = "Please give us a moment. We are preparing the app for you.";
            await indicatorstack.FadeTo(1, 100);

            // Starts a new download, unless the catalogue came before the network went. SettingUp
            // then waits on the same IsDownloaded flag the download sets.
            if (Preferences.ContainsKey("FirstUse"))
                IsDownloaded = true;
            else
                SetupDatabase();
            await SettingUp();
        }

        private async Task<bool> SettingUp()
        {
            int timepassed = 0;

            // Polls every 100 ms until the setter records a failure or the catalogue is marked present
            // (the handler resets a success to null at once). The result handler then swaps the page
            // or shows the retry view, so this loop only waits.
            while (!IsDownloaded.HasValue && !Preferences.ContainsKey("FirstUse"))
            {
                await Task.Delay(100);
                timepassed += 100;
                // Equality works because the counter steps by exactly 100, so the label changes
                // once, after 35 polls (3.5 s).
                if (timepassed == 3500)
                {
                    await indicatorlabel.FadeTo(0, 100);
                    indicatorlabel.Text = "Finishing up...";
                    await indicatorlabel.FadeTo(1, 100);
                }
            }

            return true;
        }

        private async void SetupDatabase()
        {
            // Downloads only on a first launch with a network. Otherwise IsDownloaded stays null.
            if (Connectivity.NetworkAccess != NetworkAccess.None && !Preferences.ContainsKey("FirstUse"))
            {
                var Result = await ParseDatabase.DownloadAllRecipesAsync();

                IsDownloaded = Result;
            }
        }

        /// <summary>
        /// Called when the result of finished downloading like Recipes are.
        /// </summary>
        /// <param name="isdownloaded"></param>
        protected async void OnDownloadedResultsChanged(bool? isdownloaded)
        {
            // Check if the value has been set. Only 2 states can happen, true of false. It cannot be null at this state.
            if (isdownloaded.HasValue)
            {
                // Check for connection success
                if (isdownloaded.Value)
                {
                    // Marks the catalogue as present so later launches skip the download and the
                    // waiting view.
                    Preferences.Set("FirstUse", true);
                    if (OnboardComplete)
                    {
                        Application.Current.MainPage = new MainPage()
                        {
                            Detail = new TabbedPage()
                            {
                                BarTextColor = Color.Black
                            }
                        };
                    }

                    // reset the value
                    IsDownloaded = null;
                }
                else if (!isdownloaded.Value)
                {
                    // Handle failed connection
                    await indicatorstack.FadeTo(0, 100);
                    await nointernetstack.FadeTo(1, 100);

                    // reset the value
                    IsDownloaded = null;
                }
            }
        }


    }
}
