/*
 * Routes to the platform effect registered under the matching group-qualified ID string.
 */
using Xamarin.Forms;

namespace RecipeApp.Effects
{
    public class SearchBarBackgroundEffect : RoutingEffect
    {
        public SearchBarBackgroundEffect() : base("RecipeApp.SearchBarBackgroundEffect")
        {
        }
    }
}
