using System;
using System.Collections.Generic;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// Erzeugt ViewModels, von denen es nur eines gibt (auch über ihren nicht öffentlichen Konstruktor), beim ersten
    /// Zugriff.
    /// </summary>
    public static class SingeltonViewModelObjectFactory
    {
        private static readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public static T GetInstance<T>() where T : class
        {
            lock (_instances)
            {
                object instance;
                if (!_instances.TryGetValue(typeof(T), out instance))
                {
                    instance = Activator.CreateInstance(typeof(T), true);
                    _instances[typeof(T)] = instance;
                }
                return (T)instance;
            }
        }
    }
}
