/*
 * Wraps a COM class that checks whether a named line type exists and creates dashed or dash-dot
 * line types at a given scale.
 */
namespace TelneLix {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Every method forwards to the COM object created from this Guid. Only HasLineType reports
    /// back, through its out flag, while the two create calls return nothing.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("A0203659-10A9-4C04-8172-F90BD6720B8A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ArxLineTypeClass : IArxLineType, ArxLineType {

        /// name=HasLineType
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void HasLineType([In()] [MarshalAs(UnmanagedType.BStr)] string name, out bool success) ;

        /// name=CreateDashedLineType
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void CreateDashedLineType([In()] [MarshalAs(UnmanagedType.BStr)] string name, [In()] double scale) ;

        /// name=CreateDashDotLineType
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void CreateDashDotLineType([In()] [MarshalAs(UnmanagedType.BStr)] string name, [In()] double scale) ;


    }
}
