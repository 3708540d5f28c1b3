/*
 * Holds up to two container GameObjects for an activity, one under a root named "2DUI" and one
 * under any other root, and shows, hides or destroys them together or one at a time. Create adds
 * the container for a root's kind only once. It reports completion through OnCreateComplete when
 * the second kind is added before start.
 */
using System;
using UnityEngine;

namespace UIFramework.UI
{
    public class ActivityView : IActivityView
    {
        private GameObject _ac2D;
        private GameObject _ac3D;

        public void SetVisible(bool visible, AcContext ac)
        {
            if (ac == AcContext.Ac2D)
            {
                _ac2D?.SetActive(visible);
            }
            else if (ac == AcContext.Ac3D)
            {
                _ac3D?.SetActive(visible);
            }
            else
            {
                _ac2D?.SetActive(visible);
                _ac3D?.SetActive(visible);
            }
        }

        /// <summary>
        /// Only one context can be returned; All has no single target.
        /// </summary>
        public GameObject GetTarget(AcContext ac)
        {
            if (ac == AcContext.All)
            {
                throw new NotSupportedException("ActivityView GetTarget width ac == AcContext.All is not support!");
            }
            return (ac == AcContext.Ac2D) ? _ac2D : _ac3D;
        }

        public IActivityView Create(object root)
        {
            if (null == root)
                throw new ArgumentNullException("ActivityView Instnace root is null!");

            if (typeof(GameObject) != root.GetType())
                throw new ArgumentException("ActivityView Start root's type is not typeof(Target2D)!");

            // Captured before the new container is made, so it is true only if the other kind
            // already existed.
            var hasContainer = _ac2D != null || _ac3D != null;

            var type = (((GameObject)root).name.Equals("2DUI") ? AcContext.Ac2D : AcContext.Ac3D);
            if (
                        ((null != _ac2D) && type == AcContext.Ac2D)
                        ||
                        ((null != _ac3D) && type == AcContext.Ac3D)
                      )
                return this;

            // The container stretches over its parent: anchors span 0 to 1 and zero offsets leave
            // no margin.
            var t = new GameObject("Activity_" + GetHashCode());
            t.transform.SetParent(((GameObject)root).transform);
            var ct = t.AddComponent<RectTransform>();
            ct.offsetMin = Vector2.zero;
            ct.offsetMax = Vector2.zero;
            ct.anchorMin = Vector2.zero;
            ct.anchorMax = Vector2.one;
            t.transform.localPosition = Vector3.zero;
            t.transform.localScale = Vector3.one;

            if (type == AcContext.Ac2D)
                _ac2D = t;
            else if (type == AcContext.Ac3D)
                _ac3D = t;

            // Example: a first Create under "2DUI" fires nothing. A later Create under another
            // root finds _ac2D, and if IsStarted is still false it invokes OnCreateComplete, which
            // must have been assigned.
            if (hasContainer && !IsStarted)
            {
                OnCreateComplete.Invoke();
            }

            return this;
        }

        public bool IsStarted { get; set; }

        public Action OnCreateComplete { get; set; }

        public void Destroy(AcContext ac)
        {
            // Clearing IsStarted lets a later creation report completion again.
            IsStarted = false;
            if (ac == AcContext.Ac2D)
            {
                UnityEngine.Object.Destroy(_ac2D);
            }
            else if (ac == AcContext.Ac3D)
            {
                UnityEngine.Object.Destroy(_ac3D);
            }
            else
            {
                UnityEngine.Object.Destroy(_ac2D);
                UnityEngine.Object.Destroy(_ac3D);
            }
        }
    }
}
