/*
 * Declares one Initialize call taking a root, an input and an optional camera.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UIFramework.InputModule;

namespace UIFramework.Module
{
    internal interface IUiEnvironment
    {
        void Initialize(GameObject root, IStandardInput input, Camera camera3D = null);
    }
}
