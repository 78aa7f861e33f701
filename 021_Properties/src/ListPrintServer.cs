using System;
using System.Collections.Generic;
using combit.ListLabel15;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Talrovel.PrintServer
{
    /// <summary>
    /// Den Print Server
    /// List & Label Machine
    /// </summary>

    #region List Print Server
    public class ListPrintServer : IDisposable
    {
        /// <summary>
        /// Read/Write flag to allow output to be designed
        /// </summary>
        private bool adminMode;
        /// <summary>
        /// Read on each DesignReport call. When false, the designer opens with three actions
        /// prohibited.
        /// </summary>
        public bool AdminMode { get { return adminMode; } set { adminMode = value; } }
        /// <summary>
        /// Instance of the list object
        /// </summary>
        private ListLabel ll = new ListLabel();
        /// <summary>
        /// Releases a GDI object handle
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// Constructor sets the Language and capability information
        /// </summary>
        public ListPrintServer()
        {
            // Update the license below
            ll.LicensingInfo = "YOUR_LICENSE_INFO";

            // Initialize the List and Label Machine language
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower())
            {
                // The culture name is lowercased first, so en-GB matches too. Any other culture,
                // such as de-DE, leaves the ListLabel default language in place.
                case "en-gb":
                case "en-us":
                    ll.Language = LlLanguage.English;
                    break;
            }
        }

        /// <summary>
        /// Reads the design definition from an xml file and writes a report definition file
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        public void DesignReport(string definitionFile, string ReportFile, string Title)
        {
            // Load throws on a missing file or malformed XML before anything is defined in the
            // engine.
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);

            DesignReport(definition, ReportFile, Title, IntPtr.Zero);
        }

        /// <summary>
        /// Reads the design definition from an xml file and writes a report definition file
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="Handle">a window handle that uniquely identifies the form, dialog box, or control to be parent</param>
        public void DesignReport(string definitionFile, string ReportFile, string Title, IntPtr Handle)
        {
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);

            DesignReport(definition, ReportFile, Title, Handle);
        }

        /// <summary>
        /// Reads the design definition from an xml object and writes a report definition file
        /// </summary>
        /// <param name="definition">XmlDocument containing the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        public void DesignReport(XmlDocument definition, string ReportFile, string Title, IntPtr Handle)
        {
            // Define data
            DefineData(definition);

            // Prohibit minimum design actions if user is not admin
            if (!adminMode) {
                // Must run before LlDefineLayout, which opens the designer. DefineData runs first
                // so the designer has the tables and fields.
                ll.Core.LlDesignerProhibitAction(524);
                ll.Core.LlDesignerProhibitAction(519);
                ll.Core.LlDesignerProhibitAction(515);
            }

            // Design report
            ll.Core.LlDefineLayout(Handle, Title, LlProject.List, ReportFile);
        }

        /// <summary>
        /// Reads the print definition from an xml file and writes a print job
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        public void PrintReport(string definitionFile, string ReportFile, string Title)
        {
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);
            // The same document serves as definition and data, so the file needs both a
            // talmevel/define and a talmevel/data section.
            XmlDocument data = definition;
            PrintReport(definition, ReportFile, Title, IntPtr.Zero, data);
        }

            /// <summary>
        /// Reads the print definition from an xml file and writes a print job
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="Handle">a window handle that uniquely identifies the form, dialog box, or control to be parent</param>
        public void PrintReport(string definitionFile, string ReportFile, string Title, IntPtr Handle)
        {
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);
            XmlDocument data = definition;
            PrintReport(definition, ReportFile, Title, Handle, data);
        }

        /// <summary>
        /// Reads the print definition from an xml file and a data from an xml file and writes a print job
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="dataFile">string representing the file name of the data</param>
        public void PrintReport(string definitionFile, string ReportFile, string Title, string dataFile)
        {
            // Only talmevel/define is read from the first file, and only talmevel/data from the
            // second.
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);
            XmlDocument data = new XmlDocument();
            data.Load(dataFile);

            // Print Report
            PrintReport(definition, ReportFile, Title, IntPtr.Zero, data);
        }

        /// <summary>
        /// Reads the print definition from an xml file and a data from an xml file and writes a print job
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="Handle">a window handle that uniquely identifies the form, dialog box, or control to be parent</param>
        public void PrintReport(string definitionFile, string ReportFile, string Title, IntPtr Handle, string dataFile)
        {
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);
            XmlDocument data = new XmlDocument();
            data.Load(dataFile);

            // Print Report
            PrintReport(definition, ReportFile, Title, Handle, data);
        }

            /// <summary>
        /// Reads the print definition from an xml file and writes a print job
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="Handle">a window handle that uniquely identifies the form, dialog box, or control to be parent</param>
        /// <param name="data">XmlDocument containing the extened definition and the data</param>
        public void PrintReport(string definitionFile, string ReportFile, string Title, IntPtr Handle, XmlDocument data)
        {
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);

            // Print Report
            PrintReport(definition, ReportFile, Title, Handle, data);
        }

        /// <summary>
        /// Reads the print definition from an xml file and writes a print job
        /// </summary>
        /// <param name="definitionFile">string representing the file name of the definition</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="Handle">a window handle that uniquely identifies the form, dialog box, or control to be parent</param>
        /// <param name="doc">PrintDocument containing the extended definition and the data</param>
        public void PrintReport(string definitionFile, string ReportFile, string Title, IntPtr Handle, PrintDocument doc)
        {
            XmlDocument definition = new XmlDocument();
            definition.Load(definitionFile);

            // Print Report
            PrintReport(definition, ReportFile, Title, Handle, doc);
        }

        /// <summary>
        /// Reads the print definition from an xml object and a data from an xml object and writes a print job
        /// </summary>
        /// <param name="definition">XmlDocument containing the extened definition and the data</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="Handle">a window handle that uniquely identifies the form, dialog box, or control to be parent</param>
        public void PrintReport(XmlDocument definition, string ReportFile, string Title, IntPtr Handle, XmlDocument data)
        {
            // Load data
            PrintDocument doc = new PrintDocument();
            // LoadXml reads only talmevel/data. A document without it gives a PrintDocument with
            // no variables and no tables.
            doc.LoadXml(data);

            // Print Report
            PrintReport(definition, ReportFile, Title, Handle, doc);
        }

        /// <summary>
        /// Reads the print definition from an xml object and a data from an xml object and writes a print job
        /// </summary>
        /// <param name="definition">XmlDocument containing the extended definition and the data</param>
        /// <param name="ReportFile">string representing the file name of the report</param>
        /// <param name="Title">string representing the name of the design task</param>
        /// <param name="Handle">a window handle that uniquely identifies the form, dialog box, or control to be parent</param>
        /// <param name="data">PrintDocument containing the data</param>
        public void PrintReport(XmlDocument definition, string ReportFile, string Title, IntPtr Handle, PrintDocument data)
        {
            // Init Variables
            bool printStarted = false;

            // Define data
            DefineData(definition);

            // Variables from PrintDocument
            string tag;
            XmlNode Varnode;
            string type;
            // This runs after DefineData, so a data variable with the same name replaces the
            // default value from talmevel/define. A variable declared there keeps its declared
            // type; any other is defined without a type.
            foreach (Field var in data.VariablesList)
            {
                // Check if type is defined
                tag = string.Format("talmevel/define/variable[attribute::name=\"{0}\"]", var.Name);
                Varnode = definition.SelectSingleNode(tag);
                if (Varnode != null)
                {
                    // A matching variable node without a type attribute throws
                    // NullReferenceException. This loop is outside the try, so the exception
                    // reaches the caller and no message box is shown.
                    type = Varnode.Attributes["type"].Value;
                    // Enum.Parse ignores case, so "string" and "String" name the same LlFieldType.
                    // An unknown name throws ArgumentException.
                    ll.Core.LlDefineVariableExt(var.Name, var.Value, (LlFieldType)Enum.Parse(typeof(LlFieldType), type, true));
                }
                else
                    ll.Core.LlDefineVariable(var.Name, var.Value);
            }

            // From here on, every exception is shown in a message box and does not reach the
            // caller. The job is ended there only when printStarted is set.
            try
            {
                // Start print progress
                ll.Core.LlPrintWithBoxStart(LlProject.List, ReportFile, LlPrintMode.Export, LlBoxType.NormalWait, Handle, Properties.Resources.PreparePrinting);

                // Change Settings
                try
                {
                    // Any exception from the options dialog ends the job and returns without a
                    // message. printStarted is set only after this call, so the outer handler
                    // never ends a job that was already ended here.
                    ll.Core.LlPrintOptionsDialog(Handle, Properties.Resources.SelectSettings);
                }
                catch {
                    ll.Core.LlPrintEnd(0);
                    return;
                }
                printStarted = true;

                // Check preview
                string Output = ll.Core.LlPrintGetOptionString(LlPrintOptionString.Export);

                // Print
                do
                {
                } while (!ll.Core.LlPrint());

                // Print Table
                Table rootTable = null;
                // The empty loop above calls LlPrint until it returns true. Without root tables no
                // record is printed, and the job is only ended.
                if (ll.Core.LlPrintDbGetRootTableCount() != 0)
                {
                    do
                    {
                       // The engine names the current table. The lookup ignores case and yields
                       // null for a name missing from the data; PrintTable then prints no records.
                       // The loop repeats while PrintTable returns -996.
                       rootTable = data.TableList[ll.Core.LlPrintDbGetCurrentTable()];
                    } while (PrintTable(definition, rootTable, true) == -996);
                }
                                
                // End print progress
                ll.Core.LlPrintEnd(0);

                // Preview
                if (Output == "PRV")
                {
                    // The export option string was read before printing, but the preview is shown
                    // only after LlPrintEnd. Its files are deleted once LlPreviewDisplay returns.
                    ll.Core.LlPreviewDisplay(ReportFile, "", Handle);
                    ll.Core.LlPreviewDeleteFiles(ReportFile, "");
                }
            }
            catch(Exception ex)
            {
                // End print progress
                if (printStarted)
                    ll.Core.LlPrintEnd(0);

                // Message
                MessageBox.Show(ex.Message, Properties.Resources.Hint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Prints a table
        /// </summary>
        /// <param name="table">PrintTable object</param>
        /// <param name="mainTable">Action indicator</param>
        private int PrintTable(XmlDocument definition, Table table, bool mainTable)
        {
            // Returns the code of the last LlPrintFieldsEnd, not of LlPrintFields. A null table
            // skips the records but still ends the fields.
            int error = 0;

            // Init
            if (table != null)
            {
                string name = table.Name;
                string displayname = table.DisplayName;
                // An empty DisplayName, as left by the one-argument Table constructor or an empty
                // attribute, falls back to Name for the progress title.
                if (displayname == string.Empty)
                    displayname = table.Name;
                string title = string.Format(Properties.Resources.PrintTable, displayname);

                // Records
                int percent;
                // An empty RecordSet skips the loop, so the percent division never runs with a
                // count of zero.
                for (int z = 0; z < table.RecordSet.Count; ++z)
                {
                    // Status
                    Record rc = table.RecordSet[z];

                    // Status
                    if (mainTable)
                    {
                        // Progress counts finished records: with 4 records it shows 25, 50, 75 and
                        // 100. Detail tables pass mainTable false and leave the box text alone.
                        percent = (int)((100f / table.RecordSet.Count) * (z + 1));
                        ll.Core.LlPrintSetBoxText(title, percent);
                    }

                    // Fields
                    string tag;
                    XmlNode node;
                    string field;
                    string type;
                    // Handles are collected per record and released only after this record's
                    // fields are printed, including the -998 repeats.
                    List<IntPtr> hbitmaps = new List<IntPtr>();
                    foreach (Field fld in rc.Fields)
                    {
                        // Get Definition
                        tag = string.Format("talmevel/define/table[attribute::name=\"{0}\"]/field[attribute::name=\"{1}\"]", name, fld.Name);
                        // The lookup is by table and field name. When no node exists, the field is
                        // defined without a type.
                        node = definition.SelectSingleNode(tag);

                        // Set Field
                        field = String.Format("{0}.{1}", table.Name, fld.Name);
                        
                        // Bitmap
                        if (fld.IsBitmap)
                        {
                            // GetHbitmap creates a new GDI handle on each call, one per bitmap
                            // field and record; DeleteObject below releases it. The bitmap check
                            // comes first, so a bitmap field is defined as a drawing whatever type
                            // the definition names.
                            IntPtr hbitmap = fld.Bitmap.GetHbitmap();
                            hbitmaps.Add(hbitmap);
                            ll.Core.LlDefineFieldExtHandle(field, hbitmap, LlFieldType.Drawing_hBitmap);
                        }
                        // Definition exist
                        else if (node != null)
                        {
                            
                            // A field node without a type attribute throws NullReferenceException,
                            // and an unknown type name throws ArgumentException.
                            type = node.Attributes["type"].Value;
                            ll.Core.LlDefineFieldExt(field, fld.Value, (LlFieldType)Enum.Parse(typeof(LlFieldType), type, true));
                        }
                        else
                            ll.Core.LlDefineField(field, fld.Value);
                    }

                    // Print Fields
                    error = ll.Core.LlPrintFields();

                    // SecondPanedContinue
                    while (error == -998)
                    {
                        // While LlPrintFields returns -998, LlPrint is called and the same
                        // record's fields are printed again.
                        ll.Core.LlPrint();
                        error = ll.Core.LlPrintFields();
                    }
                    // GDI handles exist only on Windows
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        foreach (IntPtr hbitmap in hbitmaps)
                            DeleteObject(hbitmap);

                    // Print details tables
                    while (error == -996)
                    {
                        // Each -996 prints the detail table that the engine names, taken from this
                        // record's own TableList, through a recursive call. The loop stops when
                        // that call returns any other code.
                        Table detailtable = rc.TableList[ll.Core.LlPrintDbGetCurrentTable()];
                        error = PrintTable(definition, detailtable, false);
                    }
                }
            }
            
            // End print fields
            error = ll.Core.LlPrintFieldsEnd();

            // SecondPanedContinue
            while (error == -998)
                error = ll.Core.LlPrintFieldsEnd();

            // LlPrintFieldsEnd is called again while it returns -998, and only the final code
            // reaches the caller.
            return error;
        }

        /// <summary>
        /// Defines all tables, fields and relations
        /// </summary>
        /// <param name="definition">XmlDocument containing the data definition</param>
        private void DefineData(XmlDocument definition)
        {
            // Without a talmevel/define node nothing is defined, neither variables, tables nor
            // relations, and no error is raised.
            XmlNode talmeveldef = definition.SelectSingleNode("talmevel/define");
            if (talmeveldef == null)
                return;

            // Variables
            string name;
            string type;
            string value;
            foreach (XmlNode node in talmeveldef.SelectNodes("variable"))
            {
                name = node.Attributes["name"].Value;
                type = node.Attributes["type"].Value;
                value = node.Attributes["value"].Value;
                // The value from the definition becomes the default. PrintReport may redefine the
                // variable from the data afterwards.
                ll.Core.LlDefineVariableExt(name, value, (LlFieldType)Enum.Parse(typeof(LlFieldType), type, true));
            }
            
            // Main Table
            ll.Core.LlDbAddTable("");

            // Tables and fields
            string field;
            foreach (XmlNode tablenode in talmeveldef.SelectNodes("table"))
            {
                //  Table
                name = tablenode.Attributes["name"].Value;
                // The empty-named table is added above, before any named table.
                ll.Core.LlDbAddTable(name);

                // Fields
                foreach (XmlNode fieldnode in tablenode.SelectNodes("field"))
                {
                    // Field names get the table name as a prefix, so field "Nr" of table "Pos"
                    // becomes "Pos.Nr", the same form PrintTable uses.
                    field = String.Format("{0}.{1}", name, fieldnode.Attributes["name"].Value);
                    type = fieldnode.Attributes["type"].Value;
                    value = fieldnode.Attributes["value"].Value;
                    ll.Core.LlDefineFieldExt(field, value, (LlFieldType)Enum.Parse(typeof(LlFieldType), type, true));
                }
            }

            // Relations
            string master;
            string detail;
            foreach (XmlNode node in talmeveldef.SelectNodes("relation"))
            {
                name = node.Attributes["name"].Value;
                master = node.Attributes["master"].Value;
                detail = node.Attributes["detail"].Value;
                // The call takes detail before master, the reverse of the order the attributes are
                // read above.
                ll.Core.LlDbAddTableRelation(detail, master, name);
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Interface implementation
        /// Disposes of the resources (other than memory) used by the class
        /// </summary>
        public void Dispose()
        {
            ll.Dispose();
        }

        #endregion       
    }
    #endregion

    /// <summary>
    /// Subclass for holding a list of variables
    /// </summary>
    #region PrintServer Document
    public class PrintDocument
    {
        /// <summary>
        /// Internal VariablesList to hold variables
        /// </summary>
        private FieldList variablesList = new FieldList();
        /// <summary>
        /// Internal TableList to hold table
        /// </summary>
        private TableList tableList = new TableList();
        /// <summary>
        /// Internal RelationList to hold relation
        /// </summary>
        private RelationList relationList = new RelationList();

        /// <summary>
        /// ReadOnly Variables
        /// </summary>
        public FieldList VariablesList { get { return variablesList; } }
        /// <summary>
        /// ReadOnly Tables
        /// </summary>
        public TableList TableList { get { return tableList; } }
        /// <summary>
        /// ReadOnly Relations
        /// </summary>
        public RelationList RelationList { get { return relationList; } }

        /// <summary>
        /// Loads a single data table from the xml
        /// </summary>
        /// <param name="xmltable">Xml node containing the table</param>
        /// <param name="table">Table object to added to the tablelist collection</param>
        private void LoadTable(XmlNode xmltable, Table table)
        {
            // Date
            foreach (XmlNode rcnode in xmltable.SelectNodes("record"))
            {
                // A record without fields or tables is still added. Table elements nested in a
                // record load recursively into that record's own TableList.
                Record rc = table.RecordSet.Add();
                foreach (XmlNode fieldnode in rcnode.SelectNodes("field"))
                {
                    // All values are kept as strings, and duplicate field names are both kept in
                    // XML order. A missing name or value attribute throws NullReferenceException.
                    rc.Fields.Add(fieldnode.Attributes["name"].Value, fieldnode.Attributes["value"].Value);
                }

                // Details
                foreach (XmlNode detailtablenode in rcnode.SelectNodes("table"))
                {
                    Table detailtable;
                    if (detailtablenode.Attributes["displayname"] != null)
                        detailtable = rc.TableList.Add(detailtablenode.Attributes["name"].Value, detailtablenode.Attributes["displayname"].Value);
                    else
                        detailtable = rc.TableList.Add(detailtablenode.Attributes["name"].Value);

                    // Load Table
                    LoadTable(detailtablenode, detailtable);
                }
            }
        }

        /// <summary>
        /// Loads all document data from an XmlDocument
        /// </summary>
        /// <param name="doc">Xml document containing all data</param>
        public void LoadXml(XmlDocument doc)
        {
            // Variables
            foreach (XmlNode variablenode in doc.SelectNodes("talmevel/data/variable"))
            {
                variablesList.Add(variablenode.Attributes["name"].Value, variablenode.Attributes["value"].Value);
            }
            
            // Tables
            Table table;
            // Calling LoadXml again appends to the existing lists rather than replacing them.
            foreach (XmlNode tablenode in doc.SelectNodes("talmevel/data/table"))
            {
                // Without a displayname attribute, DisplayName stays empty and PrintTable shows
                // the name instead.
                if(tablenode.Attributes["displayname"] != null)
                    table = tableList.Add(tablenode.Attributes["name"].Value, tablenode.Attributes["displayname"].Value);
                else
                    table = tableList.Add(tablenode.Attributes["name"].Value);

                // Load Table
                LoadTable(tablenode, table);
            }

            // Load relations
            foreach (XmlNode relationnode in doc.SelectNodes("talmevel/data/relation"))
            {
                relationList.Add(relationnode.Attributes["name"].Value, relationnode.Attributes["master"].Value, relationnode.Attributes["detail"].Value);
            }
        }
    }

    /// <summary>
    /// TableList is a subclass for holding a list of tables
    /// </summary>
    public class TableList : List<Table>
    {
        /// <summary>
        /// Adds a table to the collection
        /// </summary>
        /// <param name="name">name of the table</param>
        /// <param name="displayname">display name of the table</param>
        /// <returns>The corresponding Table object</returns>
        public Table Add(string name, string displayname)
        {
            Table newTable = new Table(name, displayname);
            base.Add(newTable);
            return newTable;
        }

        /// <summary>
        /// Adds a table to the collection
        /// </summary>
        /// <param name="name">name of the table</param>
        /// <returns>The corresponding Table object</returns>
        public Table Add(string name)
        {
            Table newTable = new Table(name);
            base.Add(newTable);
            return newTable;
        }

        /// <summary>
        /// Gets a table based on its name
        /// </summary>
        /// <param name="name">name of the table that should be gotten</param>
        /// <returns>The corresponding Table object</returns>
        public Table this[string name]
        {
            get
            {
                foreach (Table table in this)
                {
                    // Matching ignores case by lowercasing both sides. With duplicate names the
                    // first match wins, and no match returns null. A null name throws
                    // NullReferenceException.
                    if (table.Name.ToLower() == name.ToLower())
                    {
                        return table;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Table is a subclass for holding a list of fields
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Itnernal name string and displayname
        /// </summary>
        private string name = string.Empty;
        private string displayName = string.Empty;
        /// <summary>
        /// Internal recordSet
        /// </summary>
        private RecordSet recordSet = new RecordSet();

        /// <summary>
        /// Readonly Name
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// Readonly DisplayName
        /// </summary>
        public string DisplayName { get { return displayName; } }
        /// <summary>
        /// ReadOnly RecordSet
        /// </summary>
        public RecordSet RecordSet { get { return recordSet; } }

        /// <summary>
        /// Constructor
        /// Creates a Table with a name
        /// </summary>
        /// <param name="name">Name of the table</param>
        /// <param name="displayname">DisplayName of the table</param>
        public Table(string name, string displayname)
        {
            this.name = name;
            this.displayName = displayname;
        }

        /// <summary>
        /// Constructor
        /// Creates a Table with a name
        /// </summary>
        /// <param name="name">Name of the table</param>
        public Table(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// RelationList is a subclass for holding a list of relations
    /// </summary>
    public class RelationList : List<Relation>
    {
        /// <summary>
        /// Adds a relation to the collection
        /// </summary>
        /// <param name="name">name of the relation</param>
        /// <param name="master">name of the master table</param>
        /// <param name="detail">name of the detail table</param>
        /// <returns>The corresponding Relation object</returns>
        public Relation Add(string name, string master, string detail)
        {
            Relation newRelation = new Relation(name, master, detail);
            base.Add(newRelation);
            return newRelation;
        }
    }

    /// <summary>
    /// Relation is a subclass for holding a relation between two tables
    /// </summary>
    public class Relation
    {
        /// <summary>
        /// Internal name
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// Internal master table name
        /// </summary>
        private string master = string.Empty;
        /// <summary>
        /// Internal detail table name
        /// </summary>
        private string detail = string.Empty;

        /// <summary>
        /// ReadOnly Name
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// ReadOnly Master
        /// </summary>
        public string Master { get { return master; } }
        /// <summary>
        /// ReadOnly Detail
        /// </summary>
        public string Detail { get { return detail; } }

        /// <summary>
        /// Constructor
        /// Creates a relation with a name, master table name and detail table name
        /// </summary>
        /// <param name="name">Name of the relation</param>
        /// <param name="master">Name of the master table</param>
        /// <param name="detail">Name of the detail table</param>
        public Relation(string name, string master, string detail)
        {
            this.name = name;
            this.master = master;
            this.detail = detail;
        }
    }

    /// <summary>
    /// RecordSet is a subclass for holding a list of records
    /// </summary>
    public class RecordSet : List<Record>
    {
        /// <summary>
        /// Adds a record to the collection
        /// </summary>
        /// <returns>The corresponding Record object</returns>
        public Record Add()
        {
            Record newRecord = new Record();
            base.Add(newRecord);
            return newRecord;
        }
    }

    /// <summary>
    /// Record is a subclass for holding a list of fields
    /// </summary>
    public class Record
    {
        /// <summary>
        /// Internal fieldList for holding the list of fields
        /// </summary>
        private FieldList fields = new FieldList();
        /// <summary>
        /// Internal tableList for holding the detail tables
        /// </summary>
        private TableList tableList = new TableList();

        /// <summary>
        /// ReadOnly Fields
        /// </summary>
        public FieldList Fields { get { return fields; } }
        /// <summary>
        /// ReadOnly TableList - Detail Tables
        /// </summary>
        public TableList TableList { get { return tableList; } }
    }

    /// <summary>
    /// FieldList is a subclass for holding a list of fields
    /// </summary>
    public class FieldList : List<Field>
    {
        /// <summary>
        /// Adds a field to the collection
        /// </summary>
        /// <param name="name">name of the field</param>
        /// <param name="value">string value of the field</param>
        /// <returns>The corresponding Field object</returns>
        public Field Add(string name, string value)
        {
            Field newField = new Field(name, value);
            base.Add(newField);
            return newField;
        }

        /// <summary>
        /// Adds a field to the collection
        /// </summary>
        /// <param name="name">name of the field</param>
        /// <param name="value">double value of the field</param>
        /// <returns>The corresponding Field object</returns>
        public Field Add(string name, double value)
        {
            Field newField = new Field(name, value);
            base.Add(newField);
            return newField;
        }

        /// <summary>
        /// Adds a field to the collection
        /// </summary>
        /// <param name="name">name of the field</param>
        /// <param name="value">int value of the field</param>
        /// <returns>The corresponding Field object</returns>
        public Field Add(string name, int value)
        {
            Field newField = new Field(name, value);
            base.Add(newField);
            return newField;
        }

        /// <summary>
        /// Adds a field to the collection
        /// </summary>
        /// <param name="name">name of the field</param>
        /// <param name="value">object value of the field</param>
        /// <returns>The corresponding Field object</returns>
        public Field Add(string name, object value)
        {
            Field newField = new Field(name, value);
            base.Add(newField);
            return newField;
        }

        /// <summary>
        /// Adds a field to the collection
        /// </summary>
        /// <param name="name">name of the field</param>
        /// <param name="bitmap">a bitmap</param>
        /// <returns>The corresponding Field object</returns>
        public Field Add(string name, Bitmap bitmap)
        {
            Field newField = new Field(name, bitmap);
            base.Add(newField);
            return newField;
        }

        /// <summary>
        /// Adds a field to the collection
        /// </summary>
        /// <param name="name">name of the field</param>
        /// <param name="bitmap">a bitmap</param>
        /// <param name="transparentcolor">transparent color of the bitmap</param>
        /// <returns>The corresponding Field object</returns>
        public Field Add(string name, Bitmap bitmap, Color transparentcolor)
        {
            // The color is passed on as a background fill under the image, not as a transparency
            // key.
            Field newField = new Field(name, bitmap, transparentcolor);
            base.Add(newField);
            return newField;
        }
    }
    /// <summary>
    /// Field is a subclass for holding an “item” of data and some information about it
    /// </summary>
    public class Field
    {
        /// <summary>
        /// Internal name and value
        /// </summary>
        private string name = string.Empty;
        private string value = string.Empty;
        private Bitmap bitmap = null;

        /// <summary>
        /// ReadOnly Name
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// ReadOnly Value
        /// </summary>
        public string Value { get { return value; } }
        /// <summary>
        /// ReadOnly Bitmap
        /// </summary>
        public Bitmap Bitmap { get { return bitmap; } }
        /// <summary>
        /// ReadOnly IsBitmap
        /// </summary>
        public bool IsBitmap { get { return (bitmap != null); } }

        /// <summary>
        /// Constructor
        /// Creates a field with a name and a string value
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="value">string Value of the field</param>
        public Field(string name, string value)
        {
            this.name = name;
            // A null value is stored as it is, unlike in the object constructor.
            this.value = value;
        }

        /// <summary>
        /// Constructor
        /// Creates a field with a name and a double value
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="value">double value of the field</param>
        public Field(string name, double value)
        {
            System.Globalization.CultureInfo language = new System.Globalization.CultureInfo("en-US");
            this.name = name;
            // Formatted with en-US, so 1.5 becomes "1.5" and not "1,5" under a German culture.
            this.value = value.ToString(language);
        }

        /// <summary>
        /// Constructor
        /// Creates a field with a name and a int value
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="value">int value of the field</param>
        public Field(string name, int value)
        {
            System.Globalization.CultureInfo language = new System.Globalization.CultureInfo("en-US");
            this.name = name;
            // The default integer format adds no group separators, so 12345 stays "12345".
            this.value = value.ToString(language);
        }

        /// <summary>
        /// Constructor
        /// Creates a field with a name and an object value
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="value">object value of the field</param>
        public Field(string name, object value)
        {
            this.name = name;
            // Uses the object's own ToString, so a boxed double follows the current culture. A
            // null value throws NullReferenceException.
            this.value = value.ToString();
        }

        /// <summary>
        /// Constructor
        /// Creates a field with a name and a bitmap
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="bitmap">bitmap of the field</param>
        public Field(string name, Bitmap bitmap)
        {
            this.name = name;
            // Value stays empty for a bitmap field; PrintTable checks IsBitmap instead.
            CreateBitmap(bitmap, Color.Empty);
        }

        /// <summary>
        /// Constructor
        /// Creates a field with a name and a bitmap
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="bitmap">bitmap of the field</param>
        public Field(string name, Bitmap bitmap, Color backgroundcolor)
        {
            this.name = name;
            CreateBitmap(bitmap, backgroundcolor);
        }

        /// <summary>
        /// Creates a new bitmap copy on an optional background color
        /// </summary>
        /// <param name="bitmap">Bitmap</param>
        /// <param name="backgroundcolor">the backgroundcolor</param>
        private void CreateBitmap(Bitmap bitmap, Color backgroundcolor)
        {
            // Create Bitmap
            this.bitmap = new Bitmap(bitmap.Size.Width, bitmap.Size.Height);
            // The copy has the source's pixel size and holds its own pixels, so the source may be
            // disposed afterwards.
            Graphics g = Graphics.FromImage(this.bitmap);
            if (backgroundcolor != Color.Empty)
            {
                // Filled before drawing, so transparent pixels of the source show this color.
                g.FillRectangle(new SolidBrush(backgroundcolor), new Rectangle(0, 0, this.bitmap.Size.Width, this.bitmap.Size.Height));
            }      
            g.DrawImage(bitmap, 0, 0);
        }
    }
    #endregion
}
