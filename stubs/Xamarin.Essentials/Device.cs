// Stand-in for Xamarin.Essentials' device services: network access and the display come from settings (environment
// variables); the browser and the share sheet print what they would open or share.
using System;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None,
        Internet
    }

    public static class Connectivity
    {
        /// <summary>Internet, unless ESSENTIALS_NETWORK_ACCESS names another value (e.g. None).</summary>
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var setting = Environment.GetEnvironmentVariable("ESSENTIALS_NETWORK_ACCESS");
                return string.IsNullOrEmpty(setting) ? NetworkAccess.Internet : (NetworkAccess)Enum.Parse(typeof(NetworkAccess), setting, true);
            }
        }
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        /// <summary>In pixels.</summary>
        public double Width { get; }
        /// <summary>In pixels.</summary>
        public double Height { get; }
        /// <summary>Pixels per device-independent unit.</summary>
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>From ESSENTIALS_DISPLAY as "WIDTHxHEIGHT@DENSITY" in pixels; a 1080x1920 phone at density 3 when unset.</summary>
        public static DisplayInfo MainDisplayInfo
        {
            get
            {
                var setting = Environment.GetEnvironmentVariable("ESSENTIALS_DISPLAY");
                if (string.IsNullOrEmpty(setting))
                    return new DisplayInfo(1080, 1920, 3);
                var size = setting.Split('x', '@');
                return new DisplayInfo(double.Parse(size[0], CultureInfo.InvariantCulture), double.Parse(size[1], CultureInfo.InvariantCulture), double.Parse(size[2], CultureInfo.InvariantCulture));
            }
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine("[browser] " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) => OpenAsync(uri.AbsoluteUri, launchMode);
    }

    public class ShareTextRequest
    {
        public string Uri { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine("[share] " + request.Title + "\n" + request.Text + "\n" + request.Uri);
            return Task.CompletedTask;
        }
    }

    public static class AppInfo
    {
        /// <summary>The version of the program that was started.</summary>
        public static string VersionString => Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
    }
}
