/*
 * Packs an InterpreterRun into a newly allocated native record for the interpreter call.
 * Afterwards it copies the record's translated-program pointer and error number back into the same
 * InterpreterRun. The shared instance holds that object between the two directions. ProgramID and
 * the program text only go in, and CleanUpNativeData releases the ANSI text copy and the record.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.FortranInterpreter
    {
    /// <summary>
    /// Übergibt einen <see cref="InterpreterRun"/> als Satz an fnETUInterpreter und übernimmt danach
    /// Fehlernummer und übersetztes Programm in denselben <see cref="InterpreterRun"/>.
    /// </summary>
    public class InterpreterRunMarshaller : ICustomMarshaler
        {
        /// <summary>
        /// ProgramID, text pointer, translated-program pointer and error number must stay in this
        /// order and these types to match the native record's offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RunRec
            {
            public int ProgramID;
            public IntPtr Programm;
            public IntPtr ProgCodeRec;
            public int ErNr;
            }

        private static InterpreterRunMarshaller instance;

        private InterpreterRun interpreterRun;

        public static ICustomMarshaler GetInstance(string cookie)
            {
            if (instance == null)
                instance = new InterpreterRunMarshaller();
            return instance;
            }

        public IntPtr MarshalManagedToNative(object managedObj)
            {
            this.interpreterRun = (InterpreterRun)managedObj;
            RunRec rec = new RunRec();
            rec.ProgramID = this.interpreterRun.ProgramID;
            rec.Programm = Marshal.StringToHGlobalAnsi(this.interpreterRun.Programm);
            rec.ProgCodeRec = this.interpreterRun.ProgCodeRec;
            rec.ErNr = this.interpreterRun.ErNr;

            IntPtr pNativeData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RunRec)));
            Marshal.StructureToPtr(rec, pNativeData, false);
            return pNativeData;
            }

        public object MarshalNativeToManaged(IntPtr pNativeData)
            {
            RunRec rec = (RunRec)Marshal.PtrToStructure(pNativeData, typeof(RunRec));
            // Storing the returned ProgCodeRec lets the next run of the same InterpreterRun hand
            // the already translated program back to the interpreter.
            this.interpreterRun.ProgCodeRec = rec.ProgCodeRec;
            this.interpreterRun.ErNr = rec.ErNr;
            return this.interpreterRun;
            }

        public void CleanUpNativeData(IntPtr pNativeData)
            {
            // The record is read back only to reach the ANSI copy of the program text; ProgCodeRec
            // is not freed here because it stays with the InterpreterRun.
            RunRec rec = (RunRec)Marshal.PtrToStructure(pNativeData, typeof(RunRec));
            Marshal.FreeHGlobal(rec.Programm);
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
