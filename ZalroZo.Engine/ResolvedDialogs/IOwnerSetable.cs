using System;
using System.Windows;

namespace ZalroZo.Engine.ResolvedDialogs
{
    /// <summary>
    /// Ein Fenster, dessen Besitzer gesetzt werden kann.
    /// </summary>
    public interface IOwnerSetable
    {
        IntPtr GetOwnerHandle();

        void SetOwner(IntPtr handle);

        void SetOwner(Window window);
    }
}
