/*
 * Reorders the window views of one activity by their Layer values when a window's layer is set.
 */
using Autofac;
using System.Collections.Generic;
using UIFramework.UI.Manager;

namespace UIFramework.UI
{
    [RegisterAttribute(Singleton = true)]
    class LayerManager : ILayerManager
    {
        readonly IWindowManager _windowMgr;
        public LayerManager(IWindowManager windowManager)
        {
            _windowMgr = windowManager;
        }

        public void SetLayer(IWindow window, int layer)
        {
            if (window == null)
                throw new System.ArgumentException("LayerManager SetLayer window is null!");
            // The layer argument is not read. A 3D window gathers only the 3D windows of its
            // activity; any other window gathers every window of the activity.
            var datas = _windowMgr.GetWindows((window is Window3D), window.Activity);
            LayerOrder(datas);
            RefreshLayer(datas);
        }

        void LayerOrder(List<IWindow> list)
        {
            list?.Sort((w1, w2) => w1.Layer.CompareTo(w2.Layer));
        }

        void RefreshLayer(List<IWindow> list)
        {
            if (null == list || list.Count == 0)
                return;
            foreach (var item in list)
            {
                // Example: layers 2, 0, 1 sort to 0, 1, 2, and each view gets its Layer as its
                // sibling index.
                item.View?.SetSiblingIndex(item.Layer);
            }
        }
    }
}
