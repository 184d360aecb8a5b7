/*
 * Shows a list of recipes, pushes the number of items in that list out to its bound source, and
 * re-raises item taps through a public event.
 */
using System;
using System.Collections.Generic;
using RecipeApp.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RecipeApp.Templates
{
    public partial class MealListView : ContentView
    {
        public event EventHandler<ItemTappedEventArgs> RecipeTapped;

        public int ListCount
        {
            get { return (int)GetValue(ListCountProperty); }
            set { SetValue(ListCountProperty, value); }
        }
        /// <summary>
        /// OneWayToSource makes values written to ListCount flow out to the binding source, never
        /// back in.
        /// </summary>
        public static readonly BindableProperty ListCountProperty = BindableProperty
            .Create("ListCount", typeof(int),
                typeof(Behaviors.EventToCommandBehavior), null, BindingMode.OneWayToSource);

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Exact type check: a subclass or any other context leaves ListCount unchanged.
            if (BindingContext?.GetType() == typeof(List<RecipeModel>))
                ListCount = gridlistview.FlowItemsSource.Count;
        }
        public MealListView()
        {
            InitializeComponent();
        }
        private void Handle_FlowItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Passes the list's original sender and args through to subscribers.
            RecipeTapped?.Invoke(sender, e);
        }
    }
}
