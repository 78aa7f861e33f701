/*
 * Event arguments carrying one value of type T, set at construction and read-only afterwards.
 */
using System;

namespace Talrovel.Util.Events
{
    public class GenericEventArgs<T> : EventArgs
    {
        public T Data { get; private set; }

        public GenericEventArgs(T data)
        {
            Data = data;
        }
    }
}
