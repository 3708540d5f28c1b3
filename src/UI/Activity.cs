/*
 * Base class for a screen-level unit that owns an activity view and the windows attached to it. It
 * works through a stacker that keeps at most one registered instance per class. Start hands the
 * activity to the stacker, and the first pass that finds it uncreated shows it and runs OnCreate.
 * SetActive and Destroy act on the view and, through the window manager's enumerator, on every
 * window whose Activity is this instance. Destroy also drops the view and removes the class from
 * the stack it shares with the stacker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using UIFramework.Helper;
using UnityEngine;

namespace UIFramework.UI
{
    /// <summary>
    /// 定义Activity的操作
    /// </summary>
    public abstract class Activity : IActivity
    {
        IActivityView _view;
        private readonly IActivityStack _stack;
        private readonly IActivityStacker _stacker;
        private readonly IWindowManager _windowManager;
        /// <summary>
        /// Omitted arguments become a new ActivityView and the container's stacker; the window
        /// manager always comes from the container.
        /// </summary>
        protected Activity(IActivityView view = null, IActivityStacker stacker = null)
            : this(view ?? new ActivityView(), Autofac.DependencyInjection.Container.Resolve<IWindowManager>(), stacker ?? Autofac.DependencyInjection.Container.Resolve<IActivityStacker>())
        {

        }

        bool _bCreated = false;
        bool _bVisible = false;
        private Activity(IActivityView view, IWindowManager windowmgr, IActivityStacker stacker)
        {
            if (view == null)
                throw new ArgumentNullException("Activity Construction view is null!");
            if (windowmgr == null)
                throw new ArgumentNullException("Activity Construction windowmgr is null!");
            if (stacker == null)
                throw new ArgumentNullException("Activity Construction stacker is null!");
            _view = view;
            _stacker = stacker;
            // Reads the stacker's private field named "_stack" through a helper, so Destroy
            // removes this class from the same stack the stacker navigates.
            _stack = _stacker.GetPrivateField<IActivityStack>("_stack");
            _windowManager = windowmgr;
            // The view invokes this from Create when it adds its second container before IsStarted
            // is set, so OnCreate can run from there as well as from Start.
            _view.OnCreateComplete = OnCreate;
        }

        /// <summary>
        /// Activity是否已经显示
        /// </summary>
        public bool IsVisible
        {
            get { return _bVisible; }
        }

        public string Class
        {
            get { return GetType().Name; }
        }

        public IActivityStacker Stacker
        {
            get { return _stacker; }
        }


        /// <summary>
        /// View的get方法
        /// </summary>
        public IActivityView View
        {
            get { return _view; }
        }

        /// <summary>
        /// 启动Activity
        /// </summary>
        public void Start()
        {
            if (null == _view)
                throw new ArgumentNullException("Activity Start _view is null!");

            if (null == _stacker)
                throw new ArgumentNullException("Activity Start _stacker is null!");

            // For an unregistered activity the stacker adds and pushes it, then calls Start again.
            // That inner call returns from the stacker at once because this is now current, and it
            // runs the block below. The outer call then finds _bCreated set and skips the block.
            _stacker.StartActivity(this);

            if (!_bCreated)
            {
                SetVisible(true);
                _bCreated = true;
                if (null != _view)
                {
                    _view.IsStarted = true;
                }

                OnCreate();
            }
        }

        /// <summary>
        /// Acitity创建后第一个调用的方法
        /// </summary>
        protected virtual void OnCreate()
        {

        }

        /// <summary>
        /// 显示Activity的时候调用该方法
        /// </summary>
        protected virtual void OnShow()
        {

        }

        /// <summary>
        /// 显示激活 / 隐藏Activity
        /// </summary>
        public void SetActive(bool visible, bool forceAll = false)
        {
            var wasVisible = _bVisible;
            SetVisible(visible, forceAll);

            // OnShow fires only on a hidden-to-visible change, so SetActive(true) on a visible
            // activity does not call it again.
            if (!wasVisible & visible)
            {
                OnShow();
            }
        }

        private void SetVisible(bool visible, bool forceAll = false)
        {
            _bVisible = visible;
            _view.SetVisible(_bVisible, AcContext.All);
            if (forceAll)
            {
                TraverseWindows(AcContext.All, (window) =>
                {
                    if (visible)
                    {
                        window.Show();
                    }
                    else
                    {
                        window.Hide();
                    }
                });
            }
        }

        /// <summary>
        /// 销毁Activity
        /// </summary>
        public void Destroy()
        {
            _bCreated = false;
            _view.Destroy(AcContext.All);
            // Windows are copied first because Window.Destroy removes itself from the window
            // manager, which would change the dictionary while it is being enumerated.
            var windows = new List<IWindow>();
            TraverseWindows(AcContext.All, (window) =>
            {
                windows.Add(window);
            });
            foreach (var window in windows)
            {
                window.Destroy();
            }

            _view = null;
            if (null != _stack)
            {
                _stack.RemoveByClass(Class);
            }
        }

        private void TraverseWindows(AcContext ac, Action<IWindow> handler)
        {
            var itor = (Dictionary<int, IWindow>.Enumerator)_windowManager.Enumerator;
            while (itor.MoveNext())
            {
                var w = itor.Current.Value;
                // Only windows attached to this exact instance match. Ac3D takes windows whose
                // runtime type is exactly Window3D, and Ac2D takes every other type, so a subclass
                // of Window3D counts as 2D here.
                if (w.Activity == this && (
                    ac == AcContext.All || (ac == AcContext.Ac3D && w.GetType() == typeof(Window3D)) || (ac == AcContext.Ac2D && w.GetType() != typeof(Window3D))
                 ))
                {
                    handler?.Invoke(w);
                }
            }
        }
    }
}
