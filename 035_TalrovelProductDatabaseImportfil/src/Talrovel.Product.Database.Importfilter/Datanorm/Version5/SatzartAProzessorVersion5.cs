/*
 * Imports Version5 article lines ("A") into the Artikel table, which is dropped and recreated on
 * each import. Each line is split on semicolons, and fields 2 to 29 are bound in order to the 28
 * columns. The insert column list, the table definition and the parameter list in ImportRecord
 * must therefore stay in step. The Version4 article processor derives from this class and reuses
 * its table definition.
 */
namespace Talrovel.Product.Database.Importfilter.Datanorm.Version5
{
    public class SatzartAProzessorVersion5 : SatzartProzessor
    {
        /// <summary>
        /// Besides building Version5 article processors, this constructor also runs implicitly when
        /// a Version4 article processor is built, which gives that processor the same table.
        /// </summary>
        public SatzartAProzessorVersion5() : base("A", DatanormFileVersion.Version5)
        {
            // Parameters bind by name, so the order of this column list need not match the order
            // in which ImportRecord adds the parameters.
            SqlInsertCommand = @"INSERT INTO Artikel(
                                                        ArtikelNr, Kurztext1, Kurztext2,
                                                        Mengeneinheit, PreisKZ, Preiseinheit, Preis, Rabattgruppe,  
                                                        Hauptwarengruppe, Warengruppe, Matchcode,
                                                        Feld14, Feld15, Feld16,
                                                        Herstellernummer, Herstellertype, EAN, 
                                                        Anbindnummer, Mindestverpackungsmenge, Katalogseite, 
                                                        Textkennzeichen, Langtextnummer, 
                                                        Kostenart, Lagermerker, 
                                                        Feld27, Feld28,
                                                        MwstMerker, 
                                                        Langtextschluessel
                                                    ) VALUES (
                                                        @ArtikelNr, @Kurztext1, @Kurztext2,
                                                        @Mengeneinheit, @PreisKZ, @Preiseinheit, @Preis, @Rabattgruppe,  
                                                        @Hauptwarengruppe, @Warengruppe, @Matchcode,
                                                        @Feld14, @Feld15, @Feld16,
                                                        @Herstellernummer, @Herstellertype, @EAN, 
                                                        @Anbindnummer, @Mindestverpackungsmenge, @Katalogseite, 
                                                        @Textkennzeichen, @Langtextnummer, 
                                                        @Kostenart, @Lagermerker, 
                                                        @Feld27, @Feld28,
                                                        @MwstMerker, 
                                                        @Langtextschluessel
                                                        )";

// Dropping the table first means each import replaces the previous article data. ArtikelNr is the
// primary key, so a second line with the same article number fails its insert and aborts the whole
// import. SQLite does not enforce the declared length of 50.
SqlCreateTableCommand = @"DROP Table if Exists Artikel;
                                      CREATE TABLE [Artikel] (
                                      [ArtikelNr] nvarchar(50) PRIMARY KEY NOT NULL, 
                                      [Kurztext1] nvarchar(50), 
                                      [Kurztext2] nvarchar(50), 
                                      [Mengeneinheit] nvarchar(50), 
                                      [PreisKZ] nvarchar(50), 
                                      [Preiseinheit] nvarchar(50), 
                                      [Preis] nvarchar(50), 
                                      [Rabattgruppe] nvarchar(50), 
                                      [Hauptwarengruppe] nvarchar(50), 
                                      [Warengruppe] nvarchar(50), 
                                      [Matchcode] nvarchar(50), 
                                      [Feld14] nvarchar(50), 
                                      [Feld15] nvarchar(50), 
                                      [Feld16] nvarchar(50), 
                                      [Herstellernummer] nvarchar(50), 
                                      [Herstellertype] nvarchar(50), 
                                      [EAN] nvarchar(50), 
                                      [Anbindnummer] nvarchar(50), 
                                      [Mindestverpackungsmenge] nvarchar(50), 
                                      [Katalogseite] nvarchar(50), 
                                      [Textkennzeichen] nvarchar(50), 
                                      [Langtextnummer] nvarchar(50), 
                                      [Kostenart] nvarchar(50), 
                                      [Lagermerker] nvarchar(50), 
                                      [Feld27] nvarchar(50), 
                                      [Feld28] nvarchar(50), 
                                      [MwstMerker] nvarchar(50), 
                                      [Langtextschluessel] nvarchar(50)  
                                    );";
        }

