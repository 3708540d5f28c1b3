/*
 * Drives navigation over the shared activity stack. Starting an activity either replays the
 * forward entry of that class, or hides the current activity and pushes the new one, creating it
 * on first use. Forward and Backward move entries between history and the forward stack and swap
 * which activity is shown.
 */
using Autofac;
using System;
using System.Linq;

namespace UIFramework.UI
{
    [RegisterAttribute(Singleton = true)]
    public class ActivityStacker : IActivityStacker
    {
        private readonly IActivityStack _stack;

        public ActivityStacker() : this(Autofac.DependencyInjection.Container.Resolve<IActivityStack>())
        {
        }

        public ActivityStacker(IActivityStack stack)
        {
            if (null == stack)
                throw new System.ArgumentNullException("ActivityStacker Construct stack is null!");
            _stack = stack;
        }

        public void StartActivity(IActivity activity)
        {
            if (null == activity)
                throw new System.ArgumentNullException("ActivityStacker StartActivity activity is null!");

            if (_stack.CurrentActivity == activity)
                return;

            if (_stack.CurrentActivity?.Class == activity.Class)
                return;

            // If the next forward entry has this class, starting it counts as going forward and
            // reuses that entry's instance.
            if (_stack.PopStack.Count > 0 && _stack.PopStack.Peek()?.Class == activity.Class)
            {
                Forward();
                return;
            }

            var registered = _stack.Contains(activity.Class);
            _stack.CurrentActivity?.SetActive(false);

            if (!registered)
            {
                _stack.Add(activity);
                _stack.Push(activity);
                activity.Start();
            }
            else
            {
                // The registered instance is pushed and shown, not the argument, which may be
                // another object of the same class.
                var registeredActivity = _stack.Get(activity.Class);
                _stack.Push(registeredActivity);
                registeredActivity.SetActive(true);
            }
        }

        public IActivity Forward()
        {
            IActivity acCur = null;
            if (_stack.PopStack.Count > 0)
            {
                acCur = _stack.CurrentActivity;
                var acPush = _stack.PopStack.Pop();
                if (null != acPush)
                {
                    acCur?.SetActive(false);
                    _stack.Push(acPush);
                    acPush.SetActive(true);
                }
            }
            // Returns the activity that was current before the move, or null when the forward
            // stack was empty.
            return acCur;
        }

        public IActivity Backward()
        {
            IActivity acPop = null;
            // One entry always stays in history, so Backward on a single entry returns null.
            if (_stack.CurStack.Count > 1)
            {
                acPop = _stack.Pop();
                acPop.SetActive(false);
                _stack.CurStack[_stack.CurStack.Count - 1].SetActive(true);
            }
            return acPop;
        }

        public IActivity CurrentActivity => _stack?.CurrentActivity;
    }
}
