/*
 * Imports Version5 "C" lines of subtype ARBA into the Arbeitszeit table, which is dropped and
 * recreated on each import. Lines of any other subtype, including WST1, are read but store
 * nothing.
 */
using System.Data.SQLite;

namespace Talrovel.Product.Database.Importfilter.Datanorm.Version5
{
    public class SatzartCProzessorVersion5 : SatzartProzessor
    {
        public SatzartCProzessorVersion5() : base("C", DatanormFileVersion.Version5)
        {
            SqlCreateTableCommand = @"DROP TABLE if exists Arbeitszeit;
                                      CREATE TABLE Arbeitszeit 
                                      (
                                      ArtikelNr nvarchar(50) NOT NULL, 
                                      Merker1 nvarchar(50) NOT NULL,
                                      Merker2 nvarchar(50),
                                      Arbeitseinheit nvarchar(50)
                                      );";

            SqlInsertCommand = @"INSERT INTO Arbeitszeit (ArtikelNr, Merker1, Merker2, Arbeitseinheit) 
                                                              VALUES(@ArtikelNr, @Merker1, @Merker2, @Arbeitseinheit)";
        }

        public override void ImportRecord(string record)
        {
            var fieldValues = record.Split(new[] { ';' });

            // Field 2 holds the subtype; unknown values fall through the switch without error.
            switch (fieldValues[2])
            {
                case "ARBA": // Arbeitszeiten fuer Artikelstamm
                    ImportZeiten(fieldValues);
                    break;
                case "WST1": // Wartungsstunden
                    break;
            }
        }

        /// <summary>
        /// Stores fields 3 to 6. The table has no key, so repeated lines produce duplicate rows.
        /// The two NOT NULL columns accept an empty field, because splitting yields an empty
        /// string, not NULL.
        /// </summary>
        private void ImportZeiten(string[] fieldValues)
        {
            var cmd = _PreparedInsertCommand;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@ArtikelNr", fieldValues[3]);
            cmd.Parameters.AddWithValue("@Merker1", fieldValues[4]);
            cmd.Parameters.AddWithValue("@Merker2", fieldValues[5]);
            cmd.Parameters.AddWithValue("@Arbeitseinheit", fieldValues[6]);

            cmd.ExecuteNonQuery();
        }
    }
}
