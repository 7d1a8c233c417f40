// Stand-in for UnityEngine.PlayerPrefs (Unity engine): persisted as JSON in persistentDataPath/PlayerPrefs.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object s_Lock = new object();
        static string s_LoadedFrom;
        static Dictionary<string, int> s_Ints;
        static Dictionary<string, float> s_Floats;
        static Dictionary<string, string> s_Strings;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        // Loads the file on first use and again whenever persistentDataPath points elsewhere.
        static void Ensure()
        {
            var path = FilePath;
            if (path == s_LoadedFrom)
                return;
            s_LoadedFrom = path;
            s_Ints = new Dictionary<string, int>();
            s_Floats = new Dictionary<string, float>();
            s_Strings = new Dictionary<string, string>();
            if (!File.Exists(path))
                return;
            try
            {
                var root = JsonNode.Parse(File.ReadAllText(path)) as JsonObject;
                if (root == null)
                    return;
                if (root["int"] is JsonObject ints)
                {
                    foreach (var p in ints)
                        s_Ints[p.Key] = p.Value.GetValue<int>();
                }
                if (root["float"] is JsonObject floats)
                {
                    foreach (var p in floats)
                        s_Floats[p.Key] = p.Value.GetValue<float>();
                }
                if (root["string"] is JsonObject strings)
                {
                    foreach (var p in strings)
                        s_Strings[p.Key] = p.Value.GetValue<string>();
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message);
            }
        }

        static void Write()
        {
            var root = new JsonObject();
            var ints = new JsonObject();
            foreach (var p in s_Ints)
                ints[p.Key] = p.Value;
            var floats = new JsonObject();
            foreach (var p in s_Floats)
                floats[p.Key] = p.Value;
            var strings = new JsonObject();
            foreach (var p in s_Strings)
                strings[p.Key] = p.Value;
            root["int"] = ints;
            root["float"] = floats;
            root["string"] = strings;
            File.WriteAllText(s_LoadedFrom, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        static void Set<T>(Dictionary<string, T> target, string key, T value)
        {
            lock (s_Lock)
            {
                Ensure();
                s_Ints.Remove(key);
                s_Floats.Remove(key);
                s_Strings.Remove(key);
                target[key] = value;
                // Every change rewrites the whole file at once. Unity keeps changes in memory and
                // writes them on PlayerPrefs.Save or when the application quits.
                Write();
            }
        }

        static T Get<T>(Func<Dictionary<string, T>> target, string key, T defaultValue)
        {
            lock (s_Lock)
            {
                Ensure();
                T value;
                return target().TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public static void SetInt(string key, int value)
        {
            lock (s_Lock)
            {
                Ensure();
                Set(s_Ints, key, value);
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Get(() => s_Ints, key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            lock (s_Lock)
            {
                Ensure();
                Set(s_Strings, key, value ?? "");
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(() => s_Strings, key, defaultValue);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static bool HasKey(string key)
        {
            lock (s_Lock)
            {
                Ensure();
                return s_Ints.ContainsKey(key) || s_Floats.ContainsKey(key) || s_Strings.ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (s_Lock)
            {
                Ensure();
                s_Ints.Remove(key);
                s_Floats.Remove(key);
                s_Strings.Remove(key);
                Write();
            }
        }
    }
}
