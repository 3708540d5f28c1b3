/*
 * Window whose view is rooted under the 3D canvas during initialization; its constructors only
 * pass the prefab source and optional view to the base.
 */
using UnityEngine;

namespace UIFramework.UI
{
    public class Window3D : Window
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Assigned after base initialization, so this root replaces any root set there.
            View.UiRoot = CanvasManager.Canvas3D;
        }

        public Window3D(string prefab, IWindowView view = null)
            : base(prefab, view)
        {
        }

        public Window3D(string assetbundlePath, string assetName, IWindowView view = null)
            : base(assetbundlePath, assetName, view)
        {
        }

        public Window3D(Object prefab, IWindowView view = null)
            : base(prefab, view)
        {
        }
    }
}
