/*
 * Exercises the recipe catalogue end to end against a local Parse server. Each test starts that
 * server on a free port with results capped at three per request. Each test gets a fresh server
 * and an emptied cache, downloads or queries through ParseDatabase and App.CacheDatabase, and
 * compares the results with the sample file the server serves. The static setup points local
 * application data at a temp folder and runs the app's setup once for the whole class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RecipeApp.Data;
using RecipeApp.Helpers;
using RecipeApp.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace RecipeApp.Tests.Catalogue
{
    /// <summary>
    /// The recipe catalogue: ParseDatabase through the Parse client stand-in against the server
    /// stand-in serving the sample catalogue (com.healthapps.veganeats, class Vegan_Recipes).
    /// </summary>
    public class CatalogueTests : IDisposable
    {
        class VeganEats : IPackageName
        {
            public string PackageName => "com.healthapps.veganeats";
        }

        static CatalogueTests()
        {
            // On Unix, .NET resolves LocalApplicationData from XDG_DATA_HOME, so files kept there,
            // such as the Preferences file, land in this temp folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("recipeapp-catalogue").FullName);
            Forms.Init();
            // Registered before AppSetup.Setup, so the package name can already be resolved when
            // the app's setup runs.
            DependencyService.RegisterSingleton<IPackageName>(new VeganEats());
            AppSetup.Setup();
        }

        /// <summary>
        /// Expected values come from the server's own data file, so the tests hold no copies of
        /// recipe text; each array element is one recipe object.
        /// </summary>
        static readonly List<JObject> Sample = JArray.Parse(File.ReadAllText(Path.Combine(ParseServer.Server.DefaultDataDirectory, "Vegan_Recipes.json"))).Cast<JObject>().ToList();

        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own port and server, started
        /// in the constructor and stopped in Dispose.
        /// </summary>
        readonly int port = TestApp.FreePort();
        ParseServer.Server server;

        public CatalogueTests()
        {
            // At most 3 results per request, so the 10 sample recipes take several pages.
            server = ParseServer.Server.Start(port, maxLimit: 3);
            // Set before the client is configured, so it already names this test's server when
            // InitializeClient runs.
            Environment.SetEnvironmentVariable("PARSE_SERVER_URI", $"http://127.0.0.1:{port}/parse");
            InitializeClient(Constants.ApplicationId);
            App.CacheDatabase.DeleteAllRecipeAsync().Wait();
        }

        public void Dispose()
        {
            server.Stop();
            App.CacheDatabase.DeleteAllRecipeAsync().Wait();
        }

        static void InitializeClient(string applicationId)
        {
            Parse.ParseClient.Initialize(new Parse.ParseClient.Configuration
            {
                ApplicationID = applicationId,
                Key = Constants.Key,
                ServerURI = "https://parseapi.back4app.com",
                VersionInfo = Parse.ParseClient.Configuration.VersionInformation.Inferred
            });
        }

        [Fact]
        public async Task Download_fills_the_cache_with_every_page_of_the_catalogue()
        {
            Assert.True(await ParseDatabase.DownloadAllRecipesAsync());

            var cached = await App.CacheDatabase.GetRecipesAsync();
            // Both id lists are sorted because the order of pages and of cached rows is not
            // asserted. With three per page the ten recipes arrive as 3, 3, 3 and 1, so a missed
            // page would drop ids.
            Assert.Equal(Sample.Select(r => (string)r["objectId"]).OrderBy(id => id), cached.Select(r => r.ObjectId).OrderBy(id => id));
            var curry = cached.Single(r => r.ObjectId == (string)Sample[0]["objectId"]);
            Assert.Equal((string)Sample[0]["Name"], curry.Name);
            Assert.Equal((string)Sample[0]["Category"], curry.Category);
            Assert.Equal((string)Sample[0]["Protein"], curry.Protein);
            Assert.Equal((string)Sample[0]["Ingredients"], curry.Ingredients);
            Assert.Equal((string)Sample[0]["Directions"], curry.Directions);
        }

        [Fact]
        public async Task Category_falls_back_to_the_server_while_the_cache_is_empty()
        {
            // The cache was emptied in the constructor, so these Breakfast recipes can only come
            // from the server.
            var recipes = await App.CacheDatabase.GetCategoryRecipesAsync("Breakfast");

            Assert.Equal(new[] { "Overnight Oats with Berries", "Tofu Scramble" }, recipes.Select(r => r.Name).OrderBy(n => n));
        }

        [Theory]
        [InlineData("TACOS", new[] { "Black Bean Tacos" })]
        [InlineData("olive OIL", new[] { "Chickpea and Spinach Curry", "Lemon Garlic Roasted Broccoli", "Maple Glazed Brussels Sprouts", "Red Lentil Soup", "Tofu Scramble", "Wild Rice Stuffed Squash" })]
        [InlineData("ingredient", new string[0])]
        public async Task Search_falls_back_to_the_server_while_the_cache_is_empty(string text, string[] names)
        {
            // The cases show that matching ignores case and reaches beyond the name: no expected
            // name contains olive oil.
            var recipes = await App.CacheDatabase.SearchRecipesAsync(text);

            Assert.Equal(names, recipes.Select(r => r.Name).OrderBy(n => n));
        }

        [Theory]
        [InlineData(false, "YOUR_PARSE_APPLICATION_ID")]
        [InlineData(true, "another-application")]
        public async Task Download_gives_false_when_the_server_is_unreachable_or_refuses(bool serverRunning, string applicationId)
        {
            if (!serverRunning)
                server.Stop();
            // With the server stopped the client has nothing to reach; with it running, the other
            // application id is expected to be refused.
            InitializeClient(applicationId);

            Assert.False(await ParseDatabase.DownloadAllRecipesAsync());
            // Neither failure may leave anything in the cache.
            Assert.False(await App.CacheDatabase.CacheDataAvailabe());
        }
    }
}
