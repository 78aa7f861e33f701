// Stand-in for combit.ListLabel20.ListLabel (combit List & Label 20 is not served by any registry): the report
// engine without its windows. Its designer writes a new project with every table and field of the data source
// (an existing project stays as it is); printing runs through the project's tables over the data source's records
// and prints each record's fields of the layout as text lines into "<project file without extension>.prn".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using combit.ListLabel20.DataProviders;

namespace combit.ListLabel20
{
    /// <summary>
    /// The List &amp; Label component in its data-binding mode: a data source, the table to start with, print and design.
    /// </summary>
    public class ListLabel : IDisposable
    {
        public string LicensingInfo { get; set; }

        public LlAutoMasterMode AutoMasterMode { get; set; }

        public bool NewDataBindingMode { get; set; }

        public ObjectDataProvider DataSource { get; set; }

        /// <summary>
        /// The root table of the print job.
        /// </summary>
        public string DataMember { get; set; }

        /// <summary>
        /// Prints the records of the root table with the fields the project lays out, and after each record the
        /// records of its detail tables in the project.
        /// </summary>
        public void Print(LlProject projectType, string projectFile, bool showFileSelect)
        {
            XElement project = XElement.Load(projectFile);
            using (var printer = new StreamWriter(Path.ChangeExtension(projectFile, ".prn"), false, Encoding.UTF8))
            {
                foreach (XElement table in project.Elements("Tabelle").Where(table => (string)table.Attribute("Name") == DataMember))
                {
                    PrintTable(printer, table, DataSource.RootRecords);
                }
            }
        }

        /// <summary>
        /// The stand-in's designer has no window: a project that does not exist yet is written with the root table,
        /// its fields and its detail tables; an existing one is left unchanged.
        /// </summary>
        public void Design(string title, LlProject projectType, string projectFile, bool showFileSelect)
        {
            if (!File.Exists(projectFile))
            {
                new XElement("Projekt", new XAttribute("Titel", title ?? string.Empty), new XAttribute("Art", projectType),
                    DescribeTable(DataMember, DataSource.RootType, 0)).Save(projectFile);
            }
        }

        public void Dispose()
        {
        }

        private XElement DescribeTable(string name, Type recordType, int depth)
        {
            return new XElement("Tabelle", new XAttribute("Name", name),
                DataSource.GetFields(recordType).Select(field => new XElement("Feld", new XAttribute("Name", field))),
                depth < ObjectDataProvider.MaximumRecursionDepth
                    ? DataSource.GetTables(recordType).Select(table => DescribeTable(table.Key, table.Value, depth + 1))
                    : Enumerable.Empty<XElement>());
        }

        private void PrintTable(TextWriter printer, XElement table, IEnumerable<object> records)
        {
            string name = (string)table.Attribute("Name");
            var fields = table.Elements("Feld").Select(field => (string)field.Attribute("Name")).ToList();
            foreach (object record in records)
            {
                printer.WriteLine("{0}: {1}", name, string.Join("; ", fields.Select(field =>
                    string.Format(CultureInfo.InvariantCulture, "{0} = {1}", field, DataSource.GetValue(record, field)))));
                foreach (XElement detail in table.Elements("Tabelle"))
                {
                    PrintTable(printer, detail, DataSource.GetRecords(record, (string)detail.Attribute("Name")));
                }
            }
        }
    }
}
