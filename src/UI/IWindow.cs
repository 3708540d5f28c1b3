using System;
using UnityEngine;

namespace UIFramework.UI {
    public interface IWindow {
        int Id { get; }
        bool IsVisible { get; }
        bool IsFocus { get; }
        /// <summary>
        /// Set this to false to keep the window from taking focus.
        /// </summary>
        bool IsFocusEnable { get; set; }
        /// <summary>
        /// A modal window blocks interaction with the windows behind it.
        /// </summary>
        bool IsModal { get; set; }
        bool AutoHideOnClickOutside { set; get; }

        /// <summary>
        ///     UI를 start 하기전에 Prefab를 만들때 OnAwake() 에서 상속받아 처리하라
        /// </summary>
        IWindowView View { get; set; }

        IActivity Activity {
            get;
        }

        /// <summary>
        /// OnAnimationComplete() 함수에 콜백될 함수를 재설정 처리한다.
        /// 예제 동작 함수 참고.
        /// 이렇게 하지 않으면, Animation 이 IWindow의 Protected selffunction으로 코드 전파가 이루어지므로, 더 이상 Animation에 대한 개선을 할수 없다.
        /// </summary>
        IWindow SetAnimation(IAnimation animation);

        /// <summary>
        /// Animation이 start이후에 세팅이 되기 때문에, 객체만 먼저 만들고 Animation 완료처리 함수를 콜백처리한다.
        /// </summary>
        void AnimationCompleteCall(Action<GameObject> complete);

        /// <summary>
        /// With no parent given, the view decides where the window is placed.
        /// </summary>
        IWindow Start(Transform parent = null);
        /// <summary>
        /// 시작시 애니메이션 후 콜백여부. 윈도우가 생성되고, 이후 애니메이션이 완료되었을경우 후 호출전 호출된다.
        /// </summary>
        /// <param name="handler"></param>
        void StartCompleteCall(Action<GameObject> handler);

        void Show();
        void Hide();
        void Destroy();
        /// <summary>
        /// The layer decides the stacking group. BringToTop orders windows within the same layer.
        /// </summary>
        void SetLayer(int layer);
        int Layer { get; }
        void BringToTop();
        void SetFocus(bool focus);
        /// <summary>
        /// Dragging target moves the window. DisableDragable turns this off again.
        /// </summary>
        void SetDragable(GameObject target);
        void DisableDragable();
    }
}
