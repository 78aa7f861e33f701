/*
 * Imports Version4 article lines into the Artikel table. It reuses the table definition of the
 * Version5 article processor but inserts only ten columns, taken from different field positions.
 * The remaining columns of each row stay NULL. Buffering is not needed, so the inherited empty
 * ImportBeenden is enough.
 */
using Talrovel.Product.Database.Importfilter.Datanorm.Version5;

namespace Talrovel.Product.Database.Importfilter.Datanorm.Version4
{
    public class SatzartAProzessorVersion4 : SatzartAProzessorVersion5
    {
        /// <summary>
        /// The implicit call to the Version5 parameterless constructor sets the Artikel create
        /// statement, along with a Version5 type and version. The lines below then overwrite the
        /// version and the insert text. Without that overwrite, GetSatzarten would never select
        /// this class for a Version4 file.
        /// </summary>
        public SatzartAProzessorVersion4()
        {
            SatzArt = "A"; Version = DatanormFileVersion.Version4;

            SqlInsertCommand = @"INSERT INTO Artikel(
                                                        ArtikelNr, Kurztext1, Kurztext2,
                                                        Mengeneinheit, PreisKZ, Preiseinheit, Preis, Rabattgruppe,  
                                                        Hauptwarengruppe, Langtextschluessel
                                                    ) VALUES (
                                                        @ArtikelNr, @Kurztext1, @Kurztext2,
                                                        @Mengeneinheit, @PreisKZ, @Preiseinheit, @Preis, @Rabattgruppe,  
                                                        @Hauptwarengruppe, @Langtextschluessel
                                                        )";

           
        }
        
         public override void ImportRecord(string record)
         {
             // Needs at least 13 fields. Field 2 is the article number, fields 4 to 12 fill the
             // remaining parameters in turn, and fields 0, 1 and 3 are not stored. Fewer fields
             // throw an index exception, which ImportRecords reports together with the line
             // number.
             var fieldValues = record.Split(new[] { ';' });
             _PreparedInsertCommand.Parameters.Clear();
             _PreparedInsertCommand.Parameters.AddRange(new[] {
                 new System.Data.SQLite.SQLiteParameter("@ArtikelNr", fieldValues[2]), 
                 new System.Data.SQLite.SQLiteParameter("@Kurztext1", fieldValues[4]),
                 new System.Data.SQLite.SQLiteParameter("@Kurztext2", fieldValues[5]),
                 new System.Data.SQLite.SQLiteParameter("@PreisKZ", fieldValues[6]),
                 new System.Data.SQLite.SQLiteParameter("@Preiseinheit", fieldValues[7]), 
                 new System.Data.SQLite.SQLiteParameter("@Mengeneinheit", fieldValues[8]),
                 new System.Data.SQLite.SQLiteParameter("@Preis", fieldValues[9]), 
                 new System.Data.SQLite.SQLiteParameter("@Rabattgruppe", fieldValues[10]), 
                 new System.Data.SQLite.SQLiteParameter("@Hauptwarengruppe", fieldValues[11]), 
                 new System.Data.SQLite.SQLiteParameter("@Langtextschluessel", fieldValues[12]), 
             });
             _PreparedInsertCommand.ExecuteNonQuery();
         }
    }
}
