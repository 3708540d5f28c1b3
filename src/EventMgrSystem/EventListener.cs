using System.Reflection;

namespace UIFramework.EventMgrSystem
{
    /// <summary>
    /// One subscription: the method to invoke on its target, and whether it is dropped after one
    /// call.
    /// </summary>
    internal class EventListener
    {
        public EventListener(object target, MethodInfo method, bool oneShot)
        {
            Target = target;
            Method = method;
            OneShot = oneShot;
        }

        public object Target { get; }
        public MethodInfo Method { get; }
        public bool OneShot { get; }

        public void Call(params object[] Params)
        {
            Method.Invoke(Target, Params);
        }
    }
}
