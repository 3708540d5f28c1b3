/*
 * A plain holder for the 2D and 3D UI canvases; setting one notifies nobody.
 */
using Autofac;
using UnityEngine;

namespace UIFramework.Module
{
    [RegisterAttribute(Singleton = true)]
    internal class UiCanvasManager : IUiCanvasManager
    {
        public Canvas Canvas2D { get; set; }
        public Canvas Canvas3D { get; set; }
    }
}
