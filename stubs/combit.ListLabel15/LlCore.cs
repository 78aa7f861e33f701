// Stand-in for combit.ListLabel15.LlCore (combit List & Label 15 is not served by any registry): the report
// engine without its windows. The designer saves the defined tables, fields, relations and variables as the
// project; printing runs through the project's tables as List & Label does and prints each page's variables
// and each record's fields of the layout as text lines into "<project file without extension>.prn".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace combit.ListLabel15
{
    public class LlCore : IDisposable
    {
        /// <summary>
        /// LL_WRN_TABLECHANGE: another table is to be printed now (see <see cref="LlPrintDbGetCurrentTable"/>).
        /// </summary>
        private const int TableChange = -996;

        private readonly Dictionary<string, string> _variables = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _fields = new Dictionary<string, string>();
        private readonly List<string> _tables = new List<string>();
        private readonly List<XElement> _relations = new List<XElement>();

        private XElement _project;
        private List<string> _rootTables = new List<string>();
        private readonly List<string> _tableStack = new List<string>();
        private int _rootIndex;
        private StreamWriter _printer;

        #region Data definition

        public void LlDefineVariable(string name, string value)
        {
            _variables[name] = value;
        }

        public void LlDefineVariableExt(string name, string value, LlFieldType fieldType)
        {
            _variables[name] = value;
        }

        public void LlDefineField(string name, string value)
        {
            _fields[name] = value;
        }

        public void LlDefineFieldExt(string name, string value, LlFieldType fieldType)
        {
            _fields[name] = value;
        }

        public void LlDefineFieldExtHandle(string name, IntPtr handle, LlFieldType fieldType)
        {
            _fields[name] = "(Bild)";
        }

        public void LlDbAddTable(string tableName)
        {
            if (!_tables.Contains(tableName))
            {
                _tables.Add(tableName);
            }
        }

        public void LlDbAddTableRelation(string childTableName, string parentTableName, string relationName)
        {
            _relations.Add(new XElement("Relation", new XAttribute("Name", relationName),
                new XAttribute("Master", parentTableName), new XAttribute("Detail", childTableName)));
        }

        #endregion

        #region Designer

        /// <summary>
        /// The stand-in's designer has no window: there are no actions to prohibit.
        /// </summary>
        public void LlDesignerProhibitAction(int menuId)
        {
        }

        /// <summary>
        /// Saves the project: every defined table with its fields, the relations and the variables.
        /// </summary>
        public void LlDefineLayout(IntPtr parentHandle, string title, LlProject projectType, string projectFile)
        {
            var project = new XElement("Projekt", new XAttribute("Titel", title ?? string.Empty), new XAttribute("Art", projectType),
                _tables.Where(table => table.Length > 0).Select(table => new XElement("Tabelle", new XAttribute("Name", table),
                    _fields.Keys.Where(field => field.StartsWith(table + ".")).Select(field => new XElement("Feld", new XAttribute("Name", field.Substring(table.Length + 1))))))
                    .Cast<object>()
                    .Concat(_relations)
                    .Concat(_variables.Keys.Select(variable => new XElement("Variable", new XAttribute("Name", variable)))));
            project.Save(projectFile);
        }

        #endregion

        #region Printing

        /// <summary>
        /// Loads the project and starts the print job; the tables that are no detail of a relation are the root tables.
        /// </summary>
        public void LlPrintWithBoxStart(LlProject projectType, string projectFile, LlPrintMode printMode, LlBoxType boxType, IntPtr parentHandle, string boxText)
        {
            _project = XElement.Load(projectFile);
            var details = _project.Elements("Relation").Select(relation => (string)relation.Attribute("Detail")).ToList();
            _rootTables = _project.Elements("Tabelle").Select(table => (string)table.Attribute("Name")).Where(table => !details.Contains(table)).ToList();
            _rootIndex = 0;
            _tableStack.Clear();
            if (_rootTables.Count > 0)
            {
                _tableStack.Add(_rootTables[0]);
            }
            _printer = new StreamWriter(Path.ChangeExtension(projectFile, ".prn"), false, Encoding.UTF8);
        }

        /// <summary>
        /// The stand-in has no options dialog: it prints to its text printer.
        /// </summary>
        public void LlPrintOptionsDialog(IntPtr parentHandle, string text)
        {
        }

        public string LlPrintGetOptionString(LlPrintOptionString option)
        {
            return "PRN";
        }

        /// <summary>
        /// The stand-in has no progress box.
        /// </summary>
        public void LlPrintSetBoxText(string text, int percentage)
        {
        }

        /// <summary>
        /// Prints the variables of the page that its layout names.
        /// </summary>
        public bool LlPrint()
        {
            foreach (var variable in _project.Elements("Variable").Select(v => (string)v.Attribute("Name")))
            {
                string value;
                _variables.TryGetValue(variable, out value);
                _printer.WriteLine("{0} = {1}", variable, value);
            }
            return true;
        }

        public int LlPrintDbGetRootTableCount()
        {
            return _rootTables.Count;
        }

        public string LlPrintDbGetCurrentTable()
        {
            return _tableStack.Count > 0 ? _tableStack[_tableStack.Count - 1] : string.Empty;
        }

        /// <summary>
        /// Prints the record of the current table with the fields of its layout; a table with detail tables
        /// asks for them next.
        /// </summary>
        public int LlPrintFields()
        {
            string table = LlPrintDbGetCurrentTable();
            var layoutFields = _project.Elements("Tabelle").Where(t => (string)t.Attribute("Name") == table)
                .Elements("Feld").Select(field => (string)field.Attribute("Name"));
            _printer.WriteLine("{0}: {1}", table, string.Join("; ", layoutFields.Select(field =>
            {
                string value;
                _fields.TryGetValue(table + "." + field, out value);
                return string.Format("{0} = {1}", field, value);
            })));

            var details = DetailsOf(table);
            if (details.Count > 0)
            {
                _tableStack.Add(details[0]);
                return TableChange;
            }
            return 0;
        }

        /// <summary>
        /// Ends the current table: the next detail table of its master, else the next root table follows.
        /// </summary>
        public int LlPrintFieldsEnd()
        {
            string ended = LlPrintDbGetCurrentTable();
            _tableStack.RemoveAt(_tableStack.Count - 1);

            List<string> following;
            int next;
            if (_tableStack.Count > 0)
            {
                following = DetailsOf(LlPrintDbGetCurrentTable());
                next = following.IndexOf(ended) + 1;
            }
            else
            {
                following = _rootTables;
                next = ++_rootIndex;
            }

            if (next < following.Count)
            {
                _tableStack.Add(following[next]);
                return TableChange;
            }
            return 0;
        }

        public void LlPrintEnd(int pages)
        {
            if (_printer != null)
            {
                _printer.Dispose();
                _printer = null;
            }
        }

        /// <summary>
        /// The stand-in prints no preview.
        /// </summary>
        public void LlPreviewDisplay(string projectFile, string path, IntPtr parentHandle)
        {
        }

        /// <summary>
        /// The stand-in prints no preview.
        /// </summary>
        public void LlPreviewDeleteFiles(string projectFile, string path)
        {
        }

        #endregion

        public void Dispose()
        {
            LlPrintEnd(0);
        }

        private List<string> DetailsOf(string table)
        {
            return _project.Elements("Relation").Where(relation => (string)relation.Attribute("Master") == table)
                .Select(relation => (string)relation.Attribute("Detail")).ToList();
        }
    }
}
