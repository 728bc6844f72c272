// Stand-in for part of the Unity engine: Resources (the Resources folder beside the program), TextAsset,
// ResourceRequest and AssetBundle.
//
// Resources.Load(path) takes the first file (by ordinal name) in the folder of the path whose name without
// extension matches: a .prefab file gives a GameObject template, a .controller file a RuntimeAnimatorController
// with placeholder clips (formats in PrefabReader.cs), other text files
// give a TextAsset, and when AudioClip, Texture/Texture2D or Material is asked for, any file of that name gives
// a blank placeholder of that type named after the file. Nothing at the path gives null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string _text;

        internal TextAsset(string text)
        {
            _text = text;
        }

        public string text
        {
            get { return _text; }
        }
    }

    public sealed class AssetBundle : Object
    {
        private AssetBundle()
        {
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class Resources
    {
        private static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();
        // one template per prefab file
        private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // done on the next frame
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            // the file is read at once, so the request is done when it is made
            return new ResourceRequest { asset = Load<T>(path), isDone = true };
        }

        private static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string key = type.FullName + ":" + path;
            Object cached;
            if (_cache.TryGetValue(key, out cached) && cached != null)
            {
                return cached;
            }
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            string file = Path.GetFileName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
            {
                if (Path.GetFileNameWithoutExtension(f) != file)
                {
                    continue;
                }
                Object asset = MakeAsset(f, type);
                if (asset != null)
                {
                    _cache[key] = asset;
                    return asset;
                }
            }
            return null;
        }

        private static Object MakeAsset(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            if (type == typeof(AudioClip) || type == typeof(Texture) || type == typeof(Texture2D) || type == typeof(Material))
            {
                Object placeholder = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
                placeholder.name = name;
                return placeholder;
            }
            Object asset;
            if (ext == ".prefab")
            {
                GameObject prefab;
                if (!_prefabs.TryGetValue(file, out prefab))
                {
                    prefab = PrefabReader.Read(file);
                    _prefabs[file] = prefab;
                }
                asset = prefab;
            }
            else if (ext == ".controller")
            {
                asset = PrefabReader.ReadController(file);
                asset.name = name;
            }
            else
            {
                asset = new TextAsset(File.ReadAllText(file));
                asset.name = name;
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
