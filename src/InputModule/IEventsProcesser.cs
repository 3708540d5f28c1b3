using UnityEngine;

namespace UIFramework.InputModule
{
    /// <summary>
    /// 이벤트를 처리한다.
    /// </summary>
    internal interface IEventsProcesser
    {
        /// <summary>
        /// 찍힌 게임오브젝이 무엇인지 검사한다.
        /// </summary>
        void ProcessMouseDownEvent(GameObject hit, Vector3 inputPos);
    }
}
