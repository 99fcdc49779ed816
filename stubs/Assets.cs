// Stand-in for the Unity engine's asset loading: AssetBundle, TextAsset, Resources and WWW (not the engine; a plain version that lets the game's code run).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// A bundle of assets, kept on disk as a folder of plain text files: one file per text asset, named
    /// after the asset (e.g. config.unity3d/UnitConfig.json holds the asset "UnitConfig").
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly string _folder;
        private bool _unloaded;

        private AssetBundle(string folder)
        {
            _folder = folder;
            name = Path.GetFileName(folder.TrimEnd('/', '\\'));
        }

        /// <summary>The bundle kept in the folder at <paramref name="path"/>, or null when there is no such folder.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            return Directory.Exists(path) ? new AssetBundle(path) : null;
        }

        /// <summary>
        /// The text asset named <paramref name="name"/> (file name without extension; an exact match is
        /// preferred, else one differing only in case), or null when there is none, when
        /// <typeparamref name="T"/> cannot hold a TextAsset, or once the bundle is unloaded.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (_unloaded || !typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                return null;
            }
            string[] files = Directory.GetFiles(_folder);
            Array.Sort(files, StringComparer.Ordinal);
            string file = Array.Find(files, f => Path.GetFileNameWithoutExtension(f) == name)
                ?? Array.Find(files, f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
            if (file == null)
            {
                return null;
            }
            TextAsset asset = new TextAsset(File.ReadAllText(file));
            asset.name = Path.GetFileNameWithoutExtension(file);
            return (T)(Object)asset;
        }

        /// <summary>Closes the bundle; later loads from it return null. Text already read stays valid.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            _unloaded = true;
        }
    }

    /// <summary>A text file asset.</summary>
    public class TextAsset : Object
    {
        private readonly string _text;

        public TextAsset(string text)
        {
            _text = text;
        }

        public string text => _text;
    }

    /// <summary>
    /// Assets under the Resources folder beside the program. The project's art is not shipped: a file
    /// there stands for a prefab of its name and loads as a blank GameObject, and the sprites are blank
    /// PNG files.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        /// <summary>The blank prefab of that path, the same object each time; null when there is none.</summary>
        public static Object Load(string path)
        {
            GameObject prefab;
            if (!_prefabs.TryGetValue(path, out prefab))
            {
                string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                string name = Path.GetFileName(path);
                if (!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
                {
                    return null;
                }
                prefab = new GameObject(name);
                _prefabs[path] = prefab;
            }
            return prefab;
        }

        /// <summary>
        /// The sprites of the PNG files in the Resources folder <paramref name="path"/>, by file name, each
        /// covering its whole picture; empty for any other asset type or when the folder is missing.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!typeof(T).IsAssignableFrom(typeof(Sprite)) || !Directory.Exists(folder))
            {
                return new T[0];
            }
            string[] files = Directory.GetFiles(folder, "*.png");
            Array.Sort(files, StringComparer.Ordinal);
            T[] sprites = new T[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                Texture2D texture = Texture2D.FromPNG(File.ReadAllBytes(files[i]));
                Sprite sprite = new Sprite { texture = texture, textureRect = new Rect(0, 0, texture.width, texture.height) };
                sprite.name = Path.GetFileNameWithoutExtension(files[i]);
                sprites[i] = (T)(Object)sprite;
            }
            return sprites;
        }
    }

    /// <summary>A web download; present only as a type, nothing is fetched.</summary>
    public class WWW
    {
        private readonly string _url;

        public WWW(string url)
        {
            _url = url;
        }

        public string url => _url;
    }
}
