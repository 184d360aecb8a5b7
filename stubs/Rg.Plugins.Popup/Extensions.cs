// Stand-in for Rg.Plugins.Popup's Extensions namespace, which the app imports but calls nothing from.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtensions
    {
    }
}
