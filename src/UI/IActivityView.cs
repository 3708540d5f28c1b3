using System;
using UnityEngine;

namespace UIFramework.UI
{
    /// <summary>
    /// Context Type enum 
    /// 액티비티 가 보유한 View 의 Context(문맥)
    /// </summary>
    public enum AcContext
    {
        /// <summary>
        /// 2D面板和3D面板
        /// 공통적으로 모든 Context의 만드는 상황
        /// </summary>
        All = 2,
        /// <summary>
        /// 2D面板
        /// 2D 모드
        /// </summary>
        Ac2D = 0,
        /// <summary>
        /// 3D面板
        /// 3D 모드
        /// </summary>
        Ac3D = 1
    }

    /// <summary>
    /// Window's Parent
    /// 액티비티가 갖고있는뷰.
    /// </summary>
    public interface IActivityView
    {
        /// <summary>
        /// The AcContext argument picks whether the 2D view, the 3D view, or both are affected.
        /// </summary>
        void SetVisible(bool visible, AcContext ac);
        void Destroy(AcContext ac);
        GameObject GetTarget(AcContext ac);
        /// <summary>
        /// Builds the view under the given root and returns it. OnCreateComplete reports when
        /// creation has finished.
        /// root must be a GameObject. A root named "2DUI" gives the 2D container, and any other
        /// name gives the 3D one.
        /// </summary>
        IActivityView Create(object root);
        /// <summary>
        /// This flag is present the target2D's childrens are visible
        /// Marks whether start has already run, so it is not run a second time.
        /// </summary>
        bool IsStarted { get; set; }
        /// <summary>
        /// This action will invoke when Target2D has completed creation
        /// </summary>
        Action OnCreateComplete { get; set; }
    }
}
