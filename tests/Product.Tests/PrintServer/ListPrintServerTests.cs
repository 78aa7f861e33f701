/*
 * Loads a report definition from XML, with a variable, a master table whose records hold a nested
 * detail table, and a relation. It checks the resulting document model, then designs and prints
 * the report and checks the printed lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Talrovel.PrintServer;
using Xunit;

namespace Product.Tests.PrintServer
{
    public class ListPrintServerTests
    {
        /// <summary>
        /// The define part declares the variable, tables and relation; the data part fills them and
        /// also sets Bearbeiter, which is not declared and does not appear in the expected
        /// printout.
        /// </summary>
        private const string Report = @"<talmevel>
  <define>
    <variable name='Projekt' type='Text' value='' />
    <table name='Valves'>
      <field name='ID' type='Text' value='' />
      <field name='DN' type='Numeric' value='0' />
    </table>
    <table name='Settings'>
      <field name='Step' type='Numeric' value='0' />
    </table>
    <relation name='ValveSettings' master='Valves' detail='Settings' />
  </define>
  <data>
    <variable name='Projekt' value='Schule Nord' />
    <variable name='Bearbeiter' value='Meier' />
    <table name='Valves' displayname='Ventile'>
      <record>
        <field name='ID' value='V1' /><field name='DN' value='15' />
        <table name='Settings'>
          <record><field name='Step' value='3' /></record>
          <record><field name='Step' value='4' /></record>
        </table>
      </record>
      <record>
        <field name='ID' value='V2' /><field name='DN' value='20' />
      </record>
    </table>
    <relation name='ValveSettings' master='Valves' detail='Settings' />
  </data>
</talmevel>";

        [Fact]
        public void AReportDocumentIsLoadedFromXmlAndPrinted()
        {
            string directory = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string definitionFile = Path.Combine(directory, "ventile.xml");
            string reportFile = Path.Combine(directory, "ventile.lst");
            File.WriteAllText(definitionFile, Report);
            var xml = new XmlDocument();
            xml.Load(definitionFile);

            var doc = new PrintDocument();
            doc.LoadXml(xml);

            Assert.Equal("Schule Nord", doc.VariablesList.Single(v => v.Name == "Projekt").Value);
            // The key is lower case while the table is named Valves; the test expects the lookup
            // to match anyway.
            var valves = doc.TableList["valves"];
            Assert.Equal("Ventile", valves.DisplayName);
            Assert.Equal(new[] { "V1|15", "V2|20" }, valves.RecordSet.Select(r => r.Fields[0].Value + "|" + r.Fields[1].Value));
            // Detail records hang under their master record: V1 carries two Settings records, V2
            // none.
            Assert.Equal(new[] { "3", "4" }, valves.RecordSet[0].TableList["Settings"].RecordSet.Select(r => r.Fields.Single().Value));
            Assert.Equal("Valves>Settings", doc.RelationList.Single().Master + ">" + doc.RelationList.Single().Detail);

            using (var server = new ListPrintServer())
            {
                server.DesignReport(definitionFile, reportFile, "Ventile");
                server.PrintReport(definitionFile, reportFile, "Ventile", IntPtr.Zero, doc);
            }

            // The printout goes to the report file with a .prn extension: the variable first, then
            // each Valves record followed by its Settings records.
            Assert.Equal(new[]
            {
                "Projekt = Schule Nord",
                "Valves: ID = V1; DN = 15",
                "Settings: Step = 3",
                "Settings: Step = 4",
                "Valves: ID = V2; DN = 20",
            }, File.ReadAllLines(Path.ChangeExtension(reportFile, ".prn")));
            Directory.Delete(directory, true);
        }
    }
}
