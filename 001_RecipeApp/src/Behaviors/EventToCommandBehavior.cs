using Xamarin.Forms;

namespace RecipeApp.Behaviors
{
    /// <summary>
    /// Named only as the declaring type of MealListView.ListCountProperty.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
    }
}