        /// <summary>
        /// Passes the type and version straight to the base without setting any SQL text. A
        /// subclass using this constructor must set SqlCreateTableCommand and SqlInsertCommand
        /// itself before PrepareStatements runs.
        /// </summary>
        public SatzartAProzessorVersion5(string satzart, DatanormFileVersion version) : base(satzart, version)
        {

        }
         /// <summary>
         /// Requires PrepareStatements to have run. Fields 0 and 1 are not stored. For a line split
         /// as "A", f1, NR, K1, K2, ..., the article number is NR and Kurztext1 is K1.
         /// </summary>
         public override void ImportRecord(string record)
         {
             // A line with fewer than 30 fields throws IndexOutOfRangeException below, which
             // ImportRecords rewraps with the line number.
             var fieldValues = record.Split(new[] { ';' });
             // The same prepared command is reused for every line, so the previous line's
             // parameters must be removed first.
             _PreparedInsertCommand.Parameters.Clear();
             _PreparedInsertCommand.Parameters.AddRange(new[] {
                 new System.Data.SQLite.SQLiteParameter("@ArtikelNr",fieldValues[2]), 
                 new System.Data.SQLite.SQLiteParameter("@Kurztext1", fieldValues[3]), 
                 new System.Data.SQLite.SQLiteParameter("@Kurztext2", fieldValues[4]), 
                 new System.Data.SQLite.SQLiteParameter("@Mengeneinheit", fieldValues[5]), 
                 new System.Data.SQLite.SQLiteParameter("@PreisKZ", fieldValues[6]), 
                 new System.Data.SQLite.SQLiteParameter("@Preiseinheit", fieldValues[7]), 
                 new System.Data.SQLite.SQLiteParameter("@Preis", fieldValues[8]), 
                 new System.Data.SQLite.SQLiteParameter("@Rabattgruppe", fieldValues[9]), 
                 new System.Data.SQLite.SQLiteParameter("@Hauptwarengruppe", fieldValues[10]), 
                 new System.Data.SQLite.SQLiteParameter("@Warengruppe", fieldValues[11]), 
                 new System.Data.SQLite.SQLiteParameter("@Matchcode", fieldValues[12]), 
                 new System.Data.SQLite.SQLiteParameter("@Feld14",fieldValues[13]), 
                 new System.Data.SQLite.SQLiteParameter("@Feld15", fieldValues[14]), 
                 new System.Data.SQLite.SQLiteParameter("@Feld16", fieldValues[15]), 
                 new System.Data.SQLite.SQLiteParameter("@Herstellernummer", fieldValues[16]), 
                 new System.Data.SQLite.SQLiteParameter("@Herstellertype", fieldValues[17]), 
                 new System.Data.SQLite.SQLiteParameter("@EAN", fieldValues[18]), 
                 new System.Data.SQLite.SQLiteParameter("@Anbindnummer", fieldValues[19]), 
                 new System.Data.SQLite.SQLiteParameter("@Mindestverpackungsmenge", fieldValues[20]), 
                 new System.Data.SQLite.SQLiteParameter("@Katalogseite", fieldValues[21]), 
                 new System.Data.SQLite.SQLiteParameter("@Textkennzeichen", fieldValues[22]), 
                 new System.Data.SQLite.SQLiteParameter("@Langtextnummer", fieldValues[23]), 
                 new System.Data.SQLite.SQLiteParameter("@Kostenart", fieldValues[24]), 
                 new System.Data.SQLite.SQLiteParameter("@Lagermerker", fieldValues[25]), 
                 new System.Data.SQLite.SQLiteParameter("@Feld27", fieldValues[26]), 
                 new System.Data.SQLite.SQLiteParameter("@Feld28", fieldValues[27]), 
                 new System.Data.SQLite.SQLiteParameter("@MwstMerker", fieldValues[28]), 
                 new System.Data.SQLite.SQLiteParameter("@Langtextschluessel", fieldValues[29]), 
             });
             // Values are stored as the text read from the file, with no trimming or number
             // conversion; Preis stays a string.
             _PreparedInsertCommand.ExecuteNonQuery();
         }
    }
}
