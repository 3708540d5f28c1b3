namespace UIFramework.InputModule
{
    /// <summary>
    /// 이벤트를 생성한다.
    /// </summary>
    internal interface IEventsProducer
    {
        /// <summary>
        /// 이벤트 생성기능을 구동시킨다.
        /// </summary>
        void Start();

        /// <summary>
        /// 이벤트 생성기능을 활성화 시킨다.
        /// </summary>
        bool Enable { set; }

        /// <summary>
        /// 이벤트 생성기능을 소멸시킨다.
        /// </summary>
        void Dispose();
    }
}
