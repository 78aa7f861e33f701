/*
 * Imports Version5 "G" lines into the Graphic table, one row per line, keyed by the pair of
 * GraphicId and Anbindeart.
 */
namespace Talrovel.Product.Database.Importfilter.Datanorm.Version5
{
    public class SatzartGProzessorVersion5 : SatzartProzessor
    {
        public SatzartGProzessorVersion5() : base("G", DatanormFileVersion.Version5)
        {
            SqlCreateTableCommand = @"DROP TABLE if exists Graphic;
                                      CREATE TABLE Graphic 
                                      (
                                      [GraphicId] nvarchar(50) NOT NULL, 
                                      [Anbindeart] nvarchar(50) NOT NULL,
                                      [Filename] nvarchar(50) NOT NULL,
                                      CONSTRAINT [PK_Graphic] PRIMARY KEY ([GraphicId], [Anbindeart])
                                      );";

            SqlInsertCommand = "INSERT INTO Graphic(GraphicId, Anbindeart, Filename) Values(@GraphicId, @Anbindeart, @Filename)";
        }

         public override void ImportRecord(string record)
         {
             // Field 2 is the id and field 4 the Anbindeart; fields 0, 1 and 3 are not stored.
             // Fields 5 and 6 are joined with a dot, so "bild" and "jpg" become "bild.jpg". A
             // repeated id and Anbindeart pair violates the composite key and aborts the import.
             var fieldValues = record.Split(new[] { ';' });
             _PreparedInsertCommand.Parameters.Clear();
             _PreparedInsertCommand.Parameters.AddRange(new[] 
             {
                 new System.Data.SQLite.SQLiteParameter("@GraphicId",fieldValues[2]),
                 new System.Data.SQLite.SQLiteParameter("@Anbindeart",fieldValues[4]),
                 new System.Data.SQLite.SQLiteParameter("@Filename",string.Format("{0}.{1}", fieldValues[5],fieldValues[6])),
             });
             _PreparedInsertCommand.ExecuteNonQuery();
         }
    }
}
