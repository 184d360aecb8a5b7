// Stand-in for Xamarin.Essentials' Preferences: key/value settings kept in a file under local application data,
// so they last from one start to the next. The path follows LocalApplicationData on every call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "xamarin.essentials", "preferences");

        // One "key<TAB>value" line per preference.
        static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            }
            return values;
        }

        static void Save(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, values.Select(v => v.Key + "\t" + v.Value));
        }

        static void Put(string key, string value)
        {
            var values = Load();
            values[key] = value;
            Save(values);
        }

        public static bool ContainsKey(string key) => Load().ContainsKey(key);

        public static void Remove(string key)
        {
            var values = Load();
            if (values.Remove(key))
                Save(values);
        }

        /// <summary>
        /// Only bool and int overloads exist in this stub; Xamarin.Essentials also has string,
        /// long, double, float and DateTime ones, and overloads taking a sharedName.
        /// </summary>
        public static bool Get(string key, bool defaultValue) => Load().TryGetValue(key, out var value) ? bool.Parse(value) : defaultValue;

        public static int Get(string key, int defaultValue) => Load().TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static void Set(string key, bool value) => Put(key, value.ToString());

        public static void Set(string key, int value) => Put(key, value.ToString(CultureInfo.InvariantCulture));
    }
}
