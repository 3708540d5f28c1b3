namespace UIFramework.UI
{
    /// <summary>
    /// 액티비티를 구현한다.
    /// </summary>
    public interface IActivity
    {
        /// <summary>
        /// The class name is the key IActivityStack uses for Get, Contains and RemoveByClass.
        /// </summary>
        string Class { get;  }
        //타입에 대한 표시정보. 오픈, 숨김, 큐레임되어있음을 알수 있다.
        bool IsVisible { get;  }

        /// <summary>
        /// 액티비티의 최초 생명주기 함수를 호출한다. 
        /// </summary>
        void Start();

        /// <summary>
        /// 아티비티의 함수를 활성화 시킨다. 
        /// </summary>
        void SetActive(bool visible, bool forceAll = false);

        /// <summary>
        /// 아티비티를 소멸시킨다.
        /// </summary>
        void Destroy();

        /// <summary>
        /// 구현한 뷰를 액티비티가 제어할수 있도록 반환한다. 
        /// </summary>
        IActivityView View { get; }
    }
}
