// Part of the stand-ins in stubs/: reads the folders and files that the README's settings name,
// from the environment first, then from the program's config file.
using System;
using System.Configuration;
using System.IO;

namespace Stubs
{
    public static class StubSetting
    {
        /// <summary>The full path that setting <paramref name="key"/> names, or <paramref name="fallback"/> beside the program.</summary>
        public static string Path(string key, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(key);
            if (string.IsNullOrEmpty(value)) value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value)) value = fallback;
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
        }
    }
}
