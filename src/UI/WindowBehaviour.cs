/*
 * Forwards Unity's OnDestroy message for its GameObject to an optional handler.
 */
using System;
using UnityEngine;

namespace UIFramework.UI
{
    public class WindowBehaviour : MonoBehaviour
    {
        public Action OnDestroyHandler { get; set; }

        void OnDestroy()
        {
            OnDestroyHandler?.Invoke();
        }
    }
}
