using System;

namespace Autofac
{
    /// <summary>
    /// Marks a class that DependencyInjection.Container serves as the interfaces it implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        /// <summary>
        /// True shares one instance among all resolvers; false makes a new one for each.
        /// </summary>
        public bool Singleton { get; set; }
    }
}
