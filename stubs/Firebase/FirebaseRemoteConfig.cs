// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): values come from the JSON file named by FIREBASE_REMOTE_CONFIG
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.RemoteConfig
{
    public class ConfigSettings
    {
        public bool IsDeveloperMode { get; set; }
    }

    public struct ConfigValue
    {
        public string StringValue;
    }

    public static class FirebaseRemoteConfig
    {
        public static ConfigSettings Settings { get; set; } = new ConfigSettings();

        static Dictionary<string, string> fetched = new Dictionary<string, string>();
        static Dictionary<string, string> active = new Dictionary<string, string>();

        // Reads the file of key -> value (a value that is not a string is kept as its JSON text). No setting: nothing is fetched.
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            fetched = new Dictionary<string, string>();
            string path = Environment.GetEnvironmentVariable("FIREBASE_REMOTE_CONFIG");
            if (string.IsNullOrEmpty(path)) return Task.CompletedTask;
            try
            {
                foreach (var p in JObject.Parse(File.ReadAllText(path)).Properties())
                    fetched[p.Name] = p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None);
            }
            catch (Exception e)
            {
                return Task.FromException(e); // a failed fetch, as the service reports one
            }
            return Task.CompletedTask;
        }

        public static bool ActivateFetched()
        {
            active = new Dictionary<string, string>(fetched);
            return true;
        }

        public static ConfigValue GetValue(string key)
        {
            string value;
            return new ConfigValue { StringValue = active.TryGetValue(key, out value) ? value : "" };
        }
    }
}
