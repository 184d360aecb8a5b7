/*
 * Plain holder for two string settings: an app color and title.
 */
namespace RecipeApp.Models
{
    public class AppSettingsModel
    {
        public string AppColor { get; set; }
        public string AppTitle { get; set; }
    }
}
