// Stand-in for UnityEngine.Resources: loads assets from the Resources folder beside the program (text, bytes, fonts, images, Spine skeletons).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> Loaded = new Dictionary<(string, Type), Object>();

        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            lock (Loaded)
            {
                if (Loaded.TryGetValue((path, systemTypeInstance), out var cached) && cached)
                {
                    return cached;
                }
                var file = Find(path);
                if (file == null)
                {
                    return null;
                }
                var asset = Read(file, systemTypeInstance);
                if (asset != null)
                {
                    asset.name = Path.GetFileNameWithoutExtension(file);
                    Loaded[(path, systemTypeInstance)] = asset;
                }
                return asset;
            }
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.AllLive<T>();

        private static string Find(string path)
        {
            var full = Path.Combine(Root, path.Replace('/', Path.DirectorySeparatorChar));
            var folder = Path.GetDirectoryName(full);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            var name = Path.GetFileName(full);
            var files = Directory.GetFiles(folder).Where(f => !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)).ToArray();
            // A path that keeps its extension matches here first, and one without it matches any
            // file of that base name. Unity wants the extension left off.
            return files.FirstOrDefault(f => Path.GetFileName(f) == name)
                ?? files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
        }

        private static Object Read(string file, Type type)
        {
            var bytes = File.ReadAllBytes(file);
            var ext = Path.GetExtension(file).ToLowerInvariant();
            if (type == typeof(Font) || (type == typeof(Object) && (ext == ".ttf" || ext == ".otf")))
            {
                return ext == ".ttf" || ext == ".otf" ? new Font(Path.GetFileNameWithoutExtension(file), bytes) : null;
            }
            if (type == typeof(TMPro.TMP_FontAsset))
            {
                return ext == ".ttf" || ext == ".otf" ? TMPro.TMP_FontAsset.CreateFontAsset(new Font(Path.GetFileNameWithoutExtension(file), bytes)) : null;
            }
            if (type == typeof(Spine.Unity.SkeletonDataAsset))
            {
                return ext == ".json" ? Spine.Unity.SkeletonDataAsset.FromJson(new TextAsset(bytes)) : null;
            }
            if (type == typeof(Texture2D) || type == typeof(Texture) || (type == typeof(Object) && ext == ".png"))
            {
                var texture = new Texture2D(2, 2);
                return texture.LoadImage(bytes) ? texture : null;
            }
            if (type == typeof(Sprite))
            {
                var texture = new Texture2D(2, 2);
                // Any PNG loads as a Sprite over the whole texture, with its pivot at the centre,
                // whatever import settings Unity would have applied.
                return texture.LoadImage(bytes) ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)) : null;
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                return new TextAsset(bytes);
            }
            return null;
        }
    }
}
