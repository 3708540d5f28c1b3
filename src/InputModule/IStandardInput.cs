/*
 * Holds one settable callback property that receives a GameObject and a Vector3.
 */
using UnityEngine;
namespace UIFramework.InputModule
{
    public interface IStandardInput
    {
        System.Action<GameObject, Vector3> MouseDownEvent { get; set; }
    }
}
