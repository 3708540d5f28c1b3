/*
 * Builds the container the first time DependencyInjection is touched. It uses every class in its
 * own assembly that carries RegisterAttribute, so classes of other assemblies, such as the host's,
 * are never scanned.
 */
using System.Reflection;

namespace Autofac
{
    /// <summary>
    /// The framework's container, built once from this assembly's classes that carry
    /// RegisterAttribute.
    /// </summary>
    public static class DependencyInjection
    {
        public static IContainer Container { get; } = Build();

        private static IContainer Build()
        {
            var builder = new ContainerBuilder();
            foreach (var type in typeof(DependencyInjection).Assembly.GetTypes())
            {
                var attribute = type.GetCustomAttribute<RegisterAttribute>();
                if (attribute == null)
                    continue;

                // Each class is served only under its interfaces, so resolving the class type
                // itself fails in Autofac.
                var registration = builder.RegisterType(type).AsImplementedInterfaces();
                if (attribute.Singleton)
                    registration.SingleInstance();
            }
            return builder.Build();
        }
    }
}
