/*
 * Reads Version4 long text lines into the Langtext table. It inherits the table, the insert
 * command, the buffering fields and the final flush in ImportBeenden from the Version5 long text
 * processor.
 */
using System.Data.SQLite;
using Talrovel.Product.Database.Importfilter.Datanorm.Version5;

namespace Talrovel.Product.Database.Importfilter.Datanorm.Version4
{
    public class SatzartTProzessorVersion4 : SatzartTProzessorVersion5
    {
        private const int LANGTEXTNR = 2;
        private const int LANGTEXT1 = 6;
        private const int LANGTEXT2 = 9;

        public SatzartTProzessorVersion4()
        {
            SatzArt = "T";
            Version = DatanormFileVersion.Version4;
        }

        /// <summary>
        /// Each line contributes field 6 and, if non-empty, field 9. Consecutive lines with the
        /// same number in field 2 are joined with newlines. For example, number 5 with ("x", "")
        /// and then ("y", "z") buffers "x\ny\nz". That text is written when a different number
        /// arrives, or in ImportBeenden.
        /// </summary>
        public override void ImportRecord(string record)
        {
             var fieldValues = record.Split(new[] { ';' });

            var langtestNr = fieldValues[LANGTEXTNR]; // Langtextnummer
            var langtext1 = fieldValues[LANGTEXT1];
            var langtext2 = fieldValues[LANGTEXT2];

            if (langtestNr == _LangtextNrOld)
            {
                _LangTextOld += "\n" + langtext1;
                
                if (!string.IsNullOrEmpty(langtext2))
                {
                    _LangTextOld += "\n" + langtext2;
                }
            }
            else
            {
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

                if (!string.IsNullOrEmpty(langtext2))
                {
                    _LangTextOld += "\n" + langtext2;
                }
            }
        }
    }
}
