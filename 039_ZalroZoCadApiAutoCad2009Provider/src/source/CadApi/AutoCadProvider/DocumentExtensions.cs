using System;
using Autodesk.AutoCAD.ApplicationServices;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// Helpers for AutoCAD's drawings.
    /// </summary>
    internal static class DocumentExtensions
    {
        /// <summary>
        /// Runs the action for the drawing.
        /// </summary>
        public static void Invoke(this Document document, Action action)
        {
            action();
        }
    }
}
