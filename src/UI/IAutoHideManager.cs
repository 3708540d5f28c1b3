using UnityEngine;

namespace UIFramework.UI {
    /// <summary>
    /// 연관된 윈도우를 화면밖 클릭시 숨김 상태로 처리한다.
    /// </summary>
    internal interface IAutoHideManager {
        /// <summary>
        ///     화면 밖 클릭시 숨김 처리 여부를 설정한다.
        /// </summary>
        /// <param name="wid">윈도우 ID</param>
        /// <param name="autoHide">화면 밖 클릭시 숨김 처리할지 여부</param>
        void SetAutoHide(int wid, bool autoHide);

        /// <summary>
        ///     찍힌 게임오브젝이 숨김 처리할 윈도우의 자식인지 검사하여
        ///     숨김처리한다. 찍힌 게임오브젝트가 없으면 숨김 처리할 윈도우는 모두 숨김처리.
        /// </summary>
        /// <param name="hit">찍힌 게입오브젝트</param>
        void ProcessHit(GameObject hit);
    }
}
