/*
 * Imports Version5 long text lines into the Langtext table, writing one row per text number.
 * Consecutive lines with the same number are buffered and joined. ImportRecord writes the previous
 * number's text when a new number appears. ImportBeenden writes the last one, so it must run after
 * the final line.
 */
using System.Data.SQLite;

namespace Talrovel.Product.Database.Importfilter.Datanorm.Version5
{
    public class SatzartTProzessorVersion5 : SatzartProzessor
    {
        private const int LANGTEXTNR = 2;
        private const int LANGTEXT1 = 5;
        
        /// <summary>
        /// Number and accumulated text of the group being collected; the Version4 subclass uses
        /// them as well.
        /// </summary>
        protected string _LangtextNrOld;
        protected string _LangTextOld = string.Empty;

        public SatzartTProzessorVersion5() : base("T", DatanormFileVersion.Version5)
        {
            SqlCreateTableCommand = @"DROP TABLE if exists Langtext;
                                      CREATE TABLE Langtext 
                                      (
                                      [LangtextNr] nvarchar(50) PRIMARY KEY NOT NULL, 
                                      [Langtext] nvarchar(50)
                                      );";

            SqlInsertCommand = "INSERT INTO Langtext(LangtextNr, Langtext) Values(@LangtextNr, @Langtext)";
        }

        /// <summary>
        /// For example, lines numbered 7 ("a"), 7 ("b") and 8 ("c") write (7, "a\nb") when 8
        /// arrives; ImportBeenden then writes (8, "c"). Lines of one number must be adjacent. A
        /// number that reappears later inserts a second row with the same primary key, and that
        /// insert fails.
        /// </summary>
        public override void ImportRecord(string record)
        {
            var fieldValues = record.Split(new[] { ';' });

            var langtestNr = fieldValues[LANGTEXTNR]; // Langtextnummer
            var langtext1 = fieldValues[LANGTEXT1];

            if (langtestNr == _LangtextNrOld)
            {
                _LangTextOld += "\n" + langtext1;
            }
            else
            {
                // A group whose text is empty is not written, and on the very first line nothing
                // is pending yet.
                if (!string.IsNullOrEmpty(_LangTextOld))
                {
                    _PreparedInsertCommand.Parameters.Clear();
                    _PreparedInsertCommand.Parameters.AddRange(new[] {
                        new System.Data.SQLite.SQLiteParameter("@LangtextNr",_LangtextNrOld),
                        new System.Data.SQLite.SQLiteParameter("@Langtext",_LangTextOld),
                    });

                    _PreparedInsertCommand.ExecuteNonQuery();
                }

                _LangtextNrOld = langtestNr;
                _LangTextOld = langtext1;
            }
        }

        /// <summary>
        /// Schreibt den letzten Langtext der Datei.
        /// </summary>
        public override void ImportBeenden()
        {
            if (!string.IsNullOrEmpty(_LangTextOld))
            {
                _PreparedInsertCommand.Parameters.Clear();
                _PreparedInsertCommand.Parameters.AddWithValue("@LangtextNr", _LangtextNrOld);
                _PreparedInsertCommand.Parameters.AddWithValue("@Langtext", _LangTextOld);
                _PreparedInsertCommand.ExecuteNonQuery();
            }
        }
    }
}
