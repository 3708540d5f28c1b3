/*
 * Base class for a UI window whose view loads from a Resources path, an asset bundle, an in-memory
 * prefab or a supplied loader. Every public constructor goes through the private one, which wires
 * the view's callbacks, takes an id and registers the window before any argument is checked. Start
 * starts the attached activity, hands its view to the window view and begins loading. The view
 * later calls OnStart, which applies visibility, focus, layer and modal state. Focus changes go
 * through the focus manager, which calls SetFocusByRefector back.
 */
using System;
using System.IO;
using Autofac;
using UIFramework.Helper;
using UIFramework.Module;
using UIFramework.ResLoader;
using UIFramework.UI.Manager;
using UnityEngine;

namespace UIFramework.UI
{
    public class Window : IWindow
    {
        /// <summary>
        /// Set once from the id helper in the constructor; the window, focus and auto-hide managers
        /// all refer to windows by it.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// 获取Activity
        /// </summary>
        public IActivity Activity
        {
            get { return _activity; }
        }

        /// <summary>
        /// Activity模式窗口
        /// </summary>
        public bool IsModal { get; set; } = false;

        /// <summary>
        /// Starts true, so a window is shown on start unless Hide ran first.
        /// </summary>
        private bool _bVisible = true;

        private bool _bAutoHideOnClickoutside = false;

        /// <summary>
        /// -1 means no explicit layer; OnStart passes it to SetLayer, which then takes the view's
        /// current sibling index.
        /// </summary>
        private int _layer = -1;
        private bool _focus = false;

        /// <summary>
        /// 资源加载接口
        /// </summary>
        protected ISourceLoader Loader;

        /// <summary>
        /// 构造资源路径的UI
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="view"></param>
        public Window(string prefab, IWindowView view = null)
            : this(view)
        {
            // The window is already registered with the manager and has an Id before this check
            // can throw, so it is taken out again first.
            if (string.IsNullOrEmpty(prefab))
            {
                _windowManager?.Remove(this);
                throw new System.ArgumentNullException("Window Construction prefab is null or empty!");
            }

            Loader = new UIFramework.ResLoader.ResourcesLoader(prefab);

            // OnInitialize is virtual and runs inside the base constructor, so a subclass override
            // runs before that subclass's own constructor body.
            OnInitialize();
        }

        /// <summary>
        /// 构造Assetbundle类型的UI
        /// </summary>
        /// <param name="assetbundlePath"></param>
        /// <param name="assetName"></param>
        /// <param name="view"></param>
        public Window(string assetbundlePath, string assetName, IWindowView view = null)
            : this(view)
        {
            // Checked with File.Exists, so the path must name a file on the local file system.
            if (!File.Exists(assetbundlePath))
            {
                _windowManager?.Remove(this);
                throw new FileNotFoundException("Window Construction assetbundlePath file not exist!");
            }

            if (string.IsNullOrEmpty(assetName))
            {
                _windowManager?.Remove(this);
                throw new System.ArgumentNullException("Window Construction assetName is null or empty!");
            }

            Loader = new UIFramework.ResLoader.AssetBundleLoader(assetbundlePath, assetName);

            OnInitialize();
        }

        /// <summary>
        /// 构造内存资源的UI
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="view"></param>
        public Window(UnityEngine.Object prefab, IWindowView view = null)
            : this(view)
        {
            if (null == prefab)
            {
                _windowManager?.Remove(this);
                throw new System.ArgumentNullException("Construction window prefab is null or empty!");
            }

            // With _prefab set, Loader stays null and Start uses the prefab.
            _prefab = prefab;

            OnInitialize();
        }

        /// <summary>
        /// 构造默认形式的UI
        /// </summary>
        /// <param name="loader"></param>
        /// <param name="view"></param>
        public Window(ISourceLoader loader, IWindowView view = null)
            : this(view)
        {
            if (null == loader)
            {
                _windowManager?.Remove(this);
                throw new System.ArgumentNullException("Construction window loader is null!");
            }

            Loader = loader;

            OnInitialize();
        }


        readonly UnityEngine.Object _prefab;

        readonly IFocusManager _focusManager;
        readonly IWindowManager _windowManager;
        readonly IAutoHideManager _windowAutoHideManager;
        readonly ILayerManager _layerManager;
        protected IUiCanvasManager CanvasManager;

