/*
 * Compares ShellItem values for generic sorting; Compare returns 0 for every pair.
 */
using System.Collections;
using System.Collections.Generic;

namespace Talrovel.Util.WPF.Controls.Shell
{
    class ShellItemComparer : IComparer<ShellItem>
    {
        public int Compare(ShellItem x, ShellItem y)
        {
            return 0;
        }
    }
}
