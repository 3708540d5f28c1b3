/*
 * Starts the UI and then raises OnLaunchComplete. The first Launch has the environment build
 * cameras, canvases and the event system under root. It then reads the input module back from
 * EventSystem.current and starts it, which hooks the standard input's mouse-downs. The second
 * Launch only records canvases and cameras the host made itself, so no producer is started and
 * EventInputSysEnable has nothing to switch.
 */
using System;
using Autofac;
using UnityEngine;
using UnityEngine.EventSystems;
using UIFramework.InputModule;

namespace UIFramework.Module
{
    [RegisterAttribute(Singleton = true)]
    internal class UiBootstrapper : IUiBootstrapper
    {
        private readonly IUiEnvironment _environment;
        private readonly IUiCanvasManager _canvasManager;
        private readonly IUiCameraManager _cameraManager;
        private IEventsProducer _producer;

        public UiBootstrapper(IUiEnvironment environment, IUiCanvasManager canvasManager, IUiCameraManager cameraManager)
        {
            _environment = environment;
            _canvasManager = canvasManager;
            _cameraManager = cameraManager;
        }

        public void Launch(GameObject root, IStandardInput input = null, Camera camera3D = null)
        {
            _environment.Initialize(root, input, camera3D);
            // Relies on Initialize having just made the new event system current.
            EventSystem = EventSystem.current;
            _producer = EventSystem.GetComponent<IEventsProducer>();
            _producer.Start();
            OnLaunchComplete?.Invoke();
        }

        public void Launch(Canvas canvas2D, Canvas canvas3D, Camera camera2D, Camera camera3D)
        {
            _canvasManager.Canvas2D = canvas2D;
            _canvasManager.Canvas3D = canvas3D;
            _cameraManager.Camera2D = camera2D;
            _cameraManager.Camera3D = camera3D;
            OnLaunchComplete?.Invoke();
        }

        public bool EventInputSysEnable
        {
            set
            {
                // Before a launch of the first kind, the value is dropped rather than kept for
                // later.
                if (_producer != null)
                    _producer.Enable = value;
            }
        }

        public Action OnLaunchComplete { get; set; }
        public EventSystem EventSystem { get; private set; }
    }
}
