using System;
using UnityEngine;

namespace UIFramework.UI
{
    /// <summary>
    /// 액티비티가 갖고있는뷰.
    /// </summary>
    public interface IActivityView
    {
        /// <summary>
        /// The AcContext argument picks whether the 2D view, the 3D view, or both are affected.
        /// </summary>
        void SetVisible(bool visible, AcContext ac);

        GameObject GetTarget(AcContext ac);

        /// <summary>
        /// Builds the view under the given root and returns it. OnCreateComplete reports when
        /// creation has finished.
        /// </summary>
        IActivityView Create(object root);

        /// <summary>
        /// Marks whether start has already run, so it is not run a second time.
        /// </summary>
        bool IsStarted{get;set;}

        Action OnCreateComplete { get; set; }

        void Destroy(AcContext ac);
    }

    /// <summary>
    /// 액티비티 가 보유한 View 의 Context(문맥)
    /// </summary>
    public enum AcContext
    {
        /// <summary>
        /// 2D 모드
        /// </summary>
        Ac2D,
        /// <summary>
        /// 3D 모드
        /// </summary>
        Ac3D,
        /// <summary>
        /// 공통적으로 모든 Context의 만드는 상황
        /// </summary>
        All
    }
}
