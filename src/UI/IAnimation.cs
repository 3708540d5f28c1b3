using System;
using UnityEngine;

namespace UIFramework.UI
{
    /// <summary>
    /// 윈도우에 다이나믹한 변화를 줌.
    /// </summary>
    public interface IAnimation
    {
        /// <summary>
        /// 애니메이션을 시작한다.
        /// </summary>
        /// <param name="go"></param>
        void Play(GameObject go);

        /// <summary>
        /// 애니메이션이 종료될때 호출된다. 
        /// </summary>
        Action OnComplete { get; set; }

        /// <summary>
        /// 애니메이션을 중지한다.
        /// </summary>
        void Stop();
    }
}
