using System.Reflection;

namespace UIFramework.Helper
{
    /// <summary>
    /// Reaches members that their classes don't expose, by name.
    /// </summary>
    internal static class ReflectionExtensions
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The value of the instance field name declared on target's class, or the default when
        /// there is none.
        /// </summary>
        public static T GetPrivateField<T>(this object target, string name)
        {
            return (T)target.GetType().GetField(name, Flags)?.GetValue(target);
        }

        public static T CallPrivateMethod<T>(this object target, string name, object[] args)
        {
            return (T)target.GetType().GetMethod(name, Flags).Invoke(target, args);
        }
    }
}
