using UnityEngine;
using UnityEngine.EventSystems;

namespace UIFramework.UI
{
    /// <summary>
    /// Put on a drag target by WindowView.SetDragable: each drag moves the window by the drag's
    /// delta.
    /// </summary>
    public class WindowDragHandler : MonoBehaviour, IDragHandler
    {
        public IWindowView View { get; set; }

        public void OnDrag(PointerEventData eventData)
        {
            View.Transform.position += eventData.delta;
        }
    }
}
