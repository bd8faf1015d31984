/*
 * Builds the Autofac container lazily. The first read of Container scans this assembly for classes
 * marked [Register] and registers each of them. Every later read returns that same container, so
 * registrations are fixed once it is built.
 */
using System.Reflection;

namespace Autofac
{
    /// <summary>
    /// The container of the actions and adapters, built on first use from the classes of this
    /// assembly marked [Register].
    /// </summary>
    public static class DependencyInjection
    {
        private static IContainer _container;

        public static IContainer Container
        {
            get
            {
                if (_container == null)
                {
                    _container = Build();
                }
                return _container;
            }
        }

        private static IContainer Build()
        {
            var builder = new ContainerBuilder();
            foreach (var type in typeof(DependencyInjection).Assembly.GetTypes())
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (register == null) continue;

                var registration = builder.RegisterType(type);
                // An explicit As replaces the implemented interfaces, so the class resolves only
                // as that one type.
                if (register.As != null)
                {
                    registration.As(register.As);
                }
                else
                {
                    registration.AsImplementedInterfaces();
                }
                // Without Singleton, Autofac's default gives a fresh instance on each resolve.
                if (register.Singleton)
                {
                    registration.SingleInstance();
                }
            }
            return builder.Build();
        }
    }
}
