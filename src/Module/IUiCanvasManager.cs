using UnityEngine;

namespace UIFramework.Module
{
    /// <summary>
    /// UI 캔버스를 관리한다.
    /// </summary>
    public interface IUiCanvasManager
    {
        /// <summary>
        /// Separate canvases hold the 2D and 3D interfaces.
        /// </summary>
        Canvas Canvas2D { get; set; }
        Canvas Canvas3D { get; set; }
    }
}
