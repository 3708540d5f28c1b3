/*
 * Holds the 2D and 3D UI cameras and calls the matching listener on every set, passing the new
 * camera, even when it is null or the same as before.
 */
using System;
using Autofac;
using UnityEngine;

namespace UIFramework.Module
{
    [RegisterAttribute(Singleton = true)]
    internal class UiCameraManager : IUiCameraManager
    {
        private Camera _camera2D;
        private Camera _camera3D;

        public Camera Camera2D
        {
            get { return _camera2D; }
            set
            {
                _camera2D = value;
                On2DUiCameraChange?.Invoke(value);
            }
        }

        public Camera Camera3D
        {
            get { return _camera3D; }
            set
            {
                _camera3D = value;
                On3DUiCameraChange?.Invoke(value);
            }
        }

        /// <summary>
        /// These are plain delegates: assigning one replaces earlier listeners, while += adds to
        /// them.
        /// </summary>
        public Action<Camera> On2DUiCameraChange { get; set; }
        public Action<Camera> On3DUiCameraChange { get; set; }
    }
}
