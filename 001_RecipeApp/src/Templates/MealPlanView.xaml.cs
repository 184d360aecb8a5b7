/*
 * Displays a bound collection of recipe groups in weekListView and re-raises its UI interactions
 * as the view's own events, so a parent page handles deletes, selection and the two add actions.
 * Delete and selection forward the original sender, while both tap handlers send the tapped
 * image's group instead.
 */
using RecipeApp.Helpers;
using RecipeApp.Models;
using System;
using System.Collections.ObjectModel;

using Xamarin.Forms;

namespace RecipeApp.Templates
{
    public partial class MealPlanView : ContentView
    {

        public event EventHandler DeleteItem;
        public event EventHandler<SelectedItemChangedEventArgs> SelectedItem;
        public event EventHandler AddRecipeTapped;
        public event EventHandler AddToListTapped;

        public MealPlanView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            
                // The cast throws InvalidCastException for any other context type, while a null
                // context yields null and leaves the list with no items.
                ObservableCollection<Grouping<object, RecipeModel>> RecipeGrouped = (ObservableCollection<Grouping<object, RecipeModel>>)BindingContext;


                weekListView.ItemsSource = RecipeGrouped;
        }
        void DeleteAction(object sender, EventArgs e)
        {
            DeleteItem?.Invoke(sender, e);
        }
        void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            SelectedItem?.Invoke(sender, e);

        }
        void AddRecipe_Tapped(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            // The tapped image must carry a Grouping binding context, so subscribers get the whole
            // group as sender rather than the image.
            Grouping<object, RecipeModel> obj = (Grouping<object, RecipeModel>)img.BindingContext;
            AddRecipeTapped?.Invoke(obj, e);
        }
        void AddRecipestoGroceryList_Tapped(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            Grouping<object, RecipeModel> obj = (Grouping<object, RecipeModel>)img.BindingContext;
            AddToListTapped?.Invoke(obj, e);
        }
    }
}
