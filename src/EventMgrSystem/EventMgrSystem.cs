/*
 * Keeps, per event key, an ordered list of listeners built from a delegate's target and method,
 * and calls them in that order when the key is dispatched. Every public Once, AddListener and
 * RemoveListener overload only unpacks its Action into Target and Method and hands off to
 * Subscribe or CancelSubscribe, so all of them share the one _listeners dictionary. A list is
 * created on the first subscription and its key is dropped as soon as the list empties, which lets
 * Dispatch return at once for keys with no listeners.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autofac;

namespace UIFramework.EventMgrSystem
{
    [RegisterAttribute(Singleton = true)]
    internal class EventMgrSystem : IEventSystem
    {
        #region Public이벤트함수들.

        /// <summary>
        /// Passes Params to each listener of eventType in list order; a null eventType makes the
        /// dictionary lookup throw ArgumentNullException.
        /// </summary>
        public void Dispatch(object eventType, params object[] Params)
        {
            // 리스너가 없으면 집입해서 flow를 탈필요가 없다.
            List<EventListener> listenerList;
            if (!_listeners.TryGetValue(eventType, out listenerList))
                return;
            
            // The index moves on only when a listener stays, because a removal shifts later
            // entries down into slot i.
            for (int i = 0; i < listenerList.Count; )
            {
                EventListener currentListener = listenerList[i];
                currentListener.Call(Params);
                // The call may have removed listeners, this one among them, so its slot is found
                // again. When it is gone, the next listener already stands at i.
                int at = listenerList.IndexOf(currentListener);
                if (at < 0)
                    continue;
                i = at;

                // 주의 target이 null일수 있는 부분이 문제.
                if( !currentListener.Method.IsStatic && currentListener.Target == null)
                {
                    RemoveListener(listenerList, eventType, i);
                }
                else if (currentListener.OneShot)
                {
                    // Example: with listeners [A once, B], A is called and removed, B moves to
                    // index 0, and the next pass calls B without skipping it.
                    RemoveListener(listenerList, eventType, i);
                }
                else
                    i++;
            }
        }

        /// <summary>
        /// Registers a listener that is dropped after its first dispatch; a null action throws
        /// NullReferenceException on the Target access.
        /// </summary>
        public void Once(object eventType, Action action)
        {
            Subscribe(eventType, action.Target, action.Method, true);
        }

        public void Once<T>(object eventType, Action<T> action)
        {
            Subscribe(eventType, action.Target, action.Method, true);
        }

        public void Once<T1, T2>(object eventType, Action<T1, T2> action)
        {
            Subscribe(eventType, action.Target, action.Method, true);
        }

        public void Once<T1, T2, T3>(object eventType, Action<T1, T2, T3> action)
        {
            Subscribe(eventType, action.Target, action.Method, true);
        }

        public void Once<T1, T2, T3, T4>(object eventType, Action<T1, T2, T3, T4> action)
        {
            Subscribe(eventType, action.Target, action.Method, true);
        }

        /// <summary>
        /// Registers a lasting listener; adding the same delegate twice stores two entries, so it
        /// runs twice per dispatch.
        /// </summary>
        public void AddListener(object eventType, Action action)
        {
            Subscribe(eventType, action.Target, action.Method, false);
        }

        public void AddListener<T>(object eventType, Action<T> action)
        {
            Subscribe(eventType, action.Target, action.Method, false);
        }

        public void AddListener<T1, T2>(object eventType, Action<T1, T2> action)
        {
            Subscribe(eventType, action.Target, action.Method, false);
        }

        public void AddListener<T1, T2, T3>(object eventType, Action<T1, T2, T3> action)
        {
            Subscribe(eventType, action.Target, action.Method, false);
        }

        public void AddListener<T1, T2, T3, T4>(object eventType, Action<T1, T2, T3, T4> action)
        {
            Subscribe(eventType, action.Target, action.Method, false);
        }

        /// <summary>
        /// Drops every listener of eventType at once; an unknown key is ignored, since
        /// Dictionary.Remove just returns false.
        /// </summary>
        public void RemoveListener(object eventType)
        {
            _listeners.Remove(eventType);
        }

        public void RemoveListener(object eventType, Action action)
        {
            CancelSubscribe(eventType, action.Target, action.Method);
        }

        public void RemoveListener<T>(object eventType, Action<T> action)
        {
            CancelSubscribe(eventType, action.Target, action.Method);
        }

        public void RemoveListener<T1, T2>(object eventType, Action<T1, T2> action)
        {
            CancelSubscribe(eventType, action.Target, action.Method);
        }

        public void RemoveListener<T1, T2, T3>(object eventType, Action<T1, T2, T3> action)
        {
            CancelSubscribe(eventType, action.Target, action.Method);
        }

        public void RemoveListener<T1, T2, T3, T4>(object eventType, Action<T1, T2, T3, T4> action)
        {
            CancelSubscribe(eventType, action.Target, action.Method);
        }
        #endregion
        #region 생성자, 소멸자.
        public EventMgrSystem()
        {
            _listeners = new Dictionary<object, List<EventListener>>();
        }

        #endregion
        #region 비 공개 이벤트 처리함수들.
        /// <summary>
        /// Appends instead of deduplicating, so the order of subscription is the order of calls in
        /// Dispatch.
        /// </summary>
        private void Subscribe(object eventType, object target, MethodInfo method, bool oneShot)
        {
            // 리스너가 있는지 
            List<EventListener> listenerList;
            if (!_listeners.TryGetValue(eventType, out listenerList))
            {
                listenerList = new List<EventListener>();
                _listeners[eventType] = listenerList;
            }
            
            listenerList.Add(new EventListener(target, method, oneShot));
        }

        private void CancelSubscribe(object eventType, object target, MethodInfo method)
        {
            List<EventListener> listenerList;
            if (!_listeners.TryGetValue(eventType, out listenerList))
                return;

            for (var i = 0; i < listenerList.Count; i++)
            {
                EventListener listener = listenerList[i];
                // Target is compared by reference and the MethodInfo by equality; only the first
                // match is removed, so a delegate added twice needs two removals.
                if ((listener.Method == method) && (listener.Target == target))
                {
                    RemoveListener(listenerList, eventType, i);
                    return;
                }
            }
        }


        /// <summary>
        /// Removing the key when its list empties keeps the rule that no stored list is empty.
        /// </summary>
        private void RemoveListener(List<EventListener> listenerList, object eventType, int index)
        {
            listenerList.RemoveAt(index);
            if (listenerList.Count == 0)
                _listeners.Remove(eventType);
        }

        #endregion
        #region 맴버변수
        
        /// <summary>
        /// Keys match by the event object's Equals and GetHashCode; each value lists its listeners
        /// in subscription order.
        /// </summary>
        private readonly Dictionary<object, List<EventListener>> _listeners;

        #endregion
    }
}
