/*
 * Declares one call that turns a file name into a local file path string.
 */
namespace RecipeApp.Interfaces
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string fileName);
    }
}
