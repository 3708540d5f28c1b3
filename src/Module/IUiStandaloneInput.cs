using UnityEngine;
using UnityEngine.EventSystems;
using UIFramework.InputModule;

namespace UIFramework.Module
{
    /// <summary>
    ///     스탠드얼론 Module을 확장한다. <br />
    ///     유니티의 기본 모듈에 많이 종속되어 있으니. 그 기반 위에서 개선을 한다.
    /// </summary>
    internal interface IUiStandaloneInput
    {
        /// <summary>
        /// Connects the standalone module to the standard input that raises mouse-down events.
        /// </summary>
        void Init(IStandardInput standInput);
    }
}
