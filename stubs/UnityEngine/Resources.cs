// Stand-in for the Unity engine (UnityEngine): Resources, read from <dataPath>/Resources, and TextAsset
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd();   // drops a BOM
        public byte[] bytes => data;
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly string[] textExt = { ".json", ".txt", ".csv", ".bytes", ".xml" }, imageExt = { ".png", ".jpg", ".jpeg" };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();   // by file: one asset per file, as Unity
        static string Root => Path.Combine(Application.dataPath, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));

        // A TextAsset from a text file, a Sprite from an image file; null when no such file.
        public static Object Load(string path, Type systemTypeInstance)
        {
            var full = Path.Combine(Root, path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*")
                .Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full)).OrderBy(f => f, StringComparer.Ordinal))
            {
                var o = FromFile(f, systemTypeInstance);
                if (o != null) return o;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();

        // Every asset of that type in the folder and its subfolders.
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => FromFile(f, systemTypeInstance)).Where(o => o != null).ToArray();
        }

        static Object FromFile(string file, Type type)
        {
            var ext = Path.GetExtension(file).ToLowerInvariant();
            bool text = textExt.Contains(ext), image = imageExt.Contains(ext);
            // Any other file, such as audio or a prefab, gives null in this stub; Unity loads many
            // more asset types from Resources.
            if (!text && !image) return null;
            if (!loaded.TryGetValue(file, out var o))
            {
                if (text) o = new TextAsset(File.ReadAllBytes(file));
                else
                {
                    var tex = new Texture2D(1, 1);
                    tex.LoadImage(File.ReadAllBytes(file));
                    o = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    tex.name = Path.GetFileNameWithoutExtension(file);
                }
                o.name = Path.GetFileNameWithoutExtension(file);
                loaded[file] = o;
            }
            return type.IsInstanceOfType(o) ? o : null;
        }

        // Every live game object or component of that type, inactive ones too.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Engine.FindAll<T>(true).ToArray();

        internal static void Reset() => loaded.Clear();
    }
}
