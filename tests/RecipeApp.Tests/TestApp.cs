using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using RecipeApp.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

// The app, its databases and the platform stand-in are process-wide: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RecipeApp.Tests
{
    /// <summary>
    /// Starts the app as host/ does: the platform stand-in, the app's four platform services and
    /// the sample catalogue (com.healthapps.veganeats) served by the server stand-in.
    /// </summary>
    public static class TestApp
    {
        public const string Brand = "com.healthapps.veganeats";

        /// <summary>What IMessage.ShortAlert was given.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>How often IAppRating.PromptRating was called.</summary>
        public static int RatingPrompts;

        static ParseServer.Server server;
        static string serverUri;

        class Platform : IPackageName, IFileHelper, IMessage, IAppRating
        {
            public string PackageName => Brand;
            public string GetLocalFilePath(string fileName) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), fileName);
            public void ShortAlert(string message) => Messages.Add(message);
            public void PromptRating() => RatingPrompts++;
        }

        /// <summary>
        /// A fresh install: no databases, no preferences. Unless it is the first start, the
        /// onboarding is taken as done and the catalogue is in the cache, as after it.
        /// </summary>
        public static void Install(bool firstStart = false)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("recipeapp-tests").FullName);
            Messages.Clear();
            RatingPrompts = 0;
            ServerUp(true);
            var platform = new Platform();
            DependencyService.RegisterSingleton<IPackageName>(platform);
            DependencyService.RegisterSingleton<IFileHelper>(platform);
            DependencyService.RegisterSingleton<IMessage>(platform);
            DependencyService.RegisterSingleton<IAppRating>(platform);
            Forms.Init();
            ForgetDatabases();
            if (!firstStart)
            {
                Helpers.AppSetup.Setup();
                Parse.ParseClient.Initialize(new Parse.ParseClient.Configuration { ApplicationID = Constants.ApplicationId, Key = Constants.Key });
                if (!Data.ParseDatabase.DownloadAllRecipesAsync().Result)
                    throw new InvalidOperationException("the sample catalogue could not be downloaded");
                Preferences.Set("FirstUse", true);
            }
            Restart();
        }

        /// <summary>The app is started again on what the last start left.</summary>
        public static void Restart()
        {
            ForgetDatabases();
            PhoneScreen.Start(() => new App());
            PhoneScreen.WaitIdle();
        }

        /// <summary>
        /// Waits until the screen shows what the condition asks; what the app does after a delay or
        /// off the UI thread (database work) is waited for, not slept for.
        /// </summary>
        public static void Until(Func<bool> condition) => Xunit.Assert.True(PhoneScreen.RunUntil(condition, TimeSpan.FromSeconds(30)));

        /// <summary>A port on this machine that nothing listens on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Starts or stops the catalogue server stand-in.</summary>
        public static void ServerUp(bool up)
        {
            if (up && server == null)
            {
                int port = FreePort();
                server = ParseServer.Server.Start(port);
                serverUri = $"http://127.0.0.1:{port}/parse";
            }
            else if (!up && server != null)
            {
                server.Stop();
                server = null;
            }
            // Set again each time: other tests point the client elsewhere.
            if (up)
                Environment.SetEnvironmentVariable("PARSE_SERVER_URI", serverUri);
        }

        // A new process has none of the app's static databases open.
        static void ForgetDatabases()
        {
            foreach (var field in typeof(App).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (field.FieldType.Namespace == "RecipeApp.Data")
                    field.SetValue(null, null);
        }
    }
}
