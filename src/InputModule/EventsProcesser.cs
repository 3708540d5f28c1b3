/*
 * Passes each mouse-down hit from the input module to the auto-hide manager and then to the focus
 * manager. A null hit, a click on nothing, goes to both.
 */
using Autofac;
using UIFramework.UI;
using UnityEngine;

namespace UIFramework.InputModule
{
    /// <summary>
    /// Hands each mouse-down's hit to auto-hide, then to focus.
    /// </summary>
    [RegisterAttribute(Singleton = true)]
    internal class EventsProcesser : IEventsProcesser
    {
        private readonly IAutoHideManager _autoHideManager;
        private readonly IFocusManager _focusManager;

        public EventsProcesser(IAutoHideManager autoHideManager, IFocusManager focusManager)
        {
            _autoHideManager = autoHideManager;
            _focusManager = focusManager;
        }

        public void ProcessMouseDownEvent(GameObject hit, Vector3 inputPos)
        {
            _autoHideManager.ProcessHit(hit);
            _focusManager.ProcessHit(hit);
        }
    }
}
