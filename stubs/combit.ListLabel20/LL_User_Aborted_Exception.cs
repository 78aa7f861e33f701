// Stand-in for combit.ListLabel20.LL_User_Aborted_Exception (combit List & Label 20 is not served by any registry).
using System;

namespace combit.ListLabel20
{
    /// <summary>
    /// The user aborted the designer or the print job (the stand-in has no windows to abort).
    /// </summary>
    public class LL_User_Aborted_Exception : Exception
    {
    }
}
