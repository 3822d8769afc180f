// Stands in for the Unity engine: Resources and AssetBundle. The art is not shipped: what is looked up and not found is a
// blank placeholder of the asked type (a placeholder prefab for a GameObject or a component). Files that are shipped load
// with their content: Resources.Load("a/b") reads Game_Data/Resources/a/b.* and an asset bundle is a zip archive of named
// files; the extension tells the kind (.txt .bytes .json .xml .lua text, .png .jpg texture, .wav .ogg .mp3 clip,
// .anim clip, .mat material, .ttf font, anything else a prefab).
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // the engine hands out one instance of an asset
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            string key = path + "|" + systemTypeInstance.FullName;
            if (!loaded.TryGetValue(key, out asset) || asset == null) loaded[key] = asset = Find(path, systemTypeInstance);
            return asset;
        }

        static Object Find(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(Application.dataPath, "Resources");
            string dir = Path.GetDirectoryName(Path.Combine(folder, path)), file = Path.GetFileName(path);
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir, file + ".*"))
                {
                    Object asset = Assets.FromFile(Path.GetFileNameWithoutExtension(f), Path.GetExtension(f), File.ReadAllBytes(f), systemTypeInstance);
                    if (asset != null) return asset;
                }
            return Assets.Placeholder(file, systemTypeInstance);
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    static class Assets
    {
        // the asset in a shipped file, or null if the file is not of the asked type
        public static Object FromFile(string name, string extension, byte[] bytes, Type type)
        {
            Object asset;
            switch (extension.ToLowerInvariant())
            {
                case ".txt": case ".bytes": case ".json": case ".xml": case ".lua": case ".csv": case ".html": case ".htm": case ".yaml":
                    asset = new TextAsset(bytes); break;
                case ".png": case ".jpg": case ".jpeg":
                    Texture2D tex = Texture2D.Blank(name); tex.LoadImage(bytes); asset = tex; break;
                default:
                    Type kind = Kind(extension);
                    if (kind == typeof(GameObject) && typeof(Component).IsAssignableFrom(type)) kind = type;
                    return type.IsAssignableFrom(kind) || kind == type ? Placeholder(name, kind) : null;
            }
            asset.name = name;
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        static Type Kind(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".wav": case ".ogg": case ".mp3": return typeof(AudioClip);
                case ".anim": return typeof(AnimationClip);
                case ".mat": return typeof(Material);
                case ".ttf": case ".otf": return typeof(Font);
                default: return typeof(GameObject);
            }
        }

        // a blank asset of the asked type, standing in for art that is not shipped; null for a text that is not there
        public static Object Placeholder(string name, Type type)
        {
            if (type == typeof(TextAsset)) return null;
            if (typeof(Texture).IsAssignableFrom(type)) return Texture2D.Blank(name);
            if (type == typeof(AudioClip)) return AudioClip.Blank(name);
            if (type == typeof(AnimationClip)) return new AnimationClip { name = name };
            if (type == typeof(Material)) return new Material(Shader.Find("Unlit/Transparent Colored")) { name = name };
            if (type == typeof(Font)) return new Font(name);
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return Prefab(name).GetComponent(type);
            if (type == typeof(GameObject) || type == typeof(Object)) return Prefab(name);
            return null;
        }

        // a placeholder prefab: an asset that Instantiate copies; it is not in the scene and gets no messages
        static GameObject Prefab(string name)
        {
            GameObject go = GameObject.Placeholder(name);
            go.transform.Detach();
            go.asset = true;
            Layout.Build(go);
            return go;
        }
    }

    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, KeyValuePair<string, byte[]>> files = new Dictionary<string, KeyValuePair<string, byte[]>>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> order = new List<string>();
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // a bundle's bytes are a zip archive of named files; other bytes give an empty bundle whose assets are all placeholders
        internal static AssetBundle FromBytes(byte[] bytes)
        {
            AssetBundle bundle = new AssetBundle();
            try
            {
                using (ZipFile zip = ZipFile.Read(new MemoryStream(bytes)))
                    foreach (ZipEntry e in zip)
                    {
                        if (e.IsDirectory) continue;
                        MemoryStream content = new MemoryStream();
                        e.Extract(content);
                        string key = Path.GetFileNameWithoutExtension(e.FileName);
                        bundle.files[key] = new KeyValuePair<string, byte[]>(Path.GetExtension(e.FileName), content.ToArray());
                        bundle.order.Add(key);
                    }
            }
            catch (ZipException) { }
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return new AssetBundleCreateRequest(FromBytes(binary)); }

        // the first file; a blank bundle (art not shipped) has a blank main asset: an empty text
        public Object mainAsset { get { return order.Count > 0 ? LoadAsset(order[0]) : blankMain ?? (blankMain = new TextAsset(new byte[0]) { name = name }); } }
        Object blankMain;

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public Object LoadAsset(string name, Type type)
        {
            string key = Path.GetFileNameWithoutExtension(name ?? "");
            Object asset;
            if (loaded.TryGetValue(key + "|" + type.FullName, out asset) && asset != null) return asset;
            KeyValuePair<string, byte[]> file;
            if (files.TryGetValue(key, out file)) asset = Assets.FromFile(key, file.Key, file.Value, type);
            return loaded[key + "|" + type.FullName] = asset ?? Assets.Placeholder(key, type);
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest(LoadAsset(name, type)); }

        public Object[] LoadAllAssets(Type type)
        {
            List<Object> all = new List<Object>();
            foreach (string key in order)
            {
                Object asset = Assets.FromFile(key, files[key].Key, files[key].Value, type);
                if (asset != null) all.Add(asset);
            }
            return all.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects) { files.Clear(); order.Clear(); loaded.Clear(); }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal readonly AssetBundle bundle;
        internal AssetBundleCreateRequest(AssetBundle bundle) { this.bundle = bundle; }
        public AssetBundle assetBundle { get { return bundle; } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) { this.asset = asset; }
        public Object asset { get; private set; }
    }
}
