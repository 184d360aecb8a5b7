/*
 * Shows a popup that filters the shared ingredient list as the user types and passes the chosen
 * ingredient to subscribers. Blank text, a filtering error, a selection or losing focus each
 * closes the popup.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IngredientSearchPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Raised only after the popup has been popped, with the list view's sender and selection
        /// args passed on unchanged.
        /// </summary>
        public event EventHandler<SelectedItemChangedEventArgs> IngredientSelected;

        #region "Metods"
        public IngredientSearchPage()
        {
            InitializeComponent();
        }
        #endregion

        #region "Overrides"
        /// <summary>
        /// Focus is set each time the popup appears so typing can start at once.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            //Focus search bar
            searchbar.Focus();
        }
        #endregion

        #region "Events"
        private async void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = searchbar.Text; //Current text

            try
            {
                // Empty or whitespace-only text counts as cleared and closes the popup instead of
                // listing every ingredient.
                if (text != "" && !string.IsNullOrWhiteSpace(text) && !string.IsNullOrEmpty(text))
                {
                    if (e.NewTextValue.Length >= 1)
                    {
                        // Case-insensitive substring match, so typing "TOM" keeps an ingredient
                        // named "Cherry tomato".
                        IEnumerable<Models.IngredientModel> data = Constants.IngredientList.Where(x => x.Name.ToLower().Contains(e.NewTextValue.ToLower()));

                        ingredientlistview.ItemsSource = data;
                    }
                    else
                    {
                        ingredientlistview.ItemsSource = null;
                    }
                }
                else
                {
                    await PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                // Any exception while filtering closes the popup rather than leaving it open.
                await PopupNavigation.Instance.PopAsync();
            }
        }

        private async void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();

            IngredientSelected?.Invoke(sender, e);
        }

        /// <summary>
        /// Leaving the search field closes the popup, unless a selection or clearing closed it already
        /// (the field also loses focus when its closed popup leaves the screen).
        /// </summary>
        private async void Handle_Unfocused(object sender, FocusEventArgs e)
        {
            // Popping only when this page is still on the stack keeps a second pop from removing
            // some other popup.
            if (PopupNavigation.Instance.PopupStack.Contains(this))
                await PopupNavigation.Instance.PopAsync();
        }
        #endregion
    }
}
