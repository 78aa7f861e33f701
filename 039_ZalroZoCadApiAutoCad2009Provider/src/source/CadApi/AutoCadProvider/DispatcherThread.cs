using System.Threading;
using System.Windows.Threading;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// A thread that runs a WPF dispatcher, so that windows can be shown and called on it.
    /// </summary>
    internal class DispatcherThread
    {
        private readonly Thread _thread;
        private readonly ManualResetEventSlim _started = new ManualResetEventSlim();

        public DispatcherThread()
        {
            _thread = new Thread(Run);
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.IsBackground = true;
        }

        public string Name
        {
            get { return _thread.Name; }
            set { _thread.Name = value; }
        }

        /// <summary>
        /// The dispatcher of the thread, once it is started.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// Starts the thread and waits until its dispatcher runs.
        /// </summary>
        public void Start()
        {
            _thread.Start();
            _started.Wait();
        }

        private void Run()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
            _started.Set();
            Dispatcher.Run();
        }
    }
}
