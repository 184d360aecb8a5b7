/*
 * Declares one call, ShortAlert, that takes the message text to show.
 */
namespace RecipeApp.Interfaces
{
    public interface IMessage
    {
        void ShortAlert(string message);
    }
}
