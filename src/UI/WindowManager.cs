/*
 * Registry of windows keyed by Id over a collections object. It provides lookups, bulk show and
 * hide, and filtering by activity and kind, and it exposes the raw enumerator for other managers
 * to walk.
 */
using System;
using Autofac;
using UIFramework.Helper;
using UIFramework.ResLoader;

namespace UIFramework.UI
{
    /// <summary>
    /// WindowManager, 控制UI的更新。
    /// </summary>
    [RegisterAttribute(Singleton = true)]
    public class WindowManager : IWindowManager
    {
        private readonly ICollections<int, IWindow> _collections;

        /// <summary>
        /// new 的一个实例
        /// </summary>
        public WindowManager() : this(new Collections<int, IWindow>())
        {
        }

        public WindowManager(ICollections<int, IWindow> collections)
        {
            if (null == collections)
                throw new ArgumentNullException("WindowManager Construction collections is null!");
            _collections = collections;
        }

        /// <summary>
        /// 添加IWindow
        /// </summary>
        /// <param name="window"></param>
        public void Add(IWindow window)
        {
            if (null == window)
                throw new ArgumentNullException("WindowManager Add window is null!");
            // Keyed by Id, so the Id must be set before Add.
            _collections.Add(window.Id, window);
        }

        public void Remove(IWindow window)
        {
            if (null == window)
                throw new ArgumentNullException("WindowManager Remove window is null!");
            _collections.Remove(window.Id);
        }

        /// <summary>
        /// Activity and FocusManager cast this to Dictionary&lt;int, IWindow&gt;.Enumerator.
        /// </summary>
        public System.Collections.IEnumerator Enumerator => _collections.Enumerator;

        public IWindow Get(int id)
        {
            return _collections.Get(id);
        }

        /// <summary>
        /// 显示所有窗口
        /// </summary>
        public void ShowAll()
        {
            var itor = _collections.Enumerator;
            while (itor.MoveNext())
            {
                // Each Show also asks the focus manager for focus, so windows take focus in turn
                // as they are shown.
                itor.Current.Value.Show();
            }
        }

        /// <summary>
        /// 隐藏所有窗口.
        /// </summary>
        public void HideAll()
        {
            var itor = _collections.Enumerator;
            while (itor.MoveNext())
            {
                itor.Current.Value.Hide();
            }
        }

        public System.Collections.Generic.List<IWindow> GetWindows(bool b3D, IActivity activity = null)
        {
            var windows = new System.Collections.Generic.List<IWindow>();
            var itor = _collections.Enumerator;
            while (itor.MoveNext())
            {
                var w = itor.Current.Value;
                // Matched by reference; the default null selects windows not attached to any
                // activity.
                if (w.Activity != activity)
                    continue;

                // With b3D, only Window3D and its subclasses pass; without it, every window of the
                // activity passes, 3D ones included.
                if (b3D)
                {
                    if (w is Window3D)
                    {
                        windows.Add(w);
                    }
                }
                else
                {
                    windows.Add(w);
                }
            }
            return windows;
        }

        public int Count => _collections.Count;
    }
}
