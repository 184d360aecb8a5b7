/*
 * Xamarin.Forms page code-behind; its constructor only loads the XAML-defined layout.
 */
using Xamarin.Forms;

namespace RecipeApp.Views
{
    public partial class NutritionDetailPage : ContentPage
    {
        public NutritionDetailPage()
        {
            InitializeComponent();
        }
    }
}
