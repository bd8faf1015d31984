using System;

namespace Autofac
{
    /// <summary>
    /// Marks a class that DependencyInjection.Container registers. With As it is registered as
    /// that type, else as its interfaces; Singleton gives one instance, else a new one per resolve.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RegisterAttribute : Attribute
    {
        public bool Singleton { get; set; }

        public Type As { get; set; }
    }
}
