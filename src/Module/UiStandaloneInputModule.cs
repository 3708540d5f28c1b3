using Autofac;
using UnityEngine;
using UnityEngine.EventSystems;
using UIFramework.InputModule;

namespace UIFramework.Module
{
    /// <summary>
    /// Unity's standalone module, extended to hand the standard input's mouse-downs to
    /// IEventsProcesser while it is enabled.
    /// </summary>
    internal class UiStandaloneInputModule : StandaloneInputModule, IUiStandaloneInput, IEventsProducer
    {
        private IStandardInput _input;
        private IEventsProcesser _processer;
        private bool _enable = true;

        public void Init(IStandardInput standInput)
        {
            _input = standInput;
            _processer = Autofac.DependencyInjection.Container.Resolve<IEventsProcesser>();
        }

        /// <summary>
        /// Explicit, so that Unity does not take it for the MonoBehaviour's own Start message.
        /// </summary>
        void IEventsProducer.Start()
        {
            if (_input != null)
                _input.MouseDownEvent = OnMouseDown;
        }

        public bool Enable
        {
            set { _enable = value; }
        }

        public void Dispose()
        {
            if (_input != null)
                _input.MouseDownEvent -= OnMouseDown;
        }

        private void OnMouseDown(GameObject hit, Vector3 inputPos)
        {
            if (_enable)
                _processer.ProcessMouseDownEvent(hit, inputPos);
        }
    }
}
