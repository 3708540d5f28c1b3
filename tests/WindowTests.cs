/*
 * Covers the window lifecycle. A window is built from a resource name, a bundle path plus asset
 * name, an in-memory object or an ISourceLoader, and Start clones its prefab under the 2D canvas,
 * or the 3D canvas for Window3D. Further tests check the show and hide hooks, the window manager's
 * registry, sibling order by layer, modal blockers, dragging, and how an animation delays start
 * completion. The nested helpers provide a loader that hands over a new object at once, a subclass
 * counting show and hide calls, and an animation that only records its target.
 */
using System;
using System.IO;
using UIFramework.ResLoader;
using UIFramework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace UIFramework.Tests
{
    public class WindowTests : UiTest
    {
        class Loader : ISourceLoader
        {
            /// <summary>
            /// Calls the handler synchronously, so Start finishes without waiting.
            /// </summary>
            public void Load(Action<UnityEngine.Object> handler)
            {
                handler(new GameObject("Loaded"));
            }
        }

        class CountingWindow : Window
        {
            public int Shown, Hidden;

            public CountingWindow() : base(new GameObject("Counting"))
            {
            }

            protected override void OnShow()
            {
                Shown++;
            }

            protected override void OnHide()
            {
                Hidden++;
            }
        }

        class TestAnimation : IAnimation
        {
            public GameObject Played;
            public Action OnComplete { get; set; }

            public void Play(GameObject go)
            {
                Played = go;
            }

            public void Stop()
            {
            }
        }

        [Fact]
        public void StartCopiesThePrefabUnderThe2DCanvasFromEachSource()
        {
            // GetTempFileName creates an empty file, which passes the bundle constructor's
            // existence check; the file is deleted at the end.
            var bundle = Path.GetTempFileName();
            var windows = new[]
            {
                new Window("Panel"),
                new Window(bundle, "Bundled"),
                new Window(new GameObject("InMemory")),
                new Window(new Loader())
            };
            GameObject completed = null;
            windows[0].StartCompleteCall(go => completed = go);

            foreach (var window in windows)
                window.Start();

            Assert.Same(windows[0].View.GameObject, completed);
            // Each view is an Instantiate copy carrying Unity's "(Clone)" suffix, whichever source
            // supplied the prefab.
            Assert.Equal(new[] { "Panel(Clone)", "Bundled(Clone)", "InMemory(Clone)", "Loaded(Clone)" },
                Array.ConvertAll(windows, w => w.View.GameObject.name));
            Assert.All(windows, w => Assert.Same(Canvases.Canvas2D.transform, w.View.Transform.parent));
            Assert.All(windows, w => Assert.True(w.View.GameObject.activeSelf));
            // The last window started holds focus.
            Assert.True(windows[3].IsFocus);
            File.Delete(bundle);
        }

        [Fact]
        public void WindowChecksItsSource()
        {
            // An empty name and a missing bundle file fail at construction, while an unknown
            // prefab name fails only once Start tries to load it.
            Assert.Throws<ArgumentNullException>(() => new Window(""));
            Assert.Throws<FileNotFoundException>(() => new Window("missing.bundle", "Panel"));
            Assert.Throws<ArgumentNullException>(() => new Window("NoSuchPrefab").Start());
        }

        [Fact]
        public void Window3DGoesUnderThe3DCanvas()
        {
            var window = new Window3D(new GameObject("Scene")).Start();

            Assert.Same(Canvases.Canvas3D.transform, window.View.Transform.parent);
        }

        [Fact]
        public void ShowHideAndDestroy()
        {
            var window = new CountingWindow();
            window.Start();

            window.Hide();
            Assert.False(window.View.GameObject.activeSelf);
            window.Show();
            Assert.True(window.View.GameObject.activeSelf);
            // Hide and Show each ran their hook exactly once.
            Assert.Equal(1, window.Hidden);
            Assert.Equal(1, window.Shown);

            // Destroying the view object directly, without Window.Destroy, drops the window from
            // the manager.
            UnityEngine.Object.Destroy(window.View.GameObject);
            Assert.Null(Windows.Get(window.Id));
        }

        [Fact]
        public void WindowManagerReachesAllWindows()
        {
            var first = Open();
            var second = Open();
            var scene = new Window3D(new GameObject("Scene")).Start();

            Assert.Equal(3, Windows.Count);
            Assert.Same(second, Windows.Get(second.Id));
            // GetWindows(true) yields only the 3D window, while GetWindows(false) yields all
            // three.
            Assert.Equal(new[] { scene }, Windows.GetWindows(true));
            Assert.Equal(3, Windows.GetWindows(false).Count);

            Windows.HideAll();
            Assert.False(first.IsVisible || second.IsVisible || scene.IsVisible);
            Windows.ShowAll();
            Assert.True(first.IsVisible && second.IsVisible && scene.IsVisible);
        }

        [Fact]
        public void SetLayerOrdersTheGroupAndBringToTopRaisesOne()
        {
            var bottom = Open();
            var middle = Open();
            var top = Open();

            bottom.SetLayer(10);
            // The order was bottom, middle, top; layer 10 sorts bottom after the other two, giving
            // middle, top, bottom.
            Assert.Equal(2, bottom.View.GetSiblingIndex());

            middle.BringToTop();
            // BringToTop puts middle last, even above the layer-10 window, leaving the order top,
            // bottom, middle.
            Assert.Equal(2, middle.View.GetSiblingIndex());
            Assert.Equal(0, top.View.GetSiblingIndex());
        }

        [Fact]
        public void SetLayerRefusesALayerBelowMinusOne()
        {
            var window = Open();

            // A layer of -5 is refused, while 3 is accepted and stored.
            Assert.Throws<NotSupportedException>(() => window.SetLayer(-5));
            window.SetLayer(3);
            Assert.Equal(3, window.Layer);
        }

        [Fact]
        public void ModalWindowHasABlockerDirectlyBehindIt()
        {
            Open();
            var window = new Window(new GameObject("Dialog")) { IsModal = true };
            window.Start();
            var parent = window.View.Transform.parent;

            var blocker = parent.GetChild(window.View.GetSiblingIndex() - 1);
            // The blocker's anchorMax of (1, 1) reaches the parent's top-right corner, and it
            // carries no WindowBehaviour, so it is not a window itself.
            Assert.Equal(Vector2.one, blocker.GetComponent<RectTransform>().anchorMax);
            Assert.Null(blocker.GetComponent<WindowBehaviour>());

            window.Destroy();
            // The window opened first remains after the dialog is destroyed, so a child count of 1
            // shows the blocker went with it.
            Assert.Equal(1, parent.childCount);
        }

        [Fact]
        public void DraggingTheTargetMovesTheWindow()
        {
            var window = Open();
            var handle = new GameObject("Handle");
            handle.transform.SetParent(window.View.Transform);
            // SetDragable adds an IDragHandler to the handle, and DisableDragable removes it
            // again.
            window.SetDragable(handle);

            handle.GetComponent<IDragHandler>().OnDrag(new PointerEventData(null) { delta = new Vector2(3, 4) });
            // A delta of (3, 4) moves the view from the origin to (3, 4, 0).
            Assert.Equal(new Vector3(3, 4, 0), window.View.Transform.position);

            window.DisableDragable();
            Assert.Null(handle.GetComponent<IDragHandler>());
        }

        [Fact]
        public void StartCompletesAfterTheAnimation()
        {
            var animation = new TestAnimation();
            var calls = "";
            var window = new Window(new GameObject("Animated")).SetAnimation(animation);
            // Both callbacks wait for the animation to end: Play only records the target, and the
            // test fires OnComplete by hand.
            window.AnimationCompleteCall(go => calls += "animation ");
            window.StartCompleteCall(go => calls += "start");

            window.Start();
            Assert.Same(window.View.GameObject, animation.Played);
            Assert.Equal("", calls);

            animation.OnComplete();
            // The animation callback runs before the start callback.
            Assert.Equal("animation start", calls);
        }
    }
}
