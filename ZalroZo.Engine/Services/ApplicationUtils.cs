using System;
using System.Windows;
using System.Windows.Threading;

namespace ZalroZo.Engine.Services
{
    /// <summary>
    /// Hilfen für den Ablauf in der Oberfläche.
    /// </summary>
    public static class ApplicationUtils
    {
        /// <summary>
        /// Führt die Aktion später im Thread der Oberfläche aus.
        /// </summary>
        public static void BeginInvoke(Action action)
        {
            Application app = Application.Current;
            // Without a WPF Application, the calling thread's dispatcher is used; the action runs
            // only if that thread runs a dispatcher loop.
            Dispatcher dispatcher = app != null ? app.Dispatcher : Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(action);
        }
    }
}
