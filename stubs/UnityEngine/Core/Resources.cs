// Stand-in for Unity's Resources and TextAsset: text files under <app folder>/Resources; every other asset is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> sCache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (sCache.TryGetValue((path, systemTypeInstance), out Object cached) && cached) return cached;
            Object asset = Create(path, systemTypeInstance);
            if (asset != null) sCache[(path, systemTypeInstance)] = asset;
            return asset;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var entry in sCache.Where(e => ReferenceEquals(e.Value, assetToUnload)).ToList()) sCache.Remove(entry.Key);
        }

        internal static void Clear() => sCache.Clear();

        private static Object Create(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault(f => !f.EndsWith(".meta")) : null;
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = name };
                if (type == typeof(TextAsset)) return null;
            }
            // A path with no asset still yields an empty placeholder here, where Unity's Load
            // returns null; for a component type other than Transform the GameObject itself comes
            // back, which Load<T> turns into null.
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // A prefab: an empty object in no scene, named after the path's last segment.
                var prefab = new GameObject(name, true);
                prefab.Attach(new Transform());
                return type == typeof(Object) ? prefab : prefab.GetComponent(type) ?? (Object)prefab;
            }
            // Any other Object type gets a blank instance built with default arguments, even
            // though no such asset exists.
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            ConstructorInfo ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderBy(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null) return null;
            object[] args = ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            var blank = (Object)ctor.Invoke(args);
            blank.name = name;
            return blank;
        }
    }
}
