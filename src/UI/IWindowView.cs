using System;
using UIFramework.ResLoader;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UIFramework.UI
{
    /// <summary>
    /// UI의 기본 뷰한다. 
    /// Core를 함수 전파시키며, 뷰의 가시성을 제공한다.
    /// </summary>
    public interface IWindowView
    {
        /// <summary>
        /// UI의 루트 캔버스.
        /// </summary>
        Canvas UiRoot { get; set; }

        /// <summary>
        /// The instantiated view object, which is only set after Start has run.
        /// </summary>
        GameObject GameObject { get; }

        Transform Transform { get; }

        /// <summary>
        /// Turns this view into a modal window.
        /// </summary>
        void SetModal();

        void SetDragable(GameObject target);

        void DisableDragable();

        /// <summary>
        /// 현재 UI와 같은 부모 아래에 있는 인덱스를 반환함.
        /// </summary>
        /// <returns></returns>
        int GetSiblingIndex();

        /// <summary>
        /// 현재 UI의 부모 객체 아래에 있는 인덱스를 설정한다.
        /// </summary>
        /// <param name="index"></param>
        void SetSiblingIndex(int index);

        /// <summary>
        /// 담겨진 Activity View
        /// </summary>
        IActivityView ActivityView { get; set; }
        /// <summary>
        /// Set this before Start so that the opening animation can play.
        /// </summary>
        IAnimation Animation { get; set; }
        /// <summary>
        /// Called with the view object once the animation has finished.
        /// </summary>
        Action<GameObject> OnAnimationComplete { get; set; }
        Action OnDestroyHandler { get; set; }
        Action OnShowHandler { get; set; }
        Action OnHideHandler { get; set; }

        /// <summary>
        /// Window View를 프리팹으로윈도우를 부모 UI 트랜스폼 아래에 생성한다.
        /// View는 인스턴스 복제한다.
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="parent"></param>
        void Start(UnityEngine.Object prefab, Transform parent = null);

        /// <summary>
        /// ResourceMgr로 부터 리소스 프리팹을 로드해 View(UI의 구조체)를 생성한다..
        /// </summary>
        /// <param name="loader"></param>
        /// <param name="parent"></param>
        void Start(ISourceLoader loader, Transform parent = null);

        /// <summary>
        /// 이미 부모가 정해져있는 윈도우 뷰를 초기화. 게임오브젝트를 받는 경우 해당 prefab 은 Instance 처리 되야함으로 추가해서 넣지 않음.
        /// </summary>
        /// <param name="parent"></param>
        void Start(Transform parent = null);

        /// <summary>
        /// Called after the view is created and its start animation has completed. OnStart, by
        /// contrast, fires before the animation.
        /// </summary>
        Action<GameObject> OnStartComplete { get; set; }

        /// <summary>
        /// ui 의 onstart 프리팹 생성이 된후 호출됨, 하지만 animation start 는 아직 반영되지 않았음.
        /// </summary>
        Action<GameObject> OnStart { get; set; }

        /// <summary>
        /// ui 의 show/hide 를 셋팅함.
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// Sets the object's active state directly, without going through the Visible show and hide
        /// logic.
        /// </summary>
        void SetObjectActive(bool active);

        /// <summary>
        /// UI를 최근에 사용된것으로..
        /// </summary>
        void BringToTop();
        
        /// <summary>
        /// Destroys the view object. OnDestroyHandler is the hook that is notified.
        /// </summary>
        void Destroy();
    }
}
