/*
 * Keeps the navigation state. This is a registry of activities keyed by class name with at most
 * one per class, a history list whose last entry is the current activity, and a forward stack
 * filled by Pop. Add only registers; Push appends a registered activity to history, and Pop moves
 * the last history entry onto the forward stack, which the stacker's Forward reads back. Removing
 * a class drops it from the registry and rewrites both history and the forward stack. History and
 * forward stack are handed out live, so callers that change them change this state.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using UIFramework.Helper;
using UnityEngine;

namespace UIFramework.UI
{
    /// <summary>
    /// 定义Activity操作队列
    /// </summary>
    [RegisterAttribute(Singleton = true)]
    class ActivityStack : IActivityStack
    {
        /// <summary>
        /// Forward stack: activities taken off history by Pop, most recent on top.
        /// </summary>
        readonly System.Collections.Generic.Stack<IActivity> _popStack = new System.Collections.Generic.Stack<IActivity>();
        /// <summary>
        /// History: index 0 is the oldest entry and the last entry is the current activity.
        /// </summary>
        readonly List<IActivity> _lstStack = new List<IActivity>();
        /// <summary>
        /// Keyed by Class, the runtime type name, so two instances of one class cannot both be
        /// registered.
        /// </summary>
        readonly Dictionary<string, IActivity> _dict = new Dictionary<string, IActivity>();

        /// <summary>
        /// 添加IActivity
        /// </summary>
        /// <param name="activity"></param>
        public void Add(IActivity activity)
        {
            if (null == activity)
                throw new System.ArgumentNullException("ActivityQueue Add activity is null!");

            if (_dict.ContainsKey(activity.Class))
                throw new System.NotSupportedException("ActivityQueue not support add the same class activity!");

            _dict.Add(activity.Class, activity);
        }

        /// <summary>
        /// 移除IActivity
        /// </summary>
        /// <param name="activity"></param>
        public void Remove(IActivity activity)
        {
            if (null == activity)
                throw new System.ArgumentNullException("ActivityStack Remove activity is null!");

            _dict.Remove(activity.Class);
            RemoveActivityInStack(activity.Class);
        }

        /// <summary>
        /// 根据类名className返回对应的IActivity
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public IActivity Get(string className)
        {
            IActivity ac = null;
            // TryGetValue leaves ac null for an unknown name, so a missing class returns null; a
            // null name throws from the dictionary.
            _dict.TryGetValue(className, out ac);
            return ac;
        }

        /// <summary>
        /// 是否已经存在类名为className的IActivity对象
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public bool Contains(string className)
        {
            return _dict.ContainsKey(className);
        }

        /// <summary>
        /// 移除指定类名的className
        /// </summary>
        /// <param name="className"></param>
        public void RemoveByClass(string className)
        {
            if (null == className)
                throw new System.ArgumentNullException("ActivityStack RemoveByClass className is not allowed null value!");

            _dict.Remove(className);
            RemoveActivityInStack(className);
        }

        /// <summary>
        /// Removes every entry of the class and also any entry equal to the one kept before it.
        /// This stops removal from leaving adjacent duplicates. Example: [A, B, A] without B
        /// becomes [A]. The forward history in PopStack follows the same rule after the current
        /// activity, so Forward never pushes a removed activity or the current one again.
        /// </summary>
        void RemoveActivityInStack(string className)
        {
            string lastClass = null;
            for (int i = 0; i < _lstStack.Count;)
            {
                string entryClass = _lstStack[i].Class;
                if (entryClass == className || lastClass == entryClass)
                {
                    _lstStack.RemoveAt(i);
                }
                else
                {
                    lastClass = entryClass;
                    i++;
                }
            }

            var forward = new List<IActivity>();
            // A Stack enumerates from top to bottom and Insert(0) reverses that, so pushing the
            // list back in order restores the original top. Example: X on top of Y gives forward
            // [Y, X]; Y is pushed first and X ends on top again. lastClass carries over from the
            // kept history, which is how the first forward entry is checked against the current
            // activity.
            foreach (var ac in _popStack)
            {
                if (ac.Class != className && ac.Class != lastClass)
                {
                    forward.Insert(0, ac);
                    lastClass = ac.Class;
                }
            }
            _popStack.Clear();
            forward.ForEach(_popStack.Push);
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void RemoveAll()
        {
            _dict?.Clear();
            _lstStack?.Clear();
            _popStack?.Clear();
        }

        /// <summary>
        /// 当前活动的Activity
        /// </summary>
        public IActivity CurrentActivity
        {
            get { return (_lstStack.Count > 0) ? _lstStack[_lstStack.Count - 1] : null; }
        }

        /// <summary>
        /// 返回pop出栈的元素
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.Stack<IActivity> PopStack
        {
            get { return _popStack; }
        }

        /// <summary>
        /// 返回所有Activity
        /// </summary>
        /// <returns></returns>
        public List<IActivity> AllActivities
        {
            // Builds a new list, so changing it does not touch the registry.
            get { return _dict.Values.ToList(); }
        }


        /// <summary>
        /// 存入Activity，不允许和以前栈中的Activity相同
        /// </summary>
        /// <param name="activity"></param>
        public void Push(IActivity activity)
        {
            if (null == activity)
                throw new System.ArgumentNullException("ActivityStack Push activity is null!");

            // An activity must be registered through Add before it can be pushed.
            if (!_dict.ContainsKey(activity.Class))
                throw new System.NotSupportedException("ActivityStack Psuh activity hasn't been exist, please new a activity first");

            // This compares instances, not classes.
            if (_lstStack.Count > 0 && _lstStack[_lstStack.Count - 1] == activity)
                throw new System.NotSupportedException("ActivityStack Push the same element with the CurStack last element, is not supported!!");

            _lstStack.Add(activity);
        }

        public IActivity Pop()
        {
            if (_lstStack.Count == 0)
                return null;
            var activity = _lstStack[_lstStack.Count - 1];
            // Moving the entry onto the forward stack keeps it available to Forward.
            _popStack.Push(activity);
            _lstStack.RemoveAt(_lstStack.Count - 1);
            return activity;
        }

        public IActivity Peek()
        {
            return (_lstStack.Count == 0) ? null : _lstStack[_lstStack.Count - 1];
        }


        /// <summary>
        /// Live history list; the stacker reads its count and last entry directly.
        /// </summary>
        public List<IActivity> CurStack
        {
            get { return _lstStack; }
        }
    }
}
