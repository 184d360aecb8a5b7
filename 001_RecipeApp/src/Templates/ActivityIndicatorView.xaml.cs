/*
 * Shows or hides a busy indicator by the string bound to it: a non-empty string becomes its title
 * and fades it in over 100 ms, while null or empty fades it out.
 */
using System;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityIndicatorView : ContentView
    {
        public ActivityIndicatorView()
        {
            InitializeComponent();
        }
        private void Handle_BindingContextChanged(object sender, EventArgs e)
        {
            string indicationTitle = (string)this.BindingContext;
            if (!string.IsNullOrEmpty(indicationTitle))
            {
                this.busyindicator.Title = indicationTitle;
                this.busyindicator.FadeTo(1, 100);
            }
            else
            {
                this.busyindicator.FadeTo(0, 100);
            }
        }
    }
}
