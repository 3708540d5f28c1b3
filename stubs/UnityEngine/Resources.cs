// Stand-in for the Unity engine, which can't be had here (see Object.cs).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// A blank GameObject named after the path when a blank placeholder file
        /// Resources/&lt;path&gt;.prefab lies beside the running program, else null.
        /// </summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            return File.Exists(file) ? new GameObject(Path.GetFileName(path)) : null;
        }
    }

    public class AssetBundle : Object
    {
        /// <summary>
        /// Null for a missing file; the file's contents are not read.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
        }

        /// <summary>
        /// A blank GameObject of that name.
        /// </summary>
        public Object LoadAsset(string name)
        {
            return new GameObject(name);
        }
    }
}
