using System.Collections.Generic;

namespace UIFramework.UI
{
    public interface IActivityStack
    {
        /// <summary>
        /// 액티비티를 시작한다
        /// </summary>
        /// <param name="activity">액티비티 객체</param>
        void Add(IActivity activity);

        /// <summary>
        /// 액티비티를 종료한다
        /// </summary>
        /// <param name="activity">액티비티 객체</param>
        void Remove(IActivity activity);
        /// <summary>
        /// Looks up an activity by its class name.
        /// </summary>
        IActivity Get(string className);

        /// <summary>
        /// 현재 스텍에 액티비티가 등록이 되었는지 확인하다.
        /// </summary>
        /// <param name="className">액티비티 클래스 명</param>
        /// <returns>존재하면 true, 존재하지 않을시 false</returns>
        bool Contains(string className);

        /// <summary>
        /// 특정 클래스 사용중인 모든 액티비티를 제거한다
        /// </summary>
        /// <param name="className">액티비티 클래스 명</param>
        void RemoveByClass(string className);

        /// <summary>
        /// 모든 엑티비티를 제거한다.
        /// </summary>
        void RemoveAll();
        
        /// <summary>
        /// 현재 스텍을 반환함 read only
        /// </summary>
        List<IActivity> CurStack { get;}
        /// <summary>
        /// The activity currently in front.
        /// </summary>
        IActivity CurrentActivity { get; }
        /// <summary>
        /// Holds activities taken off the stack, so Forward can bring them back.
        /// </summary>
        Stack<IActivity> PopStack { get;}
        /// <summary>
        /// Every registered activity, whether it is visible or not.
        /// </summary>
        List<IActivity> AllActivities { get; }

        /// <summary>
        /// Push, Pop and Peek work like a stack. Which end they operate on for an empty stack
        /// depends on the implementation.
        /// </summary>
        void Push(IActivity activity);
        IActivity Pop();
        IActivity Peek();
    }

    /// <summary>
    /// 엑티비티를 관리하는 스텍을 생성한다.
    /// </summary>
    public interface IActivityStacker
    {
        /// <summary>
        /// 스텍 관리를 시작한다.
        /// </summary>
        /// <param name="activity"></param>
        void StartActivity(IActivity activity);

        /// <summary>
        /// 앞으로 감.
        /// </summary>
        /// <returns></returns>
        IActivity Forward();

        /// <summary>
        /// 뒤로 감. 백버튼 누를 시
        /// </summary>
        /// <returns></returns>
        IActivity Backward();

        /// <summary>
        /// Activity Stack이 갖고있는 현재 액티비티.
        /// </summary>
        IActivity CurrentActivity { get; }
    }
}
