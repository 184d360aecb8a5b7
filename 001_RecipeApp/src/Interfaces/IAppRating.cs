/*
 * Declares a single PromptRating call that takes no arguments and returns nothing.
 */
namespace RecipeApp.Interfaces
{
    public interface IAppRating
    {
        void PromptRating();
    }
}
