/*
 * Declares UI startup in two forms: from a root GameObject with optional input and 3D camera, or
 * from explicit 2D and 3D canvases and cameras. It also exposes a write-only input toggle, a
 * settable completion callback and the EventSystem.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UIFramework.InputModule;

namespace UIFramework.Module
{
    /// <summary>
    ///     1.2D UI를 위한 최초 부팅을 한다.
    ///         UI입력과 계단식 UI를 지원한다.<br />
    /// </summary>
    public interface IUiBootstrapper
    {
        #region 공개 Init.
        void Launch(GameObject root, IStandardInput input = null, Camera camera3D = null);
        void Launch(Canvas canvas2D, Canvas canvas3D, Camera camera2D, Camera camera3D);
        #endregion
        #region 공개 Input.

        bool EventInputSysEnable { set; }

        #endregion
        #region Readonlys, Properties
        Action OnLaunchComplete { get; set; }
        EventSystem EventSystem { get; }
        #endregion
    }
}
