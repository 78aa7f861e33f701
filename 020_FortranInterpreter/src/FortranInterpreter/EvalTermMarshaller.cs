/*
 * Copies an EvalTerm into a newly allocated native record for the interpreter call. After the
 * call, it writes the record's translated-term pointer, result and error number back into the same
 * EvalTerm. The one shared marshaller instance holds that object between the two directions.
 * CleanUpNativeData frees the ANSI copy of the term text and the record, and passes the
 * translated-term pointer through untouched.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.FortranInterpreter
    {
    /// <summary>
    /// Übergibt einen <see cref="EvalTerm"/> als Satz an fnETUEvaluator und übernimmt danach
    /// Ergebnis, Fehlernummer und übersetzten Ausdruck in denselben <see cref="EvalTerm"/>.
    /// </summary>
    public class EvalTermMarshaller : ICustomMarshaler
        {
        /// <summary>
        /// Field order and types must match the native record exactly, because reordering a field
        /// would shift every offset the interpreter reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct TermRec
            {
            public IntPtr Term;
            public IntPtr TermCodeRec;
            public double Result;
            public int ErNr;
            }

        private static EvalTermMarshaller instance;

        /// <summary>
        /// Set in MarshalManagedToNative and read in MarshalNativeToManaged, so results land in the
        /// caller's own object rather than in a new one.
        /// </summary>
        private EvalTerm evalTerm;

        public static ICustomMarshaler GetInstance(string cookie)
            {
            if (instance == null)
                instance = new EvalTermMarshaller();
            return instance;
            }

        public IntPtr MarshalManagedToNative(object managedObj)
            {
            this.evalTerm = (EvalTerm)managedObj;
            TermRec rec = new TermRec();
            rec.Term = Marshal.StringToHGlobalAnsi(this.evalTerm.Term);
            rec.TermCodeRec = this.evalTerm.TermCodeRec;
            rec.Result = this.evalTerm.Result;
            rec.ErNr = this.evalTerm.ErNr;

            IntPtr pNativeData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TermRec)));
            Marshal.StructureToPtr(rec, pNativeData, false);
            return pNativeData;
            }

        public object MarshalNativeToManaged(IntPtr pNativeData)
            {
            TermRec rec = (TermRec)Marshal.PtrToStructure(pNativeData, typeof(TermRec));
            // Term is not copied back because the text only goes in; a TermCodeRec set on the
            // first evaluation is kept for later evaluations of the same EvalTerm.
            this.evalTerm.TermCodeRec = rec.TermCodeRec;
            this.evalTerm.Result = rec.Result;
            this.evalTerm.ErNr = rec.ErNr;
            return this.evalTerm;
            }

        public void CleanUpNativeData(IntPtr pNativeData)
            {
            // The record is read back only to find the ANSI string pointer made in
            // MarshalManagedToNative.
            TermRec rec = (TermRec)Marshal.PtrToStructure(pNativeData, typeof(TermRec));
            Marshal.FreeHGlobal(rec.Term);
            Marshal.FreeHGlobal(pNativeData);
            }

        public void CleanUpManagedData(object managedObj)
            {
            }

        public int GetNativeDataSize()
            {
            return -1;
            }
        }
    }
