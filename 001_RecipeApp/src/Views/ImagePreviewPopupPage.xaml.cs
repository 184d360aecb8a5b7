/*
 * Shows an image in a popup sized to the popup's area minus the close control's height, and
 * tapping that control closes the popup.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImagePreviewPopupPage : PopupPage
	{
		public ImagePreviewPopupPage ()
		{
			// Must run first, so that closebutton and previewimage exist before the tap handler is
			// attached.
			InitializeComponent ();

            // Close tap //
            this.closebutton.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
            {
                OnCloseTapped();
            }) });
        }

        // Close popup //
        async void OnCloseTapped()
        {
            // Pops the topmost popup from the shared popup stack, with animation.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        // Preview size //
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            this.previewimage.WidthRequest = width;
            // The image takes the space the close control leaves; for example, a height of 800 and
            // a close control height of 40 give 760.
            this.previewimage.HeightRequest = height - this.closebutton.Height;
        }
    }
}