        private IActivity _activity;
        private IWindowView _view;


        /// <summary>
        /// A null view becomes a new WindowView; every manager and the id helper come from the
        /// container.
        /// </summary>
        protected Window(IWindowView view)
            : this(view ?? new WindowView(), Autofac.DependencyInjection.Container.Resolve<IWindowManager>(),
            Autofac.DependencyInjection.Container.Resolve<IUiCanvasManager>(),
          Autofac.DependencyInjection.Container.Resolve<IAutoHideManager>(),
            Autofac.DependencyInjection.Container.Resolve<IFocusManager>(),
            Autofac.DependencyInjection.Container.Resolve<ILayerManager>(),
            Autofac.DependencyInjection.Container.Resolve<IIdHelper>())
        {
        }

        private Window(IWindowView view, IWindowManager windowMgr, IUiCanvasManager canvasMgr,
            IAutoHideManager autohideManager, IFocusManager focusManager, ILayerManager layerManager, IIdHelper idHelper)
        {
            _windowAutoHideManager = autohideManager;
            _windowManager = windowMgr;
            _layerManager = layerManager;
            // CanvasManager must be set before View, because the View setter uses it to pick a
            // default UiRoot.
            this.CanvasManager = canvasMgr;
            _focusManager = focusManager;

            this.View = view;
            // The id is taken after the view is wired and before Add, which files the window under
            // that id.
            this.Id = idHelper.GetWinId(this);
            _windowManager?.Add(this);
        }

        #region IWindow Implementation

        public IWindow SetAnimation(IAnimation anim)
        {
            _view.Animation = anim;
            return this;
        }

        public IWindow Attach(IActivity activity)
        {
            if (activity == null)
                throw new System.ArgumentNullException("Window Attach activity is null!");

            _activity = activity;
            return this;
        }

        public void AnimationCompleteCall(Action<GameObject> complete)
        {
            ThrowArgumentNullExceptionWhenViewIsNull("Window AnimationCompleteCall _view is null!");
            _view.OnAnimationComplete = complete;
        }

        public IWindow Start(Transform parent = null)
        {
            ThrowArgumentNullExceptionWhenViewIsNull("Window Start _view is null!");
            // The activity starts first so it is registered and has its view before that view is
            // handed to the window view.
            _activity?.Start();
            _view.ActivityView = _activity?.View;
            // An in-memory prefab wins, then a loader, and otherwise the view starts with no
            // source.
            if (_prefab != null)
            {
                _view.Start(_prefab, parent);
            }
            else if (Loader != null)
            {
                _view.Start(Loader, parent);
            }
            else
            {
                _view.Start(parent);
            }

            return this;
        }

        public void StartCompleteCall(Action<GameObject> handler)
        {
            ThrowArgumentNullExceptionWhenViewIsNull("Window StartCompleteCall set is null!");
            _view.OnStartComplete = handler;
        }

        /// <summary>
        /// 显示该Window
        /// </summary>
        public virtual void Show()
        {
            _bVisible = true;
            // Asking for focus makes the focus manager unfocus whichever window held it.
            SetFocus(true);
            if (_view != null)
            {
                _view.Visible = _bVisible;
            }
        }

        /// <summary>
        /// 隐藏该Window
        /// </summary>
        public virtual void Hide()
        {
            _bVisible = false;
            // If this window held focus, the focus manager now records no focused window.
            SetFocus(false);
            if (_view != null)
                _view.Visible = _bVisible;
        }

        /// <summary>
        /// 销毁该Window
        /// </summary>
        public virtual void Destroy()
        {
            _view?.Destroy();
            SetFocus(false);
            _bVisible = false;
            // The window leaves the manager, so ShowAll, HideAll and activity traversals no longer
            // reach it.
            _windowManager?.Remove(this);
        }

        public virtual void SetLayer(int layer)
        {
            // Values below -1 are rejected; -1 keeps the view's current position.
            if (layer < -1)
                throw new System.NotSupportedException("Window Layer must be greater than 0!");
            // Example: SetLayer(-1) on a view at sibling index 3 stores 3, and SetLayer(5) stores
            // 5. The layer manager then sorts the activity's windows by these values.
            _layer = (layer == -1) ? View.GetSiblingIndex() : layer;
            _layerManager?.SetLayer(this, layer);
        }

