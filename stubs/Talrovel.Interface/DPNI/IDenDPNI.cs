// Stand-in for Talrovel.Interface.DPNI.IDenDPNI (the Talrovel calculation program is not in this repository): an
// object of the program's pipe-network interface (DPNI) with its data items from the "Dens" database, and the pipe
// network of a module handed to the program's calculation. The stand-in holds the pipe data it is given and computes
// nothing: its calculation runs leave the pipe data as they are and report no messages.
using System.Collections.Generic;
using Talrovel.Interface.Global;

namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// A DPNI object: its handle and its data items.
    /// </summary>
    public interface IDenDPNI
    {
        /// <summary>
        /// The object's data items.
        /// </summary>
        DenItemCollection Items { get; }

        /// <summary>
        /// The object's handle.
        /// </summary>
        string Handle { get; }

        /// <summary>
        /// The pipe data of the network handed to the calculation; the calculation writes its results into them.
        /// </summary>
        IDPNIPipeData PipeData { get; }

        /// <summary>
        /// The messages of the calculation's last run.
        /// </summary>
        List<IMsg> Messages { get; }

        /// <summary>
        /// Analyses the pipe data (the network's sections and flow paths).
        /// </summary>
        void Analyse();

        /// <summary>
        /// Calculates the network of the pipe data (the dimensions of its pipes).
        /// </summary>
        void Calculate();

        /// <summary>
        /// Simulates the flow through the network of the pipe data.
        /// </summary>
        void Simulate();

        /// <summary>
        /// Keeps the calculated dimensions in the next calculations.
        /// </summary>
        void FreezeDimensions();

        /// <summary>
        /// Lets the next calculation dimension the pipes again.
        /// </summary>
        void DefrostDimensions();

        /// <summary>
        /// Shows the setting list of the network's valves (a window of the program).
        /// </summary>
        void ShowSettingList();
    }

    /// <summary>
    /// The DPNI object of a module without the program: it holds the pipe data it is given; its calculation runs
    /// change nothing and report nothing, and it has no window.
    /// </summary>
    public class DenDPNI : IDenDPNI
    {
        private readonly DenItemCollection _items = new DenItemCollection();
        private readonly List<IMsg> _messages = new List<IMsg>();

        public DenDPNI(string handle)
        {
            Handle = handle;
            PipeData = new DpniPipeData(handle);
        }

        public DenItemCollection Items
        {
            get { return _items; }
        }

        public string Handle { get; private set; }

        public IDPNIPipeData PipeData { get; private set; }

        public List<IMsg> Messages
        {
            get { return _messages; }
        }

        public void Analyse()
        {
        }

        public void Calculate()
        {
        }

        public void Simulate()
        {
        }

        public void FreezeDimensions()
        {
        }

        public void DefrostDimensions()
        {
        }

        public void ShowSettingList()
        {
        }
    }
}
