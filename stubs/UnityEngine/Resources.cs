// Stand-in for UnityEngine.Resources: loads assets from Resources/ beside the assemblies.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_Extensions = { ".prefab", ".mat", ".png", ".anim", ".wav", ".txt", ".bytes" };
        static readonly Type[] s_Types = { typeof(GameObject), typeof(Material), typeof(Texture2D), typeof(AnimationClip), typeof(AudioClip), typeof(TextAsset), typeof(TextAsset) };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // The same path gives the same asset until Time.Reset; a missing file gives null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Type want = systemTypeInstance ?? typeof(Object);
            bool component = typeof(Component).IsAssignableFrom(want);
            for (int i = 0; i < s_Extensions.Length; i++)
            {
                if (!want.IsAssignableFrom(s_Types[i]) && !(component && s_Types[i] == typeof(GameObject))) continue;
                string file = Path.Combine(Root, path.Replace('/', Path.DirectorySeparatorChar) + s_Extensions[i]);
                if (!s_Cache.TryGetValue(file, out Object asset))
                {
                    if (!File.Exists(file)) continue;
                    asset = Read(file, s_Extensions[i]);
                    s_Cache[file] = asset;
                }
                if (component) return ((GameObject)asset).GetComponent(want);
                return asset;
            }
            return null;
        }

        static Object Read(string file, string ext)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset;
            switch (ext)
            {
                case ".prefab": return ViewReader.Read(file, name);
                // Material, texture, animation and audio files are never opened here; each gives
                // an empty asset named after the file, whereas Unity loads their contents.
                case ".mat": asset = new Material(); break;
                case ".png": asset = new Texture2D(); break;
                case ".anim": asset = new AnimationClip(); break;
                case ".wav": asset = new AudioClip(); break;
                default: asset = new TextAsset(File.ReadAllBytes(file)); break;
            }
            asset.name = name;
            return asset;
        }

        internal static void ClearCache() { s_Cache.Clear(); }
    }
}
