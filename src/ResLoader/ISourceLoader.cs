using System;
using UnityEngine;

namespace UIFramework.ResLoader
{
    /// <summary>
    /// 리소스 로드를 고려하지 않고 로드하는 위치를 분리하기위해 인스펙터에 설정하는지 요구사항에 따라 로드하는 클래스가 다를수가 있기 때문에 별도 정리함.
    /// </summary>
    public interface ISourceLoader
    {
        /// <summary>
        /// 소스를 로드한다.
        /// </summary>
        /// <param name="handler">소스를 로드완료후 호출된다.</param>
        void Load(Action<UnityEngine.Object> handler);
    }
}
