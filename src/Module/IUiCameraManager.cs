/*
 * Pairs settable 2D and 3D camera properties with settable callbacks that each take a Camera.
 */
using System;
using UnityEngine;

namespace UIFramework.Module
{
    public interface IUiCameraManager
    {
        Camera Camera2D { get; set; }
        Camera Camera3D { get; set; }
        Action<Camera> On2DUiCameraChange { get; set; }
        Action<Camera> On3DUiCameraChange { get; set; }
    }
}
