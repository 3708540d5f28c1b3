using Autofac;
using System.Collections.Generic;
using UIFramework.Helper;
using UnityEngine;

namespace UIFramework.UI
{
    [RegisterAttribute(Singleton = true)]
    internal class AutoHideManager : IAutoHideManager
    {
        readonly IWindowManager _windowManager;
        /// <summary>
        /// Ids of windows to hide on an outside click, in registration order, with no duplicates.
        /// </summary>
        readonly List<int> _autoHideIds = new List<int>();
        public AutoHideManager(IWindowManager windowManager)
        {
            _windowManager = windowManager;
        }

        public void SetAutoHide(int wid, bool autoHide)
        {
            if (autoHide && !_autoHideIds.Contains(wid))
            {
                _autoHideIds.Add(wid);
            }
            else if (!autoHide)
            {
                _autoHideIds.Remove(wid);
            }
        }

        public void ProcessHit(GameObject hit)
        {
            // The index only advances when an entry is kept, because RemoveAt shifts the next
            // entry into place.
            for (int i = 0; i < _autoHideIds.Count;)
            {
                var wid = _autoHideIds[i];
                var win = _windowManager.Get(wid);
                // A hit on the window or on anything under it keeps the window. Any other hit, or a
                // null hit, hides it. The id of a window that is gone is dropped.
                if (win == null || hit == null || win.View?.GameObject == null || !hit.transform.IsChildOf(win.View.GameObject.transform))
                {
                    win?.Hide();
                    _autoHideIds.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
    }
}
