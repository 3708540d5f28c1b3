/*
 * Tracks which window holds focus by id, with -1 meaning none, and changes a window's focus by
 * calling its SetFocusByRefector by name. Focusing a window first unfocuses the previous one. A
 * hit on a visible window's own GameObject focuses it, and a null hit unfocuses the current one.
 */
using System.Collections.Generic;
using Autofac;
using UIFramework.Helper;
using UnityEngine;

namespace UIFramework.UI
{
    [RegisterAttribute(Singleton = true)]
    internal class FocusManager : IFocusManager
    {
        readonly IWindowManager _windowManager;
        private int _focusId = -1;

        public FocusManager(IWindowManager windowManager)
        {
            _windowManager = windowManager;
        }

        public void SetFocus(int id, bool focus)
        {
            var win = _windowManager.Get(id) as Window;
            // Only Window instances take part, and a request that matches the current state is
            // ignored.
            if (win == null || win.IsFocus == focus)
                return;

            if (focus)
            {
                var last = _windowManager.Get(_focusId) as Window;
                SetFocus(last, false);
                _focusId = id;
                SetFocus(win, true);
            }
            else
            {
                // Unfocusing some other window leaves the recorded focus id unchanged.
                _focusId = (_focusId == id) ? -1 : _focusId;
                SetFocus(win, false);
            }
        }

        public void ProcessHit(GameObject hit)
        {
            if(hit != null)
            {
                var itor = (Dictionary<int, IWindow>.Enumerator)_windowManager.Enumerator;
                while (itor.MoveNext())
                {
                    // The hit must be the window's root GameObject itself; a hit on a child does
                    // not match.
                    if (itor.Current.Value.IsVisible && (itor.Current.Value.View.GameObject == hit))
                    {
                        this.SetFocus(itor.Current.Value.Id, true);
                        break;
                    }
                }
            }
            else
            {
                this.SetFocus(_focusId, false);
            }
        }

        private void SetFocus(Window win, bool val)
        {
            if (null == win)
                return;

            win.CallPrivateMethod<object>("SetFocusByRefector", new object[] { val });
        }
    }
}
