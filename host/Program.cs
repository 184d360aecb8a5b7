// The start: does the phone's part for the recipe app and no more. It registers the app's DependencyService
// interfaces, starts the Android platform stand-in, loads the app, prints the screen and reads typed commands.
using System;
using System.IO;
using System.Linq;
using Plugin.Badge.Abstractions;
using RecipeApp;
using RecipeApp.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RecipeHost
{
    /// <summary>
    /// Hands the package id from the command line to the app through IPackageName.
    /// </summary>
    class Package : IPackageName
    {
        public Package(string packageName) => PackageName = packageName;

        public string PackageName { get; }
    }

    class FileHelper : IFileHelper
    {
        /// <summary>
        /// Files land in the current OS user's local application data folder under the plain file
        /// name.
        /// </summary>
        public string GetLocalFilePath(string fileName) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), fileName);
    }

    class Message : IMessage
    {
        public void ShortAlert(string message) => Console.WriteLine("(toast) " + message);
    }

    class AppRating : IAppRating
    {
        public void PromptRating() => Console.WriteLine("(rating prompt)");
    }

    static class Program
    {
        /// <summary>
        /// Shown at start and again for any command that matches no form below.
        /// </summary>
        const string Help = "commands: <n> tap line n | <n> <text> type text into line n (\"\" clears it) | tab <n> | menu | back | down <n>, up <n> scroll the list of row n | (empty) show again | quit";

        static int Main(string[] args)
        {
            // Exactly one argument is required; otherwise the usage is printed and the exit code
            // is 2.
            if (args.Length != 1)
            {
                Console.WriteLine("usage: host <package id>   (a brand of AppSetup, e.g. com.healthapps.veganeats)");
                return 2;
            }
            // These are registered before PhoneScreen.Start builds the App, so they are already in
            // place whatever the app asks DependencyService for while it starts.
            DependencyService.RegisterSingleton<IPackageName>(new Package(args[0]));
            DependencyService.RegisterSingleton<IFileHelper>(new FileHelper());
            DependencyService.RegisterSingleton<IMessage>(new Message());
            DependencyService.RegisterSingleton<IAppRating>(new AppRating());
            Forms.Init();
            PhoneScreen.Start(() => new App());
            Console.WriteLine(Help);
            // Each turn waits for the screen to settle, prints it, then reads and runs one
            // command. The loop ends on quit, q, end of input, or when PhoneScreen reports
            // HasQuit.
            while (!PhoneScreen.HasQuit)
            {
                try
                {
                    PhoneScreen.WaitIdle();
                    Print();
                }
                catch (InvalidOperationException e)
                {
                    // Shown once; the next command is read as usual.
                    Console.WriteLine("! " + e.Message);
                }
                Console.Write("> ");
                var line = Console.ReadLine();
                // ReadLine gives null at end of input, for example when a piped command file runs
                // out, and that ends the loop like quit.
                if (line == null || line.Trim() == "quit" || line.Trim() == "q")
                    break;
                try
                {
                    Run(line.Trim());
                }
                catch (Exception e) when (e is InvalidOperationException || e is ArgumentException || e is FormatException)
                {
                    Console.WriteLine("! " + e.Message);
                }
            }
            return 0;
        }

        static void Run(string command)
        {
            // The command is split at the first space only, so "3 hello world" gives "3" and
            // "hello world".
            var parts = command.Split(new[] { ' ' }, 2);
            // An empty command does nothing, and the loop prints the screen again.
            if (command.Length == 0)
                return;
            if (parts[0] == "tab" && parts.Length == 2)
                PhoneScreen.SwitchTab(int.Parse(parts[1]) - 1);
            else if ((parts[0] == "down" || parts[0] == "up") && parts.Length == 2)
                PhoneScreen.Scroll(Line(int.Parse(parts[1])), parts[0] == "down");
            else if (command == "menu")
                PhoneScreen.OpenMenu();
            else if (command == "back")
            {
                if (!PhoneScreen.Back())
                    Console.WriteLine("(back would leave the app)");
            }
            else if (int.TryParse(parts[0], out int number))
            {
                if (parts.Length == 2)
                    PhoneScreen.Type(Line(number), parts[1] == "\"\"" ? "" : parts[1]);
                else
                    PhoneScreen.Tap(Line(number));
            }
            else
                Console.WriteLine(Help);
        }

        static ScreenItem Line(int number)
        {
            var items = PhoneScreen.Items;
            if (number < 1 || number > items.Count)
                throw new ArgumentException("No line " + number + ".");
            return items[number - 1];
        }

        static void Print()
        {
            var items = PhoneScreen.Items;
            Console.WriteLine();
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                var text = item.Text;
                // A tab row shows its page's badge in parentheses. For a NavigationPage the badge
                // is read from its root page.
                if (item.Kind == "tab" && item.Target is Page tab)
                {
                    var badge = TabBadge.GetBadgeText((tab as NavigationPage)?.RootPage ?? tab);
                    if (!string.IsNullOrEmpty(badge))
                        text += " (" + badge + ")";
                }
                // The number is right-aligned in 3 characters, the row is indented two spaces per
                // Depth, and Kind is padded to 8. For example, row 4 at depth 1, kind "button",
                // text "Save" prints as "  4.   button   Save".
                Console.WriteLine($"{i + 1,3}. {new string(' ', item.Depth * 2)}{item.Kind,-8} {text}");
            }
        }
    }
}
