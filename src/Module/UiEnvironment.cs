using Autofac;
using UnityEngine;
using UnityEngine.EventSystems;
using UIFramework.InputModule;

namespace UIFramework.Module
{
    /// <summary>
    /// Builds the UI's scene objects under the root: the UI camera, the "2DUI" and "3DUI" canvases
    /// and the "EventSystem" object with its input module.
    /// </summary>
    [RegisterAttribute(Singleton = true)]
    internal class UiEnvironment : IUiEnvironment
    {
        private readonly IUiCanvasManager _canvasManager;
        private readonly IUiCameraManager _cameraManager;

        public UiEnvironment(IUiCanvasManager canvasManager, IUiCameraManager cameraManager)
        {
            _canvasManager = canvasManager;
            _cameraManager = cameraManager;
        }

        public void Initialize(GameObject root, IStandardInput input, Camera camera3D = null)
        {
            var camera2D = CreateChild(root, "UICamera").AddComponent<Camera>();
            camera2D.orthographic = true;

            // ActivityView tells the 2D canvas from the 3D one by the name "2DUI".
            var canvas2D = CreateChild(root, "2DUI").AddComponent<Canvas>();
            canvas2D.renderMode = RenderMode.ScreenSpaceCamera;
            canvas2D.worldCamera = camera2D;

            var canvas3D = CreateChild(root, "3DUI").AddComponent<Canvas>();
            canvas3D.renderMode = RenderMode.WorldSpace;
            canvas3D.worldCamera = camera3D;

            var eventSystem = CreateChild(root, "EventSystem");
            EventSystem.current = eventSystem.AddComponent<EventSystem>();
            eventSystem.AddComponent<UiStandaloneInputModule>().Init(input);

            _canvasManager.Canvas2D = canvas2D;
            _canvasManager.Canvas3D = canvas3D;
            _cameraManager.Camera2D = camera2D;
            _cameraManager.Camera3D = camera3D;
        }

        private static GameObject CreateChild(GameObject root, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(root.transform, false);
            return child;
        }
    }
}
