/*
 * Loads one named asset from an asset bundle file on disk and hands it to the caller's handler
 * before Load returns.
 */
using System;
using UnityEngine;

namespace UIFramework.ResLoader
{
    /// <summary>
    /// Loads an asset by name from an asset bundle file.
    /// </summary>
    public class AssetBundleLoader : ISourceLoader
    {
        private readonly string _assetbundlePath;
        private readonly string _assetName;

        public AssetBundleLoader(string assetbundlePath, string assetName)
        {
            _assetbundlePath = assetbundlePath;
            _assetName = assetName;
        }

        public void Load(Action<UnityEngine.Object> handler)
        {
            // The bundle file is opened again on each Load call, since no bundle is kept in a
            // field between calls.
            handler(AssetBundle.LoadFromFile(_assetbundlePath).LoadAsset(_assetName));
        }
    }
}
