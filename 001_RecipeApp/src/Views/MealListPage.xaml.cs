/*
 * Shows the recipes of one menu category as a tappable list, with an advertising banner beneath
 * it. The page stays busy from construction until its binding context, a menu entry, arrives and
 * that category's recipes have been fetched from the cache database and handed to the list.
 * Tapping a recipe pushes a detail page for that recipe.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Linq;
using global::System.Reflection;
using global::System.Text;

using global::Xamarin.Forms;
using global::Xamarin.Forms.Xaml;
using RecipeApp.Templates;
using MarcTron.Plugin.Controls;
using RecipeApp.ViewModel;

namespace RecipeApp.Views
{
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("../../../RecipeApp/RecipeApp/RecipeApp/Views/MealListPage.xaml")]
    public class MealListPage : global::Xamarin.Forms.ContentPage
    {

        public MealListPage()
        {
            this.InitializeComponent();
            this.IsBusy = true;
            
        }
        /// <summary>
        /// Expects the binding context to be a MainMenuModel whose QueryName selects the category
        /// that the cache database returns; the busy flag clears only after that query completes.
        /// </summary>
        protected override async void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            RecipeApp.Models.MainMenuModel data = (RecipeApp.Models.MainMenuModel)BindingContext;
            var Recipes = await App.CacheDatabase.GetCategoryRecipesAsync(data.QueryName);

            // The list gets the recipe collection as its own binding context, and the page's
            // context stays on the menu entry.
            this.gridlistview.BindingContext = Recipes;
            this.IsBusy = false;
            
        }

        async void Handle_RecipeTapped(object sender, global::Xamarin.Forms.ItemTappedEventArgs e)
        {


            var RecipePage = new MealDetailPage((RecipeApp.Models.RecipeModel)e.Item, false);
            await Navigation.PushAsync(RecipePage);


        }

        /// <summary>
        /// Loads the markup when the resource loader or a registered file provider can supply it;
        /// otherwise builds the list and ad layout in code, where the ad area's visibility follows
        /// ShowAd on App.AdManager.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        void InitializeComponent()
        {
            if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery
            {
                AssemblyName = typeof(MealListPage).GetTypeInfo().Assembly.GetName(),
                ResourcePath = "Views/MealListPage.xaml",
                Instance = this
            }))
            {
                __InitComponentRuntime();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null)
            {
                __InitComponentRuntime();
                return;
            }

            var gridlistview = new global::RecipeApp.Templates.MealListView();
            var myAds = new global::MarcTron.Plugin.Controls.MTAdView(){ AdsId = Constants.BannerAdKey, WidthRequest = Constants.ScreenWidth, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand} ;
            this.gridlistview = gridlistview;
            this.myAds = myAds;

            var rootLayout = new global::Xamarin.Forms.StackLayout();
            var adLayout = new global::Xamarin.Forms.AbsoluteLayout();

            this.SetBinding(global::Xamarin.Forms.Page.TitleProperty, "Title");

            rootLayout.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty,
                                global::Xamarin.Forms.LayoutOptions.FillAndExpand);

            gridlistview.RecipeTapped += this.Handle_RecipeTapped;

            gridlistview.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty,
                                  global::Xamarin.Forms.LayoutOptions.FillAndExpand);

            rootLayout.Children.Add(gridlistview);

            adLayout.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty,
                              global::Xamarin.Forms.LayoutOptions.End);
            adLayout.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("ShowAd", source: App.AdManager));
            adLayout.Children.Add(myAds);

            rootLayout.Children.Add(adLayout);

            this.SetValue (global::Xamarin.Forms.ContentPage.ContentProperty, rootLayout);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::RecipeApp.Views.MealListPage));
            gridlistview = this.FindByName<global::RecipeApp.Templates.MealListView>("gridlistview");
            myAds = this.FindByName<global::MarcTron.Plugin.Controls.MTAdView>("myAds");
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::RecipeApp.Templates.MealListView gridlistview;
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::MarcTron.Plugin.Controls.MTAdView myAds;
    }
}
