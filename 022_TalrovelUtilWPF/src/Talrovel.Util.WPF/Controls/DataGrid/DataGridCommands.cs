/*
 * Defines shared routed commands for grid record and layout actions, plus an observable collection
 * that passes each insert and removal to an object context before changing its own list. The
 * commands are created once in the static constructor and exposed through read-only properties.
 * Elements bind handlers to them, and the routed command system does the dispatch. The
 * collection's overrides hand each item to the context and wait for that call to finish before the
 * base list updates.
 */
using System.Windows.Input;
using System.Windows;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Data.Objects;

namespace Talrovel.Util.WPF.Controls.DataGrid
{
    public static class DataGridCommands
    {
        /// <summary>
        /// Each field is set once by the static constructor, so every use of a property returns the
        /// same command instance.
        /// </summary>
        private static RoutedUICommand _AddRecord;
        private static RoutedUICommand _EditRecord;
        private static RoutedUICommand _SaveRecord;
        private static RoutedUICommand _DeleteRecord;
        private static RoutedUICommand _FindRecord;
        private static RoutedUICommand _PrintRecords;
        private static RoutedUICommand _ExportRecords;
        private static RoutedUICommand _ShowFieldChooser;
        private static RoutedUICommand _SaveLayout;
        private static RoutedUICommand _RestoreLayout;
        /// <summary>
        /// Runs once, before any command property is first read, so no property returns null.
        /// </summary>
        static DataGridCommands()
        {
            #region "Command Definitions"
            // Only AddRecord gets a default key gesture: Ctrl+N, shown as "Ctrl-N". The other
            // commands need explicit key bindings or buttons to be invoked.
            var inputGestures = new InputGestureCollection();
            inputGestures.Add(new KeyGesture(Key.N, ModifierKeys.Control, "Ctrl-N"));
            // Name and text are both "AddRecord", and DataGridCommands is the owner type.
            _AddRecord = new RoutedUICommand("AddRecord", "AddRecord", typeof(DataGridCommands), inputGestures);

            _EditRecord = new RoutedUICommand(
                "EditRecord",
                "EditRecord",
                typeof(DataGridCommands)
            );

            _DeleteRecord = new RoutedUICommand(
                "DeleteRecord",
                "DeleteRecord",
                typeof(DataGridCommands)
            );

            _SaveRecord = new RoutedUICommand(
                "SaveRecord",
                "SaveRecord",
                typeof(DataGridCommands)
            );

            _FindRecord = new RoutedUICommand(
                "FindRecord",
                "FindRecord",
                typeof(DataGridCommands)
            );

            _PrintRecords = new RoutedUICommand(
                "PrintRecords",
                "PrintRecords",
                typeof(DataGridCommands)
            );

            _ExportRecords = new RoutedUICommand(
                "ExportRecords",
                "ExportRecords",
                typeof(DataGridCommands)
            );

            _ShowFieldChooser = new RoutedUICommand(
                "ShowFieldChooser",
                "ShowFieldChooser",
                typeof(DataGridCommands)
            );

            _SaveLayout = new RoutedUICommand(
                "SaveLayout",
                "SaveLayout",
                typeof(DataGridCommands)
            );

            _RestoreLayout = new RoutedUICommand(
                "RestoreLayout",
                "RestoreLayout",
                typeof(DataGridCommands)
            );

            #endregion
        }

        /// <summary>
        /// Each property is a plain getter over its field; handlers attach through CommandBinding
        /// on the elements that use it.
        /// </summary>
        public static RoutedUICommand AddRecord { get { return _AddRecord; } }
        public static RoutedUICommand EditRecord { get { return _EditRecord; } }
        public static RoutedUICommand SaveRecord { get { return _SaveRecord; } }
        public static RoutedUICommand DeleteRecord { get { return _DeleteRecord; } }
        public static RoutedUICommand FindRecord { get { return _FindRecord; } }
        public static RoutedUICommand PrintRecords { get { return _PrintRecords; } }
        public static RoutedUICommand ExportRecords { get { return _ExportRecords; } }
        public static RoutedUICommand ShowFieldChooser { get { return _ShowFieldChooser; } }
        public static RoutedUICommand SaveLayout { get { return _SaveLayout; } }
        public static RoutedUICommand RestoreLayout { get { return _RestoreLayout; } }
    }

    public class RecordCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// The context and entity set name are read by both overrides to register additions and
        /// deletions.
        /// </summary>
        private System.Data.Objects.ObjectContext _context = null;
        private string _entitySetName;

        /// <summary>
        /// Calls AddObject on a new thread, then joins, so the caller blocks until the context has
        /// the item before the base insert raises CollectionChanged.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            var worker = new System.Threading.Thread(delegate()
            {
                _context.AddObject(_entitySetName, item);
            });
            worker.Start();
            worker.Join();
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // The item is captured before removal, since after base.RemoveItem the index would
            // point at a different element.
            T item = this[index];
            var worker = new System.Threading.Thread(delegate()
            {
                _context.DeleteObject(item);
            });
            worker.Start();
            // Join blocks until DeleteObject returns, so the context change comes before the list
            // removal and its change notification.
            worker.Join();
            base.RemoveItem(index);
        }
    }
}