        public int Layer
        {
            get { return _layer; }
        }

        public void BringToTop()
        {
            this._view?.BringToTop();
        }

        /// <summary>
        /// 获取Window焦点
        /// </summary>
        /// <param name="focus"></param>
        public void SetFocus(bool focus)
        {
            _focusManager?.SetFocus(this.Id, focus);
        }

        public void SetDragable(GameObject target)
        {
            _view?.SetDragable(target);
        }

        public void DisableDragable()
        {
            _view?.DisableDragable();
        }

        public bool IsVisible
        {
            get { return _bVisible; }
        }
        public bool IsFocus
        {
            get { return _focus; }
        }

        /// <summary>
        /// When false, SetFocusByRefector returns at once, so the window never records focus, is
        /// not brought to the top and OnFocus is not called.
        /// </summary>
        public bool IsFocusEnable
        {
            get;
            set;
        } = true;

        public bool AutoHideOnClickOutside
        {
            get
            {
                return _bAutoHideOnClickoutside;
            }
            set
            {
                _bAutoHideOnClickoutside = value;
                // The auto-hide manager hides the window on a hit outside its GameObject and then
                // stops tracking it; false stops tracking at once.
                _windowAutoHideManager.SetAutoHide(Id, value);
            }
        }
        #endregion

        #region 扩展方法

        /// <summary>
        /// FocusManager calls this by name through reflection. Nothing changes unless IsFocusEnable
        /// is true, which it is until the window is told otherwise.
        /// </summary>
        protected void SetFocusByRefector(bool focus)
        {
            if (!IsFocusEnable)
                return;

            _focus = focus;
            if (focus)
            {
                this.BringToTop();
            }

            this.OnFocus(_focus);
        }

        /// <summary>
        /// 加载成功后
        /// </summary>
        protected virtual void OnInitialize()
        {

        }

        /// <summary>
        /// 初始化成功后
        /// </summary>
        /// <param name="gameObject"></param>
        protected virtual void OnStart(GameObject gameObject)
        {
            // Brings the loaded object in line with a Show or Hide made before loading finished.
            this.View?.SetObjectActive(IsVisible);
            SetFocus(true);
            // Reapplies the stored layer; with -1 this adopts the view's current sibling index.
            this.SetLayer(_layer);
            SetModal();
        }

        /// <summary>
        /// 窗口显示
        /// </summary>
        protected virtual void OnShow()
        {
        }

        /// <summary>
        /// 窗口隐藏
        /// </summary>
        protected virtual void OnHide()
        {

        }

        protected virtual void OnFocus(bool focus)
        {

        }

        /// <summary>
        /// 窗口销毁时
        /// </summary>
        protected virtual void OnDestroy()
        {
            // Wired to the view's destroy handler, so the window also leaves the manager when its
            // view is destroyed first.
            _windowManager.Remove(this);
        }

        public IWindowView View
        {
            get
            {
                return _view;
            }
            set
            {
                this._view = value;
                this.ThrowArgumentNullExceptionWhenViewIsNull("Window View setter's value is null!");
                // These handlers route the view's start, show, hide and destroy events to the
                // virtual methods here, which subclasses override to react.
                this._view.OnStart = OnStart;
                this._view.OnShowHandler = this.OnShow;
                this._view.OnHideHandler = this.OnHide;
                this._view.OnDestroyHandler = this.OnDestroy;
                // A view that already has a root keeps it; otherwise the window uses the 2D
                // canvas.
                this._view.UiRoot = (this._view.UiRoot == null) ? CanvasManager.Canvas2D : this._view.UiRoot;
            }
        }
        #endregion
        #region 扩展方法

        private void ThrowArgumentNullExceptionWhenViewIsNull(string text)
        {
            if (this._view == null)
            {
                throw new System.ArgumentNullException(text);
            }
        }

        private void SetModal()
        {
            if (null == this._view)
                throw new ArgumentException("View");

            // Non-modal windows skip this, but a missing view still throws above.
            if (false == IsModal)
                return;

            this._view.SetModal();
        }
        #endregion
    }
}
