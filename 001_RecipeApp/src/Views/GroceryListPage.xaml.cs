/*
 * Shows the grocery list stored in App.GroceryListDatabase as a Syncfusion tree. Rows whose text,
 * with the quantity removed, is the same are grouped under one title node that shows their summed
 * quantity. OnAppearing, the add button and the tab-change handler all rebuild through
 * GenerateGroceryList. That method reads every row, sets the badge, and passes the rows to
 * GenerateTreeView, which first splits each row's fraction into Measurement and IngredientText.
 * Deletes and check changes write to the database, then edit the nodes and
 * App.BadgeManager.CountValue directly instead of rebuilding, and UpdatePromptVisibility then
 * matches the empty-list prompt to the node count.
 */
using Rg.Plugins.Popup.Services;
using MarcTron.Plugin;
using RecipeApp.Helpers;
using RecipeApp.Models;
using RecipeApp.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RecipeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroceryListPage : ContentPage
    {
        /// <summary>
        /// Set once the tab-change handler has built the list, so later tab changes skip that
        /// rebuild; OnAppearing rebuilds regardless.
        /// </summary>
        public bool GroceryListPageViewed { get; set; } = false;
        public GroceryListPage()
        {
            InitializeComponent();
            // The interstitial is loaded up front only when there is no in-app purchase, so a tab
            // change has one ready to show.
            if (!Constants.InAppPurchased)
                CrossMTAdmob.Current.LoadInterstitial(Constants.InterstitialAdKey);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            
            treeview.Nodes.Clear();

            await GenerateGroceryList();

            // Runs after the await, when the nodes reflect the database contents.
            UpdatePromptVisibility();
        }

        public async System.Threading.Tasks.Task<bool> GenerateGroceryList()
        {
            List<Ingredients> ingredientlist = await App.GroceryListDatabase.GetIngredientsAsync();
            // The badge counts database rows, not tree nodes: three rows grouped under one title
            // still count as 3.
            App.BadgeManager.CountValue = ingredientlist.Count;
            // Cleared again after the read: the first visit's tab change and OnAppearing both build the list.
            treeview.Nodes.Clear();
            GenerateTreeView(ingredientlist);

            return true;
        }

        async void AddToList_Clicked(object sender, EventArgs e)
        {
            string itemtoadd = await DisplayPromptAsync("New item", "Enter a grocery item.", "Save", "Cancel");
            // Cancel yields null, and then nothing is added.
            if (itemtoadd != null)
            {
                // The current tick count fills AssociatedRecipeId, giving each typed item its own
                // id. IngredientText is later re-derived by GetIngredientsWithMeasurements, which
                // strips any fraction it finds.
                Ingredients ingredientToAdd = new Ingredients { Ingredient = itemtoadd, IngredientText = itemtoadd, AssociatedRecipeId = DateTime.Now.Ticks.ToString(), AssociatedRecipeName = "Entered by you"};
                await App.GroceryListDatabase.SaveIngredientAsync(ingredientToAdd);
                treeview.Nodes.Clear();
                await GenerateGroceryList();
            }
            UpdatePromptVisibility();
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {
            // DisplayAlert returns true only for the "Clear grocery list" button.
            if (await DisplayAlert("This will clear all items from your list. Are you sure?", null, "Clear grocery list", "Cancel"))
            {
                await App.GroceryListDatabase.DeleteGroceryListAsync();
                treeview.Nodes.Clear();
                // The badge is set to zero directly instead of re-reading the now empty table.
                App.BadgeManager.CountValue = 0;
                UpdatePromptVisibility();
            }
        }

        async void RemoveItem_Tapped(object sender, EventArgs e)
        {
            Image image = (Image)sender;
            // The remove icon's binding context is the tree node itself, whose Content holds the
            // Ingredients row.
            Syncfusion.TreeView.Engine.TreeViewNode bindingcontext = (Syncfusion.TreeView.Engine.TreeViewNode)image.BindingContext;

            // A group parent is a title-only node with no database row, so only its children are
            // deleted before the parent node is removed; the badge drops by their count.
            if (bindingcontext.HasChildNodes)
            {
                foreach (Syncfusion.TreeView.Engine.TreeViewNode node in bindingcontext.ChildNodes)
                {
                    Ingredients ingredients = (Ingredients)node.Content;
                    await App.GroceryListDatabase.DeleteIngredientAsync(ingredients);
                }
                treeview.Nodes.Remove(bindingcontext);
                App.BadgeManager.CountValue -= bindingcontext.ChildNodes.Count;
            }
            else if (bindingcontext.Level == 1)
            {
                // Level 1 is a row inside a group, so it is removed from its parent's ChildNodes;
                // a top-level single row goes through DeleteNode.
                Ingredients ingredients = (Ingredients)bindingcontext.Content;
                await DeleteChildNode(ingredients, bindingcontext);
            }
            else
            {
                Ingredients ingredients = (Ingredients)bindingcontext.Content;
                await DeleteNode(ingredients, bindingcontext);
            }

            UpdatePromptVisibility();
        }

        async System.Threading.Tasks.Task<bool> DeleteChildNode(Ingredients content, Syncfusion.TreeView.Engine.TreeViewNode bindingcontext)
        {
            // The node is removed only when the database call returns true, but the badge is
            // decremented either way.
            if (await App.GroceryListDatabase.DeleteIngredientAsync(content))
            {
                bindingcontext.ParentNode.ChildNodes.Remove(bindingcontext);
            }
            App.BadgeManager.CountValue -= 1;
            return true;
        }

        async System.Threading.Tasks.Task<bool> DeleteNode(Ingredients content, Syncfusion.TreeView.Engine.TreeViewNode bindingcontext)
        {
            // Same as DeleteChildNode, except the node is taken from the tree's top level.
            if (await App.GroceryListDatabase.DeleteIngredientAsync(content))
            {
                treeview.Nodes.Remove(bindingcontext);
            }
            App.BadgeManager.CountValue -= 1;
            return true;
        }

        async void Handle_NodeChecked(object sender, Syncfusion.XForms.TreeView.NodeCheckedEventArgs e)
        {
            Syncfusion.TreeView.Engine.TreeViewNode checkNode = e.Node;
            Ingredients content = (Ingredients)checkNode.Content;
            // With Recursive check mode a group parent may raise this event too; its content is
            // the title-only Ingredients built in GenerateTreeView, and its rows are its children,
            // which the check reached.
            content.IngredientChecked = checkNode.IsChecked.Value;
            await App.GroceryListDatabase.UpdateIngredientAsync(content);
            // Each child's IsChecked is copied into its own row and saved, so checking a group
            // persists every row in it; a single row has no children and the loop does nothing.
            foreach (Syncfusion.TreeView.Engine.TreeViewNode node in checkNode.ChildNodes)
            {
                ((Ingredients)node.Content).IngredientChecked = node.IsChecked.Value;
                await App.GroceryListDatabase.UpdateIngredientAsync((Ingredients)node.Content);
            }
        }

        public bool GenerateTreeView(List<Ingredients> ingredientlist)
        {
            // The passed rows are changed in place: their Measurement and IngredientText are
            // filled before grouping.
            List<Ingredients> recipeingredientswithmeasurmenets = GetIngredientsWithMeasurements(ingredientlist);

            if (recipeingredientswithmeasurmenets.Count > 0)
            {
                List<Ingredients> accountedingredients = new List<Ingredients>();
                foreach (Ingredients ingredient in recipeingredientswithmeasurmenets)
                {
                    // Matches rows with the same IngredientText unless that text was already
                    // grouped. Later rows of a group find their text in accountedingredients, get
                    // an empty list, and are skipped.
                    List<Ingredients> similaringredients = recipeingredientswithmeasurmenets.FindAll(ing => ing.IngredientText == ingredient.IngredientText &&
                                                                                            !accountedingredients.Exists(obj => obj.IngredientText == ing.IngredientText));

                    // if it's not in similaringredients list, it's already been processed
                    if (similaringredients.Count != 0)
                    {
                        Syncfusion.TreeView.Engine.TreeViewNode itemNode = new Syncfusion.TreeView.Engine.TreeViewNode();
                        if (similaringredients.Count > 1)
                        {
                            // For example, two rows with text "cup sugar" and measurements 0.5 and
                            // 1 give a title "1.5 cup sugar" with "2 items".
                            double total = similaringredients.Sum(arg => arg.Measurement);
                            // When the sum is zero or less the number is dropped, and the title
                            // starts with a space before the text.
                            var calculatedtotal = total > 0 ? Math.Round(total, 1).ToString() : "";

                            Ingredients newIngredient = new Ingredients
                            {
                                Ingredient = calculatedtotal + " " + ingredient.IngredientText,
                                IsTitleOnly = true,
                                AssociatedRecipeName = similaringredients.Count.ToString() + " items"
                            };
                            itemNode.Content = newIngredient;
                            foreach (var item in similaringredients)
                            {
                                // Each child's checked state comes from its own row.
                                itemNode.ChildNodes.Add(new Syncfusion.TreeView.Engine.TreeViewNode { Content = item, IsChecked = item.IngredientChecked });
                                accountedingredients.Add(item);
                            }
                        }
                        else
                        {
                            // A row whose text is unique becomes a top-level node holding the row
                            // itself, so checks and deletes act on it directly.
                            itemNode.Content = ingredient;
                            itemNode.IsChecked = ingredient.IngredientChecked;
                        }
                        treeview.Nodes.Add(itemNode);
                    }
                }
            }
            return true;
        }

        public List<Ingredients> GetIngredientsWithMeasurements(List<Ingredients> ingredientlist)
        {
            List<Ingredients> ingredientswithmeasurements = new List<Ingredients>();
            foreach (Ingredients ingredient in ingredientlist)
            {
                // The fraction found in Ingredient becomes the numeric Measurement, and its first
                // occurrence is cut from the text used for grouping; with no fraction found, the
                // full text is kept.
                string fraction = FractionManager.ExtractFraction(ingredient.Ingredient);
                double decimalconvert = FractionManager.FractionToDouble(fraction);
                string ingredienttext = fraction != "" ? ingredient.Ingredient.Remove(ingredient.Ingredient.IndexOf(fraction), fraction.Length).Trim() : ingredient.Ingredient;
                ingredient.Measurement = decimalconvert;
                ingredient.IngredientText = ingredienttext;
                ingredientswithmeasurements.Add(ingredient);
            }
            return ingredientswithmeasurements;
        }

        private void UpdatePromptVisibility()
        {
            if (treeview.Nodes.Count == 0)
            {
                prompt.IsVisible = true;
            }
            else
            {
                prompt.IsVisible = false;
            }
        }

        public async void Parent_ChangingToGroceryList(object sender, EventArgs e)
        {
            if (!Constants.InAppPurchased)
            {
                // The stored count defaults to 1 when unset. Below 3 an interstitial is shown, and
                // from 3 on the subscription popup is shown instead.
                var currentday = Convert.ToInt16(Xamarin.Essentials.Preferences.Get(Constants.AppOpenedCountCurrentVersion, 1));
                if (currentday < 3)
                {
                    await System.Threading.Tasks.Task.Delay(200);
                    CrossMTAdmob.Current.ShowInterstitial();
                    // The next interstitial is loaded right after showing, so a later tab change
                    // has one ready.
                    CrossMTAdmob.Current.LoadInterstitial(Constants.InterstitialAdKey);
                }
                else
                {
                    await System.Threading.Tasks.Task.Delay(200);
                    var purchasedetails = new SubscriptionDetailsPage();
                    // Lets the popup's CheckSubscription event run ConfirmSubscription, which
                    // sends a user who still has not purchased back to the first tab.
                    purchasedetails.CheckSubscription += ConfirmSubscription;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(purchasedetails);
                }
            }
            
            if (!GroceryListPageViewed)
            {
                treeview.Nodes.Clear();
                await GenerateGroceryList();
                UpdatePromptVisibility();
                // Stays set for the life of the page, so later visits rely on OnAppearing for
                // rebuilding.
                GroceryListPageViewed = true;
            }
        }

        public void ConfirmSubscription(object sender, EventArgs e)
        {
            if (!Constants.InAppPurchased)
            {
                // The page's grandparent is cast to TabbedPage, which throws if the page is hosted
                // any other way. Selecting Children[0] moves the user off the grocery list.
                var tabbedpage = (TabbedPage)Parent.Parent;
                tabbedpage.CurrentPage = tabbedpage.Children[0];
            }
        }

    }

}
