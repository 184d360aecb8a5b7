// Stand-in for Syncfusion's licence provider: records the key it is given; it unlocks nothing.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static string Key { get; set; }

        public static void RegisterLicense(string key)
        {
            Key = key;
        }
    }
}
