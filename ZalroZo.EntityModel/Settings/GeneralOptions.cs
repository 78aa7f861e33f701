using System;
using System.Collections.Generic;

namespace ZalroZo.EntityModel.Settings
{
    /// <summary>
    /// Optionen, je Art eine Instanz (beim ersten Zugriff mit ihren Vorgaben angelegt).
    /// </summary>
    public class GeneralOptions
    {
        private readonly Dictionary<Type, object> _options = new Dictionary<Type, object>();

        public T Find<T>() where T : class, new()
        {
            object options;
            if (!_options.TryGetValue(typeof(T), out options))
            {
                options = new T();
                _options[typeof(T)] = options;
            }
            return (T)options;
        }
    }
}
