/*
 * Exercises the bootstrapper, camera manager and window focus on top of the UiTest base, which has
 * already launched under its own root. Launch is checked in two forms. From a root object, it is
 * expected to build a "2DUI" canvas child and an EventSystem child with a standalone input module,
 * and to hook the input's mouse-down event. From supplied canvases and cameras, it uses them as
 * given. The remaining tests drive TestInput.MouseDown to check focus, click-outside hiding and
 * the input-enable switch.
 */
using UIFramework.Module;
using UIFramework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace UIFramework.Tests
{
    public class LaunchTests : UiTest
    {
        readonly IUiCameraManager _cameras = Resolve<IUiCameraManager>();

        /// <summary>
        /// Searches only direct children and returns the first one with a matching name, or null.
        /// </summary>
        static Transform Child(GameObject root, string name)
        {
            for (var i = 0; i < root.transform.childCount; i++)
                if (root.transform.GetChild(i).gameObject.name == name)
                    return root.transform.GetChild(i);
            return null;
        }

        [Fact]
        public void LaunchBuildsCanvasesCamerasAndTheEventSystem()
        {
            var root = new GameObject("Game");
            var input = new TestInput();
            var camera3D = new GameObject("Main").AddComponent<Camera>();
            var completed = 0;
            // Counts completion callbacks over both launches below; it is cleared at the end
            // because the bootstrapper is shared.
            Bootstrapper.OnLaunchComplete = () => completed++;

            // Launches again, on top of the base class's launch under Root, this time with a 3D
            // camera supplied.
            Bootstrapper.Launch(root, input, camera3D);

            var canvas2D = Child(root, "2DUI").GetComponent<Canvas>();
            Assert.Same(canvas2D, Canvases.Canvas2D);
            // The built 2D canvas renders through the camera manager's 2D camera, while the passed
            // camera serves the 3D canvas and becomes Camera3D.
            Assert.Same(_cameras.Camera2D, canvas2D.worldCamera);
            Assert.Same(camera3D, Canvases.Canvas3D.worldCamera);
            Assert.Same(camera3D, _cameras.Camera3D);
            var eventSystem = Child(root, "EventSystem");
            Assert.Same(EventSystem.current, Bootstrapper.EventSystem);
            Assert.Same(eventSystem.GetComponent<EventSystem>(), Bootstrapper.EventSystem);
            Assert.NotNull(eventSystem.GetComponent<StandaloneInputModule>());
            // Launch hooks the input's mouse-down event, which the focus tests below drive.
            Assert.NotNull(input.MouseDownEvent);
            Assert.Equal(1, completed);

            var canvas = new GameObject("Own").AddComponent<Canvas>();
            // Here one canvas fills both the 2D and 3D slots, and one camera fills both camera
            // slots.
            Bootstrapper.Launch(canvas, canvas, camera3D, camera3D);
            Assert.Same(canvas, Canvases.Canvas2D);
            Assert.Same(camera3D, _cameras.Camera2D);
            Assert.Equal(2, completed);
            Bootstrapper.OnLaunchComplete = null;
        }

        [Fact]
        public void SettingACameraSendsTheChangeNotice()
        {
            Camera changed2D = null, changed3D = null;
            // Setting either camera property calls the matching change callback with the new
            // camera; both callbacks are cleared at the end.
            _cameras.On2DUiCameraChange = camera => changed2D = camera;
            _cameras.On3DUiCameraChange = camera => changed3D = camera;
            var camera = new GameObject("Camera").AddComponent<Camera>();

            _cameras.Camera2D = camera;
            Assert.Same(camera, changed2D);
            _cameras.Camera3D = camera;
            Assert.Same(camera, changed3D);
            _cameras.On2DUiCameraChange = _cameras.On3DUiCameraChange = null;
        }

        [Fact]
        public void MouseDownFocusesTheWindowAndNothingClearsTheFocus()
        {
            var unfocusable = new Window(new GameObject("Unfocusable")) { IsFocusEnable = false };
            unfocusable.Start();
            var first = Open();
            var second = Open();
            Assert.False(unfocusable.IsFocus);
            // The most recently started focusable window takes focus.
            Assert.True(second.IsFocus);

            Input.MouseDown(first.View.GameObject);
            Assert.True(first.IsFocus);
            Assert.False(second.IsFocus);
            // With three views under the 2D canvas, index 2 is the last sibling, so the clicked
            // window has been raised to the top.
            Assert.Equal(2, first.View.GetSiblingIndex());

            second.SetFocus(true);
            Assert.True(second.IsFocus);
            Assert.False(first.IsFocus);

            // A click that hits nothing clears focus.
            Input.MouseDown(null);
            Assert.False(second.IsFocus);

            Input.MouseDown(unfocusable.View.GameObject);
            Assert.False(unfocusable.IsFocus);
        }

        [Fact]
        public void MouseDownOutsideHidesAnAutoHideWindow()
        {
            var popup = Open();
            var button = new GameObject("Button");
            // A click on a child of the popup counts as inside, so the popup stays visible.
            button.transform.SetParent(popup.View.Transform);
            var other = Open();
            popup.AutoHideOnClickOutside = true;

            Input.MouseDown(button);
            Assert.True(popup.IsVisible);

            Input.MouseDown(other.View.GameObject);
            Assert.False(popup.IsVisible);

            popup.AutoHideOnClickOutside = true;
            popup.Destroy();
            Input.MouseDown(other.View.GameObject);
            Assert.True(other.IsFocus);
        }

        [Fact]
        public void DisabledInputChangesNothing()
        {
            var popup = Open();
            var other = Open();
            popup.AutoHideOnClickOutside = true;

            // With input disabled, neither focus nor click-outside hiding reacts; other keeps the
            // focus it got as the last window opened.
            Bootstrapper.EventInputSysEnable = false;
            Input.MouseDown(popup.View.GameObject);
            Input.MouseDown(null);
            Assert.True(other.IsFocus);
            Assert.True(popup.IsVisible);

            Bootstrapper.EventInputSysEnable = true;
            Input.MouseDown(popup.View.GameObject);
            Assert.True(popup.IsFocus);
        }
    }
}
