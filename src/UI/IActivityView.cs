using System;
using UnityEngine;

namespace UIFramework.UI
{
    /// <summary>
    /// Context Type enum 
    /// </summary>
    public enum AcContext
    {
        /// <summary>
        /// 2D面板和3D面板
        /// </summary>
        All = 2,
        /// <summary>
        /// 2D面板
        /// </summary>
        Ac2D = 0,
        /// <summary>
        /// 3D面板
        /// </summary>
        Ac3D = 1
    }

    /// <summary>
    /// Window's Parent
    /// </summary>
    public interface IActivityView
    {
        void SetVisible(bool visible, AcContext ac);
        void Destroy(AcContext ac);
        GameObject GetTarget(AcContext ac);
        /// <summary>
        /// root must be a GameObject. A root named "2DUI" gives the 2D container, and any other
        /// name gives the 3D one.
        /// </summary>
        IActivityView Create(object root);
        /// <summary>
        /// This flag is present the target2D's childrens are visible
        /// </summary>
        bool IsStarted { get; set; }
        /// <summary>
        /// This action will invoke when Target2D has completed creation
        /// </summary>
        Action OnCreateComplete { get; set; }
    }
}
