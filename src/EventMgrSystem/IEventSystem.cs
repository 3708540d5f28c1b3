/*
 * Defines a keyed publish and subscribe hub: Dispatch sends arguments to the listeners of an
 * object key, Once registers listeners meant for a single call, AddListener registers lasting
 * ones, and RemoveListener drops one delegate or a whole key. Each family covers an Action with
 * zero to four parameters.
 */
using System;

namespace UIFramework.EventMgrSystem
{
    internal interface IEventSystem
    {
        void Dispatch(object eventType, params object[] Params);

        void Once(object eventType, Action action);
        void Once<T>(object eventType, Action<T> action);
        void Once<T1, T2>(object eventType, Action<T1, T2> action);
        void Once<T1, T2, T3>(object eventType, Action<T1, T2, T3> action);
        void Once<T1, T2, T3, T4>(object eventType, Action<T1, T2, T3, T4> action);

        void AddListener(object eventType, Action action);
        void AddListener<T>(object eventType, Action<T> action);
        void AddListener<T1, T2>(object eventType, Action<T1, T2> action);
        void AddListener<T1, T2, T3>(object eventType, Action<T1, T2, T3> action);
        void AddListener<T1, T2, T3, T4>(object eventType, Action<T1, T2, T3, T4> action);

        /// <summary>
        /// Removes every listener for the key, not just one delegate.
        /// </summary>
        void RemoveListener(object eventType);
        void RemoveListener(object eventType, Action action);
        void RemoveListener<T>(object eventType, Action<T> action);
        void RemoveListener<T1, T2>(object eventType, Action<T1, T2> action);
        void RemoveListener<T1, T2, T3>(object eventType, Action<T1, T2, T3> action);
        void RemoveListener<T1, T2, T3, T4>(object eventType, Action<T1, T2, T3, T4> action);
    }
}
