// Stand-in for Xamarin.Essentials' Preferences: the values are kept as invariant text in preferences.json in the
// phone's data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly object gate = new object();

        private static string FilePath => Path.Combine(FileSystem.Root, "preferences.json");

        public static bool ContainsKey(string key) => Load().ContainsKey(key);

        public static void Remove(string key) => Change(values => values.Remove(key));

        public static void Clear() => Change(values => values.Clear());

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, text => text);
        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, bool.Parse);
        public static int Get(string key, int defaultValue) => Get(key, defaultValue, text => int.Parse(text, CultureInfo.InvariantCulture));
        public static long Get(string key, long defaultValue) => Get(key, defaultValue, text => long.Parse(text, CultureInfo.InvariantCulture));
        public static double Get(string key, double defaultValue) => Get(key, defaultValue, text => double.Parse(text, CultureInfo.InvariantCulture));
        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, text => DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture)));

        public static void Set(string key, string value) => Change(values => { if (value == null) values.Remove(key); else values[key] = value; });
        public static void Set(string key, bool value) => Set(key, value.ToString());
        public static void Set(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void Set(string key, long value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void Set(string key, double value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void Set(string key, DateTime value) => Set(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));

        private static T Get<T>(string key, T defaultValue, Func<string, T> parse) =>
            Load().TryGetValue(key, out var text) ? parse(text) : defaultValue;

        private static Dictionary<string, string> Load()
        {
            lock (gate)
            {
                return File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
            }
        }

        private static void Change(Action<Dictionary<string, string>> change)
        {
            lock (gate)
            {
                var values = Load();
                change(values);
                Directory.CreateDirectory(FileSystem.Root);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }
    }
}
