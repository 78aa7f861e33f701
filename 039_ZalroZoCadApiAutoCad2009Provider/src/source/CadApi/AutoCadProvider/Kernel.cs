using System;
using System.Linq;
using System.Reflection;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// The kernel of the embedded AutoCAD: the ARX file (a mixed-mode assembly that AutoCAD loads) with its kernel
    /// factory and the kernel's methods, which embed, place and zoom AutoCAD's windows and give its application.
    /// </summary>
    internal static class Kernel
    {
        private static Assembly _kernelAssembly;
        private static object _kernelFactory;

        /// <summary>
        /// Loads the ARX file.
        /// </summary>
        public static void LoadKernel(string arxFile)
        {
            _kernelAssembly = Assembly.LoadFrom(arxFile);
        }

        /// <summary>
        /// Creates the kernel factory: the class of the ARX file that implements the type.
        /// </summary>
        public static object CreateEntity(Type type)
        {
            Type factoryType = _kernelAssembly.GetTypes().First(t => type.IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface);
            _kernelFactory = Activator.CreateInstance(factoryType);
            return _kernelFactory;
        }

        /// <summary>
        /// Calls the kernel's method of the name with the arguments and returns its result.
        /// </summary>
        public static object CallKernelMethod(string methodName, params object[] arguments)
        {
            MethodInfo method = _kernelAssembly.GetTypes()
                .Select(t => t.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static))
                .First(m => m != null);
            return method.Invoke(null, arguments);
        }

        /// <summary>
        /// The result of the kernel's method of the name, called without arguments.
        /// </summary>
        public static object GetKernelMethod(string methodName)
        {
            return CallKernelMethod(methodName);
        }

        /// <summary>
        /// Releases the kernel factory.
        /// </summary>
        public static void DestroyKernelFactory()
        {
            var disposable = _kernelFactory as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            _kernelFactory = null;
        }
    }
}
