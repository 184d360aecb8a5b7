namespace RecipeApp.Interfaces
{
    /// <summary>
    /// The platform's package id; it picks the brand in AppSetup and prefixes the database files.
    /// </summary>
    public interface IPackageName
    {
        string PackageName { get; }
    }
}
