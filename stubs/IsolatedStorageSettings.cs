// Stands in for the Windows Phone SDK's isolated storage settings: kept in a small JSON file beside
// the program, read at first use and written by Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace System.IO.IsolatedStorage
{
    public class IsolatedStorageSettings
    {
        private static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "IsolatedStorageSettings.json");
        private static IsolatedStorageSettings applicationSettings;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new IsolatedStorageSettings();
                    if (File.Exists(FilePath))
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
                            applicationSettings.values.Add(pair.Key, pair.Value);
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Add(string key, object value)
        {
            values.Add(key, value);
        }

        public bool Remove(string key)
        {
            return values.Remove(key);
        }

        public void Save()
        {
            // Every value is saved as its ToString text and comes back as a string after a
            // restart, where the phone's settings keep each value's type.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values.ToDictionary(pair => pair.Key, pair => pair.Value?.ToString())));
        }
    }
}
