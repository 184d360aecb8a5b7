/*
 * Lets shared Xamarin.Forms views attach the platform effect registered under this ID.
 */
using Xamarin.Forms;

namespace RecipeApp.Effects
{
    public class NoShiftEffect : RoutingEffect
    {
        public NoShiftEffect() : base("RecipeApp.NoShiftEffect")
        {
        }
    }
}
