using System;
using System.Runtime.InteropServices;

namespace Talrovel.Util.WPF.Controls.Shell
{
    /// <summary>
    /// Eine Liste von Element-Kennungen der Shell (PIDL), die ein Element des Shell-Namensraums bezeichnet.
    /// </summary>
    internal class IdList
    {
        public IdList(IntPtr pidl)
        {
            Pidl = pidl;
        }

        public IntPtr Pidl { get; private set; }

        ~IdList()
        {
            Marshal.FreeCoTaskMem(Pidl);
        }
    }
}
