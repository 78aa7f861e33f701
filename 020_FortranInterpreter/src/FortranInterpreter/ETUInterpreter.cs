/*
 * Connects managed code with the native ETUInterpreter.dll, whose exports are imported by ordinal.
 * The private constructor wraps seventeen callback methods in delegates, turns them into function
 * pointers and hands them to the DLL's init export, then installs an interrupt handler through a
 * separate export. When native code calls back, most wrappers copy their arguments into an
 * EventArgs object, raise a public event, and read the result and error number back from that same
 * object, so handlers answer by setting properties rather than by returning values. The defaults a
 * wrapper sets before raising its event are what native code receives when no handler is attached.
 * GetInstance hands out one shared instance, whose delegate fields keep the registered callbacks
 * reachable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Talrovel.FortranInterpreter;

namespace Talrovel.FortranInterpreter
    {
    /// <summary>
    /// Holds the native imports, the callback delegate types and their fields, and one public event
    /// per event-backed callback. Instances exist only through GetInstance because the constructor
    /// is private, and constructing one calls the DLL's init export with this object's callbacks.
    /// </summary>
    public class ETUInterpreter
        {
        #region DLLImport
        [DllImport("kernel32", CharSet=CharSet.Ansi)]
        public static extern int LoadLibrary(string librayName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(int hModule);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        internal static extern IntPtr GetProcAddress(int hModule, int procindex);

        /// <summary>
        /// EntryPoint "#1" imports by ordinal rather than by name, so the mapping depends on the
        /// DLL's export numbering. Every import from ETUInterpreter.dll here uses Cdecl, so the
        /// caller pops the arguments. SetFlag is a C# bool, which P/Invoke marshals by default as a
        /// 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("ETUInterpreter.dll", EntryPoint = "#1", CallingConvention = CallingConvention.Cdecl)]
        public static extern int fnETUBreakpoint(int ProgramID, int BPLineNo, bool SetFlag);

        /// <summary>
        /// The EvalTerm object passes through EvalTermMarshaller in both directions ([In, Out]).
        /// The native evaluator receives the native form that marshaler builds, and after the call
        /// the marshaler can copy results back into the managed object.
        /// </summary>
        [DllImport("ETUInterpreter.dll", EntryPoint = "#2", CallingConvention=CallingConvention.Cdecl)]
        public static extern int fnETUEvaluator([In, Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EvalTermMarshaller))] EvalTerm evalTherm);

        /// <summary>
        /// Uses the same two-way custom marshaling as the evaluator, with InterpreterRunMarshaller
        /// converting the InterpreterRun object.
        /// </summary>
        [DllImport("ETUInterpreter.dll", EntryPoint = "#3", CallingConvention=CallingConvention.Cdecl)]
        public static extern int fnETUInterpreter([In, Out, MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(InterpreterRunMarshaller))] InterpreterRun interpreterRun);

        /// <summary>
        /// Takes seventeen callback pointers by position. The constructor passes them in the same
        /// order in which the delegate fields are declared, from VDIDATEI through ERROR, so
        /// reordering either list would hand the DLL a function with the wrong signature in that
        /// slot.
        /// </summary>
        [DllImport("ETUInterpreter.dll", EntryPoint = "#4", CallingConvention=CallingConvention.Cdecl)]
        public static extern int fnETUInterpreterInit(IntPtr f1, IntPtr f2, IntPtr f3, IntPtr f4, IntPtr f5, IntPtr f6, IntPtr f7, IntPtr f8, IntPtr f9, IntPtr f10, IntPtr f11, IntPtr f12, IntPtr f13, IntPtr f14, IntPtr f15, IntPtr f16, IntPtr f17);

        /// <summary>
        /// VarName is marshaled as a zero-terminated ANSI copy that exists only for the duration of
        /// the call. SetFlag again travels as a 4-byte BOOL.
        /// </summary>
        [DllImport("ETUInterpreter.dll", EntryPoint = "#5", CallingConvention=CallingConvention.Cdecl)]
        public static extern int fnETUWatch(int ProgramID, [MarshalAs(UnmanagedType.LPStr)] string VarName, int LineNo, bool SetFlag);

        [DllImport("ETUInterpreter.dll", EntryPoint = "#6", CallingConvention=CallingConvention.Cdecl)]
        public static extern bool fnETUxFreeParams(IntPtr ProgCodeRec);

        [DllImport("ETUInterpreter.dll", EntryPoint = "#7", CallingConvention=CallingConvention.Cdecl)]
        public static extern bool fnETUXFreeTermParams(IntPtr TermCodeRec);

        /// <summary>
        /// Receives the function pointer of the interruptHandler delegate. The constructor calls
        /// this after fnETUInterpreterInit.
        /// </summary>
        [DllImport("ETUInterpreter.dll", EntryPoint = "#8", CallingConvention=CallingConvention.Cdecl)]
        public static extern int fnETUXSetInterruptHandler(IntPtr pointer);

        [DllImport("ETUInterpreter.dll", EntryPoint = "#9", CallingConvention=CallingConvention.Cdecl)]
        public static extern int fnETUXSetResultHandler(IntPtr pointer);
        #endregion

        #region Structs und Funktionspointer
        /// <summary>
        /// Each callback delegate type mirrors one native signature. None of them carries an
        /// UnmanagedFunctionPointer attribute, so the function pointers made from them use the
        /// platform default convention (stdcall on 32-bit Windows) rather than the Cdecl used by
        /// the imports. Strings arrive as ANSI char pointers, and ref int parameters map to int
        /// pointers through which the managed side writes values back.
        /// </summary>
        private delegate bool _VDIDATEI([MarshalAs(UnmanagedType.LPStr)] string dateiname, [MarshalAs(UnmanagedType.LPStr)] string hersteller, [MarshalAs(UnmanagedType.LPStr)] string revisionsdatum, [In, Out, MarshalAs(UnmanagedType.I4)] ref int ernr);

        /// <summary>
        /// Ten name/number pairs, followed by a function number FNr and an error pointer. _VDIRWERT
        /// and _VDICWERT use the same inputs and differ in their return type, and _VDICWERT also
        /// adds LWert before ErNr.
        /// </summary>
        private delegate int _VDIIWERT(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            int FNr,
            ref int ErNr);


        /// <summary>
        /// Has the same inputs as _VDIIWERT, but the result is a double returned by value.
        /// </summary>
        private delegate double _VDIRWERT(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            int FNr,
            ref int ErNr);


        /// <summary>
        /// When a string is returned through an LPStr marshal, the marshaler copies it into a
        /// buffer allocated with CoTaskMemAlloc, and ownership of that buffer passes to the native
        /// caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPStr)]
        private delegate string _VDICWERT(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            int FNr,
            ref int LWert,
            ref int ErNr);
            

        /// <summary>
        /// Takes a single name and returns an int. The int result and ErNr come from the VDIIndex
        /// event handlers.
        /// </summary>
        private delegate int _VDIINDEX([MarshalAs(UnmanagedType.LPStr)] string pSname, ref int ErNr);

        private delegate bool _VDIAKTUELL([MarshalAs(UnmanagedType.LPStr)] string pSname, int index, ref int ErNr);

        /// <summary>
        /// _VDISATZ serves two callbacks, VDIFOLGE and VDIVORHER, which therefore share one native
        /// signature: ten name/number pairs and no function number.
        /// </summary>
        private delegate int _VDISATZ(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            ref int ErNr);

        /// <summary>
        /// _VDISATZ2 adds an eleventh string after the ten pairs. It is used by VDIERSTER and
        /// VDILETZTER.
        /// </summary>
        private delegate int _VDISATZ2(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            [MarshalAs(UnmanagedType.LPStr)] string SNr11,
            ref int ErNr);

        /// <summary>
        /// _Simple takes no arguments and returns nothing. It backs the VDIFIND callback.
        /// </summary>
        private delegate void _Simple();

        private delegate int _EtuWriteLn([MarshalAs(UnmanagedType.LPStr)] string stringFormattedText);

        /// <summary>
        /// Has the same parameter layout as _VDISATZ but returns a string. The returned string
        /// follows the same CoTaskMemAlloc ownership rule as _VDICWERT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPStr)]
        private delegate string _ETUGetRecord(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            ref int ErNr);

        /// <summary>
        /// Unlike the other callbacks, ErNr is passed here by value, so the callee has no way to
        /// hand an error number back through it.
        /// </summary>
        private delegate bool _ETULocate(
            [MarshalAs(UnmanagedType.LPStr)] string TabName,
            int FeldNr,
            [MarshalAs(UnmanagedType.LPStr)] string SuchStr,
            int ErNr);

        /// <summary>
        /// _Debug is shared by the trace, watch and error callbacks. Each receives one ANSI string
        /// and returns nothing.
        /// </summary>
        private delegate void _Debug([MarshalAs(UnmanagedType.LPStr)] string TraceStr);

        private delegate int _InterruptHandler(int LineNr);

        /// <summary>
        /// These delegate fields keep each callback object reachable.
        /// Marshal.GetFunctionPointerForDelegate does not keep the delegate alive, so if any of
        /// these were a local, the garbage collector could collect the delegate while the DLL still
        /// held its function pointer.
        /// </summary>
        private _VDIDATEI vdidatei;

        private _VDIIWERT vdiiwert;

        private _VDIRWERT vdirwert;

        private _VDICWERT vdicwert;

        private _VDIINDEX vdiindex;

        private _VDIAKTUELL vdiaktuell;

        /// <summary>
        /// vdifolge and vdivorher share the _VDISATZ type but are separate delegates bound to
        /// different methods, so each gets its own function pointer. The same applies to vdierster
        /// and vdiletzter.
        /// </summary>
        private _VDISATZ vdifolge;

        private _VDISATZ vdivorher;

        private _VDISATZ2 vdierster;

        private _VDISATZ2 vdiletzter;

        private _Simple vdifind;

        private _EtuWriteLn etuWriteLn;

        private _ETUGetRecord etuGetRecord;

        private _ETULocate etuLocate;

        private _Debug trace;

        private _Debug watch;

        private _Debug error;

        /// <summary>
        /// Registered through fnETUXSetInterruptHandler rather than through the init call, but kept
        /// alive in the same way.
        /// </summary>
        private _InterruptHandler interruptHandler;
        #endregion

        #region Events
        #region VDIDatei
        /// <summary>
        /// Carries the three strings received from native code to the handlers, and carries Ernr
        /// and Result back. The wrapper reads only Ernr and Result after the event has run.
        /// </summary>
        public class VDIDateiEventArgs : EventArgs
            {
            private string dateiname;
            private string hersteller;
            private string revisionsdatum;
            private int ernr;
            private bool result;

            public string Dateiname
                {
                get { return this.dateiname; }
                set { this.dateiname = value; }
                }

            public string Hersteller
                {
                get { return this.hersteller; }
                set { this.hersteller = value; }
                }

            public string Revisionsdatum
                {
                get { return this.revisionsdatum; }
                set { this.revisionsdatum = value; }
                }

            public int Ernr
                {
                get { return this.ernr; }
                set { this.ernr = value; }
                }

            public bool Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void VDIDateiEventHandler(object sender, VDIDateiEventArgs e);

        /// <summary>
        /// Handlers answer by setting e.Result and e.Ernr. When several handlers are attached, all
        /// of them run on the same object in subscription order, so the last one to set a property
        /// decides. The other events in this class behave the same way.
        /// </summary>
        public event VDIDateiEventHandler VDIDatei;

        /// <summary>
        /// Raises VDIDatei only when at least one handler is attached; otherwise e keeps the
        /// defaults its caller set.
        /// </summary>
        private void OnVDIDatei(VDIDateiEventArgs e)
            {
            if (this.VDIDatei != null)
                this.VDIDatei(this, e);
            }

        /// <summary>
        /// Invoked by native code through vdidateiPointer. Handlers never see the incoming ernr,
        /// because it is overwritten with e.Ernr, which stays 0 unless a handler sets it. With no
        /// handler attached, the call returns false and writes 0.
        /// </summary>
        private bool VDIDATEI([MarshalAs(UnmanagedType.LPStr)] string dateiname,
            [MarshalAs(UnmanagedType.LPStr)] string hersteller,
            [MarshalAs(UnmanagedType.LPStr)] string revisionsdatum,
            [In, Out, MarshalAs(UnmanagedType.I4)] ref int ernr)
            {
            VDIDateiEventArgs e = new VDIDateiEventArgs();
            e.Dateiname = dateiname;
            e.Hersteller = hersteller;
            e.Revisionsdatum = revisionsdatum;
            // Result starts as false, so native code sees true only if a handler sets it
            // explicitly.
            e.Result = false;
            this.OnVDIDatei(e);
            ernr = e.Ernr;
            return e.Result;
            }
        #endregion

        #region VDIIWert
        /// <summary>
        /// Base class for callbacks that receive ten name/number pairs. The pairs keep their
        /// positional names, and ErNr is the value each wrapper copies back to the native error
        /// pointer.
        /// </summary>
        public class VDIEventArgs : EventArgs
            {
            private string sNr1;
            private int int1;
            private string sNr2;
            private int int2;
            private string sNr3;
            private int int3;
            private string sNr4;
            private int int4;
            private string sNr5;
            private int int5;
            private string sNr6;
            private int int6;
            private string sNr7;
            private int int7;
            private string sNr8;
            private int int8;
            private string sNr9;
            private int int9;
            private string sNr10;
            private int int10;
            private int erNr;

            public string SNr1
                {
                get { return this.sNr1; }
                set { this.sNr1 = value; }
                }

            public int Int1
                {
                get { return this.int1; }
                set { this.int1 = value; }
                }

            public string SNr2
                {
                get { return this.sNr2; }
                set { this.sNr2 = value; }
                }

            public int Int2
                {
                get { return this.int2; }
                set { this.int2 = value; }
                }

            public string SNr3
                {
                get { return this.sNr3; }
                set { this.sNr3 = value; }
                }

            public int Int3
                {
                get { return this.int3; }
                set { this.int3 = value; }
                }

            public string SNr4
                {
                get { return this.sNr4; }
                set { this.sNr4 = value; }
                }

            public int Int4
                {
                get { return this.int4; }
                set { this.int4 = value; }
                }

            public string SNr5
                {
                get { return this.sNr5; }
                set { this.sNr5 = value; }
                }

            public int Int5
                {
                get { return this.int5; }
                set { this.int5 = value; }
                }

            public string SNr6
                {
                get { return this.sNr6; }
                set { this.sNr6 = value; }
                }

            public int Int6
                {
                get { return this.int6; }
                set { this.int6 = value; }
                }

            public string SNr7
                {
                get { return this.sNr7; }
                set { this.sNr7 = value; }
                }

            public int Int7
                {
                get { return this.int7; }
                set { this.int7 = value; }
                }

            public string SNr8
                {
                get { return this.sNr8; }
                set { this.sNr8 = value; }
                }

            public int Int8
                {
                get { return this.int8; }
                set { this.int8 = value; }
                }

            public string SNr9
                {
                get { return this.sNr9; }
                set { this.sNr9 = value; }
                }

            public int Int9
                {
                get { return this.int9; }
                set { this.int9 = value; }
                }

            public string SNr10
                {
                get { return this.sNr10; }
                set { this.sNr10 = value; }
                }

            public int Int10
                {
                get { return this.int10; }
                set { this.int10 = value; }
                }

            public int ErNr
                {
                get { return this.erNr; }
                set { this.erNr = value; }
                }

            /// <summary>
            /// Collects the pairs whose name is neither null nor empty, keeping them in position
            /// order; a pair with an empty name is dropped even if its number is nonzero. Example:
            /// SNr1 "A" with Int1 4, SNr2 "" with Int2 7, and SNr3 "B" with Int3 0 yield two
            /// entries, (A, 4) then (B, 0). The list can therefore hold anywhere from zero to ten
            /// entries.
            /// </summary>
            public List<VDISatz> GetVDISaetze()
                {
                List<VDISatz> ret = new List<VDISatz>();
                if (!string.IsNullOrEmpty(this.sNr1))
                    ret.Add(new VDISatz(this.sNr1, this.int1));
                if (!string.IsNullOrEmpty(this.sNr2))
                    ret.Add(new VDISatz(this.sNr2, this.int2));
                if (!string.IsNullOrEmpty(this.sNr3))
                    ret.Add(new VDISatz(this.sNr3, this.int3));
                if (!string.IsNullOrEmpty(this.sNr4))
                    ret.Add(new VDISatz(this.sNr4, this.int4));
                if (!string.IsNullOrEmpty(this.sNr5))
                    ret.Add(new VDISatz(this.sNr5, this.int5));
                if (!string.IsNullOrEmpty(this.sNr6))
                    ret.Add(new VDISatz(this.sNr6, this.int6));
                if (!string.IsNullOrEmpty(this.sNr7))
                    ret.Add(new VDISatz(this.sNr7, this.int7));
                if (!string.IsNullOrEmpty(this.sNr8))
                    ret.Add(new VDISatz(this.sNr8, this.int8));
                if (!string.IsNullOrEmpty(this.sNr9))
                    ret.Add(new VDISatz(this.sNr9, this.int9));
                if (!string.IsNullOrEmpty(this.sNr10))
                    ret.Add(new VDISatz(this.sNr10, this.int10));

                return ret;
                }
            }

        /// <summary>
        /// Adds the function number FNr received from native code, and an int Result that VDIIWERT
        /// returns.
        /// </summary>
        public class VDIIEventArgs : VDIEventArgs
            {
            private int fNr;
            private int result;

            public int FNr
                {
                get { return this.fNr; }
                set { this.fNr = value; }
                }

            public int Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void VDIIWertEventHandler(object sender, VDIIEventArgs e);

        public event VDIIWertEventHandler VDIIWert;

        private void OnVDIIWert(VDIIEventArgs e)
            {
            if (this.VDIIWert != null)
                this.VDIIWert(this, e);
            }

        /// <summary>
        /// Called by native code through vdiiwertPointer. All twenty pair arguments and FNr are
        /// copied into one VDIIEventArgs, the VDIIWert event runs, and then e.ErNr and e.Result go
        /// back to native code. Without a handler, the native side receives 0 for both.
        /// </summary>
        private int VDIIWERT(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            int FNr,
            ref int ErNr)
            {
            VDIIEventArgs e = new VDIIEventArgs();
            e.SNr1 = SNr1;
            e.Int1 = Int1;
            e.SNr2 = SNr2;
            e.Int2 = Int2;
            e.SNr3 = SNr3;
            e.Int3 = Int3;
            e.SNr4 = SNr4;
            e.Int4 = Int4;
            e.SNr5 = SNr5;
            e.Int5 = Int5;
            e.SNr6 = SNr6;
            e.Int6 = Int6;
            e.SNr7 = SNr7;
            e.Int7 = Int7;
            e.SNr8 = SNr8;
            e.Int8 = Int8;
            e.SNr9 = SNr9;
            e.Int9 = Int9;
            e.SNr10 = SNr10;
            e.Int10 = Int10;
            e.FNr = FNr;
            e.Result = 0;
            this.OnVDIIWert(e);
            ErNr = e.ErNr;
            return e.Result;
            }
        #endregion

        #region VDIRWert
        /// <summary>
        /// Same as VDIIEventArgs, except that Result is a double, which VDIRWERT returns by value.
        /// </summary>
        public class VDIREventArgs : VDIEventArgs
            {
            private int fNr;
            private double result;

            public int FNr
                {
                get { return this.fNr; }
                set { this.fNr = value; }
                }

            public double Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void VDIRWertEventHandler(object sender, VDIREventArgs e);

        public event VDIRWertEventHandler VDIRWert;

        private void OnVDIRWert(VDIREventArgs e)
            {
            if (this.VDIRWert != null)
                this.VDIRWert(this, e);
            }

        /// <summary>
        /// Works like VDIIWERT but raises VDIRWert. Without a handler it returns 0.0 and writes 0
        /// to ErNr.
        /// </summary>
        private double VDIRWERT(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            int FNr,
            ref int ErNr)
            {
            VDIREventArgs e = new VDIREventArgs();
            e.SNr1 = SNr1;
            e.Int1 = Int1;
            e.SNr2 = SNr2;
            e.Int2 = Int2;
            e.SNr3 = SNr3;
            e.Int3 = Int3;
            e.SNr4 = SNr4;
            e.Int4 = Int4;
            e.SNr5 = SNr5;
            e.Int5 = Int5;
            e.SNr6 = SNr6;
            e.Int6 = Int6;
            e.SNr7 = SNr7;
            e.Int7 = Int7;
            e.SNr8 = SNr8;
            e.Int8 = Int8;
            e.SNr9 = SNr9;
            e.Int9 = Int9;
            e.SNr10 = SNr10;
            e.Int10 = Int10;
            e.FNr = FNr;
            e.Result = 0.0;
            this.OnVDIRWert(e);
            ErNr = e.ErNr;
            return e.Result;
            }
        #endregion

        #region VDICWert
        /// <summary>
        /// Adds LWert next to the text result. The wrapper sets LWert to 0 before raising the event
        /// and never reads it afterwards; the value written to the native LWert is taken from the
        /// length of Result instead.
        /// </summary>
        public class VDICEventArgs : VDIEventArgs
            {
            private int fNr;
            private int lWert;
            private string result;

            public int FNr
                {
                get { return this.fNr; }
                set { this.fNr = value; }
                }

            public int LWert
                {
                get { return this.lWert; }
                set { this.lWert = value; }
                }

            public string Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void VDICWertEventHandler(object sender, VDICEventArgs e);

        public event VDICWertEventHandler VDICWert;

        private void OnVDICWert(VDICEventArgs e)
            {
            if (this.VDICWert != null)
                this.VDICWert(this, e);
            }

        /// <summary>
        /// Returns the handler's text to native code as an ANSI copy and reports its length through
        /// LWert. Example: if a handler sets e.Result to "KG", LWert becomes 2 and the native side
        /// receives a two-character string plus its terminator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.LPStr)]
        private string VDICWERT(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            int FNr,
            ref int LWert,
            ref int ErNr)
            {
            VDICEventArgs e = new VDICEventArgs();
            e.SNr1 = SNr1;
            e.Int1 = Int1;
            e.SNr2 = SNr2;
            e.Int2 = Int2;
            e.SNr3 = SNr3;
            e.Int3 = Int3;
            e.SNr4 = SNr4;
            e.Int4 = Int4;
            e.SNr5 = SNr5;
            e.Int5 = Int5;
            e.SNr6 = SNr6;
            e.Int6 = Int6;
            e.SNr7 = SNr7;
            e.Int7 = Int7;
            e.SNr8 = SNr8;
            e.Int8 = Int8;
            e.SNr9 = SNr9;
            e.Int9 = Int9;
            e.SNr10 = SNr10;
            e.Int10 = Int10;
            e.LWert = 0;
            e.FNr = FNr;
            // Result starts as an empty string, so with no handler attached, Length gives 0 and
            // the native side receives an empty string.
            e.Result = "";
            this.OnVDICWert(e);
            // LWert is the managed character count, taken before the string is converted to ANSI
            // on return.
            LWert = e.Result.Length;
            ErNr = e.ErNr;
            return e.Result;
            }
        #endregion

        #region VDIIndex
        /// <summary>
        /// Carries one name to the handlers, and an int Result plus ErNr back.
        /// </summary>
        public class VDIIndexEventArgs : EventArgs
            {
            private string pSname;
            private int erNr;
            private int result;

            public string PSname
                {
                get { return this.pSname; }
                set { this.pSname = value; }
                }

            public int ErNr
                {
                get { return this.erNr; }
                set { this.erNr = value; }
                }

            public int Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void VDIIndexEventHandler(object sender, VDIIndexEventArgs e);

        public event VDIIndexEventHandler VDIIndex;

        private void OnVDIIndex(VDIIndexEventArgs e)
            {
            if (this.VDIIndex != null)
                this.VDIIndex(this, e);
            }

        /// <summary>
        /// Without a handler, returns 0 and writes 0 to ErNr. The incoming ErNr value is discarded
        /// in either case.
        /// </summary>
        private int VDIINDEX([MarshalAs(UnmanagedType.LPStr)] string pSname, ref int ErNr)
            {
            VDIIndexEventArgs ev = new VDIIndexEventArgs();
            ev.PSname = pSname;
            ev.Result = 0;
            this.OnVDIIndex(ev);
            ErNr = ev.ErNr;
            return ev.Result;
            }
        #endregion

        #region VDIAktuell
        /// <summary>
        /// Carries a name and an index in, and a bool Result plus ErNr out.
        /// </summary>
        public class VDIAktuellEventArgs : EventArgs
            {
            private string pSname;
            private int index;
            private int erNr;
            private bool result;

            public string PSname
                {
                get { return this.pSname; }
                set { this.pSname = value; }
                }

            public int Index
                {
                get { return this.index; }
                set { this.index = value; }
                }

            public int ErNr
                {
                get { return this.erNr; }
                set { this.erNr = value; }
                }
            
            public bool Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void VDIAktuellEventHandler(object sender, VDIAktuellEventArgs e);

        public event VDIAktuellEventHandler VDIAktuell;

        private void OnVDIAktuell(VDIAktuellEventArgs e)
            {
            if (this.VDIAktuell != null)
                this.VDIAktuell(this, e);
            }

        /// <summary>
        /// Result starts as false, so with no handler attached, native code receives false and ErNr
        /// 0.
        /// </summary>
        private bool VDIAKTUELL([MarshalAs(UnmanagedType.LPStr)] string pSname, int index, ref int ErNr)
            {
            VDIAktuellEventArgs e = new VDIAktuellEventArgs();
            e.PSname = pSname;
            e.Index = index;
            e.Result = false;
            this.OnVDIAktuell(e);
            ErNr = e.ErNr;
            return e.Result;
            }
        #endregion

        #region VDIFolgevorher
        /// <summary>
        /// Shared by four events: VDIFolge, VDIVorher, VDIErster and VDILetzter. SNr11 holds the
        /// extra string that only the _VDISATZ2 callbacks receive; GetVDISaetze does not include
        /// it.
        /// </summary>
        public class VDISatzEventArgs : VDIEventArgs
            {
            private string sNr11;
            private int result;

            public string SNr11
                {
                get { return this.sNr11; }
                set { this.sNr11 = value; }
                }

            public int Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void VDISatzEventHandler(object sender, VDISatzEventArgs e);

        /// <summary>
        /// VDIFolge and VDIVorher share both the handler type and the event args type, so one
        /// handler method can serve both events, but nothing in e tells it which event raised it.
        /// </summary>
        public event VDISatzEventHandler VDIFolge;

        private void OnVDIFolge(VDISatzEventArgs e)
            {
            if (this.VDIFolge != null)
                this.VDIFolge(this, e);
            }

        /// <summary>
        /// Called through vdifolgePointer with the _VDISATZ layout, which has no eleventh string.
        /// </summary>
        private int VDIFOLGE(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            ref int ErNr)
            {
            VDISatzEventArgs e = new VDISatzEventArgs();
            e.SNr1 = SNr1;
            e.Int1 = Int1;
            e.SNr2 = SNr2;
            e.Int2 = Int2;
            e.SNr3 = SNr3;
            e.Int3 = Int3;
            e.SNr4 = SNr4;
            e.Int4 = Int4;
            e.SNr5 = SNr5;
            e.Int5 = Int5;
            e.SNr6 = SNr6;
            e.Int6 = Int6;
            e.SNr7 = SNr7;
            e.Int7 = Int7;
            e.SNr8 = SNr8;
            e.Int8 = Int8;
            e.SNr9 = SNr9;
            e.Int9 = Int9;
            e.SNr10 = SNr10;
            e.Int10 = Int10;
            // This signature has no eleventh string, so SNr11 is set to empty; a handler shared
            // with VDIErster or VDILetzter therefore sees an empty string here rather than null.
            e.SNr11 = string.Empty;
            e.Result = 0;
            this.OnVDIFolge(e);
            ErNr = e.ErNr;
            return e.Result;
            }

        public event VDISatzEventHandler VDIVorher;

        private void OnVDIVorher(VDISatzEventArgs e)
            {
            if (this.VDIVorher != null)
                this.VDIVorher(this, e);
            }

        /// <summary>
        /// Follows the same flow as VDIFOLGE but raises VDIVorher. Result and ErNr default to 0.
        /// </summary>
        private int VDIVORHER(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            ref int ErNr)
            {
            VDISatzEventArgs e = new VDISatzEventArgs();
            e.SNr1 = SNr1;
            e.Int1 = Int1;
            e.SNr2 = SNr2;
            e.Int2 = Int2;
            e.SNr3 = SNr3;
            e.Int3 = Int3;
            e.SNr4 = SNr4;
            e.Int4 = Int4;
            e.SNr5 = SNr5;
            e.Int5 = Int5;
            e.SNr6 = SNr6;
            e.Int6 = Int6;
            e.SNr7 = SNr7;
            e.Int7 = Int7;
            e.SNr8 = SNr8;
            e.Int8 = Int8;
            e.SNr9 = SNr9;
            e.Int9 = Int9;
            e.SNr10 = SNr10;
            e.Int10 = Int10;
            e.SNr11 = string.Empty;
            e.Result = 0;
            this.OnVDIVorher(e);
            ErNr = e.ErNr;
            return e.Result;
            }
        #endregion

        #region VDIErsterLetzter
        public event VDISatzEventHandler VDIErster;

        private void OnVDIErster(VDISatzEventArgs e)
            {
            if (this.VDIErster != null)
                this.VDIErster(this, e);
            }

        /// <summary>
        /// Called through vdiersterPointer with the _VDISATZ2 layout. The eleventh string is passed
        /// unchanged into e.SNr11, and Result and ErNr come back as in the other VDI callbacks.
        /// </summary>
        private int VDIERSTER(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            [MarshalAs(UnmanagedType.LPStr)] string SNr11,
            ref int ErNr)
            {
            VDISatzEventArgs e = new VDISatzEventArgs();
            e.SNr1 = SNr1;
            e.Int1 = Int1;
            e.SNr2 = SNr2;
            e.Int2 = Int2;
            e.SNr3 = SNr3;
            e.Int3 = Int3;
            e.SNr4 = SNr4;
            e.Int4 = Int4;
            e.SNr5 = SNr5;
            e.Int5 = Int5;
            e.SNr6 = SNr6;
            e.Int6 = Int6;
            e.SNr7 = SNr7;
            e.Int7 = Int7;
            e.SNr8 = SNr8;
            e.Int8 = Int8;
            e.SNr9 = SNr9;
            e.Int9 = Int9;
            e.SNr10 = SNr10;
            e.Int10 = Int10;
            e.SNr11 = SNr11;
            e.Result = 0;
            this.OnVDIErster(e);
            ErNr = e.ErNr;
            return e.Result;
            }

        public event VDISatzEventHandler VDILetzter;

        private void OnVDILetzter(VDISatzEventArgs e)
            {
            if (this.VDILetzter != null)
                this.VDILetzter(this, e);
            }

        /// <summary>
        /// Same as VDIERSTER, but reached through vdiletzterPointer and raises VDILetzter.
        /// </summary>
        private int VDILETZTER(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            [MarshalAs(UnmanagedType.LPStr)] string SNr11,
            ref int ErNr)
            {
            VDISatzEventArgs e = new VDISatzEventArgs();
            e.SNr1 = SNr1;
            e.Int1 = Int1;
            e.SNr2 = SNr2;
            e.Int2 = Int2;
            e.SNr3 = SNr3;
            e.Int3 = Int3;
            e.SNr4 = SNr4;
            e.Int4 = Int4;
            e.SNr5 = SNr5;
            e.Int5 = Int5;
            e.SNr6 = SNr6;
            e.Int6 = Int6;
            e.SNr7 = SNr7;
            e.Int7 = Int7;
            e.SNr8 = SNr8;
            e.Int8 = Int8;
            e.SNr9 = SNr9;
            e.Int9 = Int9;
            e.SNr10 = SNr10;
            e.Int10 = Int10;
            e.SNr11 = SNr11;
            e.Result = 0;
            this.OnVDILetzter(e);
            ErNr = e.ErNr;
            return e.Result;
            }
        #endregion

        #region VDIFind
        private void VDIFIND()
            {
            }
        #endregion

        #region EtuWriteLn
        /// <summary>
        /// Forwards native output lines to the Trace event through TRACE, so Trace subscribers
        /// receive both written lines and trace text, with nothing in the arguments to tell them
        /// apart. It returns 0 regardless of what the handlers do.
        /// </summary>
        private int EtuWriteLn([MarshalAs(UnmanagedType.LPStr)] string stringFormattedText)
            {
            TRACE(stringFormattedText);
            return 0;
            }
        #endregion

        #region ETUGetRecord
        [return: MarshalAs(UnmanagedType.LPStr)]
        private string ETUGetRecord(
            [MarshalAs(UnmanagedType.LPStr)] string SNr1,
            int Int1,
            [MarshalAs(UnmanagedType.LPStr)] string SNr2,
            int Int2,
            [MarshalAs(UnmanagedType.LPStr)] string SNr3,
            int Int3,
            [MarshalAs(UnmanagedType.LPStr)] string SNr4,
            int Int4,
            [MarshalAs(UnmanagedType.LPStr)] string SNr5,
            int Int5,
            [MarshalAs(UnmanagedType.LPStr)] string SNr6,
            int Int6,
            [MarshalAs(UnmanagedType.LPStr)] string SNr7,
            int Int7,
            [MarshalAs(UnmanagedType.LPStr)] string SNr8,
            int Int8,
            [MarshalAs(UnmanagedType.LPStr)] string SNr9,
            int Int9,
            [MarshalAs(UnmanagedType.LPStr)] string SNr10,
            int Int10,
            ref int ErNr)
            {
            return "";
            }
        #endregion

        #region ETULocate
        private bool ETULocate([MarshalAs(UnmanagedType.LPStr)] string TabName,
            int FeldNr,
            [MarshalAs(UnmanagedType.LPStr)] string SuchStr,
            int ErNr)
            {
            return true;
            }
        #endregion

        #region Debug
        /// <summary>
        /// Shared by Trace, Watch and Error. Result is set to 0 before the event is raised, but
        /// these callbacks return void, so nothing a handler writes to it reaches native code.
        /// </summary>
        public class DebugEventArgs : EventArgs
            {
            private string traceStr;
            private int result;

            public string TraceStr
                {
                get { return this.traceStr; }
                set { this.traceStr = value; }
                }

            public int Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void DebugEventHandler(object sender, DebugEventArgs e);

        /// <summary>
        /// Raised for native trace strings and, through EtuWriteLn, for written lines.
        /// </summary>
        public event DebugEventHandler Trace;

        private void OnTrace(DebugEventArgs e)
            {
            if (this.Trace != null)
                this.Trace(this, e);
            }

        /// <summary>
        /// Callback behind tracePointer. It wraps the string in DebugEventArgs and raises Trace.
        /// </summary>
        private void TRACE([MarshalAs(UnmanagedType.LPStr)] string TraceStr)
            {
            DebugEventArgs e = new DebugEventArgs();
            e.TraceStr = TraceStr;
            e.Result = 0;
            OnTrace(e);
            }

        public event DebugEventHandler Watch;

        private void OnWatch(DebugEventArgs e)
            {
            if (this.Watch != null)
                this.Watch(this, e);
            }

        /// <summary>
        /// Same as TRACE, but reached through watchPointer and raises Watch.
        /// </summary>
        private void WATCH([MarshalAs(UnmanagedType.LPStr)] string TraceStr)
            {
            DebugEventArgs e = new DebugEventArgs();
            e.TraceStr = TraceStr;
            e.Result = 0;
            OnWatch(e);
            }

        public event DebugEventHandler Error;

        private void OnError(DebugEventArgs e)
            {
            if (this.Error != null)
                this.Error(this, e);
            }

        /// <summary>
        /// Same as TRACE, but reached through errorPointer and raises Error.
        /// </summary>
        private void ERROR([MarshalAs(UnmanagedType.LPStr)] string TraceStr)
            {
            DebugEventArgs e = new DebugEventArgs();
            e.TraceStr = TraceStr;
            e.Result = 0;
            OnError(e);
            }
        #endregion

        #region Interrupthandler
        /// <summary>
        /// Carries LineNr in and Result out. INTERRUPTHANDLER sets Result to 2 before raising the
        /// event.
        /// </summary>
        public class InterruptHandlerEventArgs : EventArgs
            {
            private int lineNr;
            private int result;

            public int LineNr
                {
                get { return this.lineNr; }
                set { this.lineNr = value; }
                }

            public int Result
                {
                get { return this.result; }
                set { this.result = value; }
                }
            }

        public delegate void InterruptHandlerEventHandler(object sender, InterruptHandlerEventArgs e);

        public event InterruptHandlerEventHandler InterruptHandler;

        private void OnInterrupt(InterruptHandlerEventArgs e)
            {
            if (this.InterruptHandler != null)
                this.InterruptHandler(this, e);
            }

        /// <summary>
        /// Registered through fnETUXSetInterruptHandler. Result starts at 2 and is returned
        /// unchanged when no handler is attached or none changes it; a handler that sets e.Result
        /// to 0, for example, makes the callback return 0 for that line.
        /// </summary>
        private int INTERRUPTHANDLER(int LineNr)
            {
            InterruptHandlerEventArgs e = new InterruptHandlerEventArgs();
            e.LineNr = LineNr;
            e.Result = 2;
            this.OnInterrupt(e);
            return e.Result;
            }
        #endregion
        #endregion

        /// <summary>
        /// The single shared instance, created on demand by GetInstance. Nothing here resets it, so
        /// the delegate fields and the callbacks registered with the DLL stay reachable for the
        /// rest of the process.
        /// </summary>
        private static ETUInterpreter _instance;

        /// <summary>
        /// Creates each callback delegate, stores it in its field, and takes its function pointer.
        /// It then passes the seventeen pointers to fnETUInterpreterInit in one call and finally
        /// registers the interrupt handler. Being private, this constructor runs only through
        /// GetInstance.
        /// </summary>
        private ETUInterpreter()
            {
            #region VDIDatei
            // VDIDatei muss für den Lebenszeit von ETUInterpreter stabil bleiben.
            // Wird VDIDatei mehrmals vom ETUInterpreter benötigt, muss der Lebenszyklus
            // entsprechend verlängert werden.
            vdidatei = VDIDATEI;
            IntPtr vdidateiPointer = Marshal.GetFunctionPointerForDelegate(vdidatei);
            #endregion

            #region VDIIWert
            // Each block repeats the same two steps: assign the method to the field first, then
            // take the pointer from that field, so the pointer belongs to the very delegate the
            // field keeps alive.
            vdiiwert = VDIIWERT;
            IntPtr vdiiwertPointer = Marshal.GetFunctionPointerForDelegate(vdiiwert);
            #endregion

            #region VDIRWert
            vdirwert = VDIRWERT;
            IntPtr vdirwertPointer = Marshal.GetFunctionPointerForDelegate(vdirwert);
            #endregion

            #region VDICWert
            vdicwert = VDICWERT;
            IntPtr vdicwertPointer = Marshal.GetFunctionPointerForDelegate(vdicwert);
            #endregion

            #region VDIIndex
            vdiindex = VDIINDEX;
            IntPtr vdiindexPointer = Marshal.GetFunctionPointerForDelegate(vdiindex);
            #endregion

            #region VDIAktuell
            vdiaktuell = VDIAKTUELL;
            IntPtr vdiaktuellPointer = Marshal.GetFunctionPointerForDelegate(vdiaktuell);
            #endregion

            #region VDIFolge
            vdifolge = VDIFOLGE;
            IntPtr vdifolgePointer = Marshal.GetFunctionPointerForDelegate(vdifolge);
            #endregion

            #region VDIVorher
            vdivorher = VDIVORHER;
            IntPtr vdivorherPointer = Marshal.GetFunctionPointerForDelegate(vdivorher);
            #endregion

            #region VDIErster
            vdierster = VDIERSTER;
            IntPtr vdiersterPointer = Marshal.GetFunctionPointerForDelegate(vdierster);
            #endregion

            #region VDILetzter
            vdiletzter = VDILETZTER;
            IntPtr vdiletzterPointer = Marshal.GetFunctionPointerForDelegate(vdiletzter);
            #endregion

            #region VDIFind
            vdifind = VDIFIND;
            IntPtr vdifindPointer = Marshal.GetFunctionPointerForDelegate(vdifind);
            #endregion

            #region EtuWriteLn
            // EtuWriteLn is registered as its own callback even though it forwards to TRACE, so
            // the DLL holds separate pointers for written lines and for trace text.
            etuWriteLn = EtuWriteLn;
            IntPtr etuWriteLnPointer = Marshal.GetFunctionPointerForDelegate(etuWriteLn);
            #endregion

            #region ETUGetRecord
            etuGetRecord = ETUGetRecord;
            IntPtr etuGetRecordPointer = Marshal.GetFunctionPointerForDelegate(etuGetRecord);
            #endregion

            #region ETULocate
            etuLocate = ETULocate;
            IntPtr etuLocatePointer = Marshal.GetFunctionPointerForDelegate(etuLocate);
            #endregion

            #region Debug
            // The three debug callbacks share the _Debug type, but each has its own delegate and
            // pointer. Native code can therefore route trace, watch and error strings separately,
            // even though all three events use DebugEventArgs.
            trace = TRACE;
            IntPtr tracePointer = Marshal.GetFunctionPointerForDelegate(trace);
            watch = WATCH;
            IntPtr watchPointer = Marshal.GetFunctionPointerForDelegate(watch);
            error = ERROR;
            IntPtr errorPointer = Marshal.GetFunctionPointerForDelegate(error);
            #endregion

            // Functionpointer zur Interpreterdll übergeben
            fnETUInterpreterInit(
                vdidateiPointer,
                vdiiwertPointer,
                vdirwertPointer,
                vdicwertPointer,
                vdiindexPointer,
                vdiaktuellPointer,
                vdifolgePointer,
                vdivorherPointer,
                vdiersterPointer,
                vdiletzterPointer,
                vdifindPointer,
                etuWriteLnPointer,
                etuGetRecordPointer,
                etuLocatePointer,
                tracePointer,
                watchPointer,
                errorPointer);

            // Installed after fnETUInterpreterInit through its own export. The field keeps this
            // delegate alive just like the seventeen above.
            interruptHandler = INTERRUPTHANDLER;
            fnETUXSetInterruptHandler(Marshal.GetFunctionPointerForDelegate(interruptHandler));
            }

        /// <summary>
        /// Returns the shared instance, creating it on the first call. That first call also
        /// performs the native registration in the constructor, so a failure to load
        /// ETUInterpreter.dll surfaces as an exception from this call. Later calls return the same
        /// object.
        /// </summary>
        public static ETUInterpreter GetInstance()
            {
            if (_instance == null)
                {
                _instance = new ETUInterpreter();
                }

            return _instance;
            }
        }
    }
