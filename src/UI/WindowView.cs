/*
 * Owns a window's GameObject. A Start overload gets the object (a prefab copy, a loaded prefab or
 * a blank RectTransform object) and Place picks its parent. Open then records the object, hooks
 * its destruction to OnDestroyHandler and raises OnStart and OnStartComplete, the latter after the
 * animation when there is one. Visibility, sibling order, the modal blocker and dragging act on
 * that object, and the blocker is shown, hidden, raised and destroyed with it.
 */
using System;
using UIFramework.ResLoader;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UIFramework.UI
{
    /// <summary>
    /// The view that Window makes when it is given none. Without a parent it places the window in
    /// its activity's container, or under UiRoot when there is no activity.
    /// </summary>
    public class WindowView : IWindowView
    {
        private bool _visible = true;
        private GameObject _blocker;
        private GameObject _dragTarget;

        public Canvas UiRoot { get; set; }
        public GameObject GameObject { get; private set; }

        public Transform Transform
        {
            // This is null before start, so the sibling members do nothing and GetSiblingIndex
            // gives -1.
            get { return GameObject?.transform; }
        }

        public IActivityView ActivityView { get; set; }
        public IAnimation Animation { get; set; }
        public Action<GameObject> OnAnimationComplete { get; set; }
        public Action OnDestroyHandler { get; set; }
        public Action OnShowHandler { get; set; }
        public Action OnHideHandler { get; set; }
        public Action<GameObject> OnStartComplete { get; set; }
        public Action<GameObject> OnStart { get; set; }

        public void Start(Object prefab, Transform parent = null)
        {
            if (null == prefab)
                throw new ArgumentNullException("WindowView Start prefab is null!");

            // A prefab that is not a GameObject fails this cast.
            Open((GameObject)Object.Instantiate(prefab, Place(parent)));
        }

        public void Start(ISourceLoader loader, Transform parent = null)
        {
            // When the start happens depends on the loader. ResourcesLoader calls back at once,
            // and a missing resource reaches the overload above as null and throws.
            loader.Load(prefab => Start(prefab, parent));
        }

        public void Start(Transform parent = null)
        {
            var go = new GameObject("Window");
            go.AddComponent<RectTransform>();
            go.transform.SetParent(Place(parent), false);
            Open(go);
        }

        /// <summary>
        /// First an explicit parent, then UiRoot itself when there is no activity view, then the
        /// activity's container on that canvas; with no parent, UiRoot must be set. Example: UiRoot
        /// named "2DUI" gives the Ac2D target, and any other name gives Ac3D.
        /// </summary>
        private Transform Place(Transform parent)
        {
            if (null != parent)
                return parent;
            if (null == ActivityView)
                return UiRoot.transform;

            var ac = UiRoot.gameObject.name.Equals("2DUI") ? AcContext.Ac2D : AcContext.Ac3D;
            return ActivityView.Create(UiRoot.gameObject).GetTarget(ac).transform;
        }

        /// <summary>
        /// With an animation, start completes when the animation does.
        /// </summary>
        private void Open(GameObject go)
        {
            GameObject = go;
            // The lambda reads OnDestroyHandler when destruction happens, so a handler set after
            // start is still called.
            go.AddComponent<WindowBehaviour>().OnDestroyHandler = () => OnDestroyHandler?.Invoke();
            OnStart?.Invoke(go);

            if (null == Animation)
            {
                OnStartComplete?.Invoke(go);
                return;
            }

            // OnComplete is set before Play, so an animation that ends inside Play still completes
            // the start.
            Animation.OnComplete = () =>
            {
                OnAnimationComplete?.Invoke(go);
                OnStartComplete?.Invoke(go);
            };
            Animation.Play(go);
        }

        /// <summary>
        /// Before start the value is only kept; Window.OnStart applies it.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (null == GameObject)
                    return;

                // There is no check against the old value: setting the same value again reruns
                // SetObjectActive and the show or hide handler.
                SetObjectActive(value);
                if (value)
                    OnShowHandler?.Invoke();
                else
                    OnHideHandler?.Invoke();
            }
        }

        public void SetObjectActive(bool active)
        {
            GameObject?.SetActive(active);
            _blocker?.SetActive(active);
        }

        public void BringToTop()
        {
            // The blocker goes first and then the window, so the window ends just above its
            // blocker. Example: [B, W, A] becomes [W, A, B], then [A, B, W].
            _blocker?.transform.SetAsLastSibling();
            Transform?.SetAsLastSibling();
        }

        public int GetSiblingIndex()
        {
            return Transform?.GetSiblingIndex() ?? -1;
        }

        public void SetSiblingIndex(int index)
        {
            Transform?.SetSiblingIndex(index);
        }

        /// <summary>
        /// Puts a blocker, stretched over the parent, directly behind the window.
        /// </summary>
        public void SetModal()
        {
            // Needs a started window: Transform.parent below throws while Transform is null.
            _blocker = new GameObject("ModalBlocker");
            var rect = _blocker.AddComponent<RectTransform>();
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            _blocker.transform.SetParent(Transform.parent, false);
            // Taking the window's index pushes the window up by one. Example: B joins [X, Y, W] at
            // the end, W's index is 2, and inserting B there gives [X, Y, B, W].
            _blocker.transform.SetSiblingIndex(GetSiblingIndex());
            _blocker.SetActive(GameObject.activeSelf);
        }

        public void SetDragable(GameObject target)
        {
            _dragTarget = target;
            // The handler moves this view's Transform, not the target's, so dragging the target
            // moves the whole window.
            target.AddComponent<WindowDragHandler>().View = this;
        }

        public void DisableDragable()
        {
            if (null == _dragTarget)
                return;

            Object.Destroy(_dragTarget.GetComponent<WindowDragHandler>());
            _dragTarget = null;
        }

        /// <summary>
        /// WindowBehaviour's OnDestroy then reaches OnDestroyHandler.
        /// </summary>
        public void Destroy()
        {
            if (null == GameObject)
                return;

            if (null != _blocker)
                Object.Destroy(_blocker);
            Object.Destroy(GameObject);
        }
    }
}
