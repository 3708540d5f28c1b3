using System;
using UnityEngine;

namespace UIFramework.ResLoader
{
    /// <summary>
    /// Loads a prefab from Unity's Resources folders by its path.
    /// </summary>
    public class ResourcesLoader : ISourceLoader
    {
        private readonly string _path;

        public ResourcesLoader(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Hands null to the handler when there is no resource at the path.
        /// </summary>
        public void Load(Action<UnityEngine.Object> handler)
        {
            handler(Resources.Load(_path));
        }
    }
}
