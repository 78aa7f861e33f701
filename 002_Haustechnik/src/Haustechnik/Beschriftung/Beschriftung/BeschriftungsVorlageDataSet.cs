/*
 * Defines the typed DataSet that BeschriftungsVorlage.LoadDataSet fills from a template file with
 * ReadXml, and whose BeschriftungsSettings rows the labeling service takes one after another in
 * their order. The constructor adds the four tables, then InitVars looks them up by table name and
 * caches them in fields that the properties return. Each table class overrides the DataTable
 * factory methods, so rows made or cloned by the framework come out as the matching typed row
 * class. Each row class reads and writes its columns by name through the DataRow indexer.
 */
using System;
using System.Data;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Die Daten einer Beschriftungsvorlage (<see cref="BeschriftungsVorlage"/>), als XML in der Vorlagendatei
    /// (*.beschriftungsvorlage) gespeichert: die Vorlage, ihre Beschriftungseinstellungen je Bauteiltyp, die Textstile und
    /// die allgemeinen Einstellungen. Typisiertes DataSet mit den Tabellen und Spalten, die die Vorlage verwendet.
    /// </summary>
    [Serializable]
    public class BeschriftungsVorlageDataSet : DataSet
    {
        /// <summary>
        /// These cached references are set only by InitVars and must point at the tables held in
        /// Tables; the properties return them without looking anything up.
        /// </summary>
        private VorlagenDataTable _vorlagen;
        private BeschriftungsSettingsDataTable _beschriftungsSettings;
        private TextstylesDataTable _textstyles;
        private AllgemeineEinstellungenDataTable _allgemeineEinstellungen;

        public BeschriftungsVorlageDataSet()
        {
            // With ReadXml and WriteXml, the DataSet name is the name of the XML root element, so
            // it has to match the root of the template files.
            DataSetName = "BeschriftungsVorlageDataSet";
            Tables.Add(new VorlagenDataTable());
            Tables.Add(new BeschriftungsSettingsDataTable());
            Tables.Add(new TextstylesDataTable());
            Tables.Add(new AllgemeineEinstellungenDataTable());
            // InitVars must run after the Tables.Add calls: a name that is not in the collection
            // yet gives a null table, and the cast leaves the field null.
            InitVars();
        }

        public VorlagenDataTable Vorlagen
        {
            get { return _vorlagen; }
        }

        public BeschriftungsSettingsDataTable BeschriftungsSettings
        {
            get { return _beschriftungsSettings; }
        }

        public TextstylesDataTable Textstyles
        {
            get { return _textstyles; }
        }

        public AllgemeineEinstellungenDataTable AllgemeineEinstellungen
        {
            get { return _allgemeineEinstellungen; }
        }

        /// <summary>
        /// Eine Kopie des Schemas (die Tabellen eines geklonten DataSets sind neue Objekte: die Felder zeigen auf sie).
        /// </summary>
        public override DataSet Clone()
        {
            // InitVars binds the clone's fields by name to the tables in the clone's own Tables
            // collection, so its properties return its own tables.
            var clone = (BeschriftungsVorlageDataSet)base.Clone();
            clone.InitVars();
            return clone;
        }

        private void InitVars()
        {
            // The casts are direct: a table under one of these names with a different type throws
            // InvalidCastException, and a missing name leaves the field null.
            _vorlagen = (VorlagenDataTable)Tables["Vorlagen"];
            _beschriftungsSettings = (BeschriftungsSettingsDataTable)Tables["BeschriftungsSettings"];
            _textstyles = (TextstylesDataTable)Tables["Textstyles"];
            _allgemeineEinstellungen = (AllgemeineEinstellungenDataTable)Tables["AllgemeineEinstellungen"];
        }

        #region Vorlagen

        /// <summary>
        /// Die Vorlage: ihr Name und die Toleranzen der Laufrichtung ihrer Beschriftungen.
        /// </summary>
        public class VorlagenDataTable : TypedTableBase<VorlagenRow>
        {
            public VorlagenDataTable()
            {
                TableName = "Vorlagen";
                // The order in which columns are added fixes the positions in ItemArray; the Add
                // methods of the other tables depend on that order.
                Columns.Add("BeschriftungsVorlageName", typeof(string));
                Columns.Add("ToleranzEnde", typeof(double));
                Columns.Add("ToleranzEtage", typeof(double));
            }

            public VorlagenRow this[int index]
            {
                // Rows[index] throws for an index outside 0 to Count - 1.
                get { return (VorlagenRow)Rows[index]; }
            }

            public VorlagenRow NewVorlagenRow()
            {
                // The cast works because NewRowFromBuilder makes NewRow build a VorlagenRow.
                return (VorlagenRow)NewRow();
            }

            public void AddVorlagenRow(VorlagenRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// DataTable.Clone and Copy use CreateInstance, so copies of this table keep their
            /// typed class.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new VorlagenDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(VorlagenRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new VorlagenRow(builder);
            }
        }

        public class VorlagenRow : DataRow
        {
            internal VorlagenRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string BeschriftungsVorlageName
            {
                // A column with no value holds DBNull, and "as string" turns it into null.
                get { return this["BeschriftungsVorlageName"] as string; }
                set { this["BeschriftungsVorlageName"] = value; }
            }

            public double ToleranzEnde
            {
                // The cast to double needs a stored value, because DBNull cannot be unboxed to
                // double; read ToleranzEnde and ToleranzEtage only on rows where they were set.
                get { return (double)this["ToleranzEnde"]; }
                set { this["ToleranzEnde"] = value; }
            }

            public double ToleranzEtage
            {
                get { return (double)this["ToleranzEtage"]; }
                set { this["ToleranzEtage"] = value; }
            }
        }

        #endregion

        #region BeschriftungsSettings

        /// <summary>
        /// Die Beschriftungseinstellungen je Bauteiltyp: Textstil, Farben, Felder und die Signatur (der Text der
        /// Beschriftung mit seinen Platzhaltern).
        /// </summary>
        public class BeschriftungsSettingsDataTable : TypedTableBase<BeschriftungsSettingsRow>
        {
            public BeschriftungsSettingsDataTable()
            {
                TableName = "BeschriftungsSettings";
                // BeschriftungsTypName is the value the labeling service compares with a part's
                // BeschriftungsTypKey to choose the parts a setting applies to.
                Columns.Add("BeschriftungsTypName", typeof(string));
                Columns.Add("BeschriftungsTypId", typeof(int));
                Columns.Add("Textstyle", typeof(string));
                Columns.Add("Farbe", typeof(string));
                Columns.Add("Felder", typeof(string));
                Columns.Add("TextColor", typeof(string));
                Columns.Add("BackgroundColor", typeof(string));
                Columns.Add("Signatur", typeof(string));
            }

            public BeschriftungsSettingsRow this[int index]
            {
                get { return (BeschriftungsSettingsRow)Rows[index]; }
            }

            /// <summary>
            /// Fügt die Einstellungen eines Bauteiltyps (mit der Id des Typs) hinzu.
            /// </summary>
            public BeschriftungsSettingsRow AddBeschriftungsSettingsRow(string beschriftungsTypName, int beschriftungsTypId, string textstyle, string farbe)
            {
                var row = (BeschriftungsSettingsRow)NewRow();
                // The eight values follow the column order from the constructor; the null entries
                // leave Felder, TextColor, BackgroundColor and Signatur without a value. For
                // example, ("Heizkoerper", 3, "Standard", "Rot") fills the first four columns, and
                // the Felder getter then returns null.
                row.ItemArray = new object[] { beschriftungsTypName, beschriftungsTypId, textstyle, farbe, null, null, null, null };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Fügt die Einstellungen eines Bauteiltyps mit ihrem Textstil, ihren Feldern, Farben und ihrer Signatur hinzu.
            /// </summary>
            public BeschriftungsSettingsRow AddBeschriftungsSettingsRow(string beschriftungsTypName, TextstylesRow parentTextstylesRow, string farbe, string felder,
                string textColor, string backgroundColor, string signatur)
            {
                var row = (BeschriftungsSettingsRow)NewRow();
                // This overload leaves BeschriftungsTypId without a value and stores the parent
                // row's TextstyleId in the Textstyle column, not its Name. A parent with
                // TextstyleId "T1" and Name "Arial" stores "T1"; a null parent leaves Textstyle
                // empty.
                row.ItemArray = new object[] { beschriftungsTypName, null, parentTextstylesRow == null ? null : parentTextstylesRow.TextstyleId, farbe, felder, textColor, backgroundColor, signatur };
                Rows.Add(row);
                return row;
            }

            public void RemoveBeschriftungsSettingsRow(BeschriftungsSettingsRow row)
            {
                // Rows.Remove takes the row out of the table at once, so it is no longer among the
                // rows the labeling service queues.
                Rows.Remove(row);
            }

            protected override DataTable CreateInstance()
            {
                return new BeschriftungsSettingsDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(BeschriftungsSettingsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // The builder comes from the framework; building the typed row here lets NewRow
                // and ReadXml give BeschriftungsSettingsRow objects.
                return new BeschriftungsSettingsRow(builder);
            }
        }

        public class BeschriftungsSettingsRow : DataRow
        {
            internal BeschriftungsSettingsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Returns null if the column has no value; such a row then matches no key of a part.
            /// </summary>
            public string BeschriftungsTypName
            {
                get { return this["BeschriftungsTypName"] as string; }
                set { this["BeschriftungsTypName"] = value; }
            }

            public string Textstyle
            {
                get { return this["Textstyle"] as string; }
                set { this["Textstyle"] = value; }
            }

            public string Felder
            {
                get { return this["Felder"] as string; }
                set { this["Felder"] = value; }
            }

            /// <summary>
            /// The Signatur holds the label text with its placeholders.
            /// </summary>
            public string Signatur
            {
                get { return this["Signatur"] as string; }
                set { this["Signatur"] = value; }
            }
        }

        #endregion

        #region Textstyles

        /// <summary>
        /// Die Textstile der Beschriftungen.
        /// </summary>
        public class TextstylesDataTable : TypedTableBase<TextstylesRow>
        {
            public TextstylesDataTable()
            {
                TableName = "Textstyles";
                // TextstyleId is the value that the settings rows store in their Textstyle column.
                Columns.Add("TextstyleId", typeof(string));
                Columns.Add("Name", typeof(string));
            }

            public TextstylesRow AddTextstylesRow(string textstyleId, string name)
            {
                var row = (TextstylesRow)NewRow();
                row.ItemArray = new object[] { textstyleId, name };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance()
            {
                return new TextstylesDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(TextstylesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TextstylesRow(builder);
            }
        }

        public class TextstylesRow : DataRow
        {
            internal TextstylesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Like the other string getters, this returns null when the column holds DBNull.
            /// </summary>
            public string TextstyleId
            {
                get { return this["TextstyleId"] as string; }
                set { this["TextstyleId"] = value; }
            }
        }

        #endregion

        #region AllgemeineEinstellungen

        /// <summary>
        /// Die allgemeinen Einstellungen der Vorlage: ob die Laufrichtung der Beschriftungen ausgewogen wird.
        /// </summary>
        public class AllgemeineEinstellungenDataTable : TypedTableBase<AllgemeineEinstellungenRow>
        {
            public AllgemeineEinstellungenDataTable()
            {
                TableName = "AllgemeineEinstellungen";
                // The value is stored as a string and has no typed getter; it is read and written
                // through the DataRow indexer.
                Columns.Add("BeschriftungLaufrichtungAusgewogen", typeof(string));
            }

            public AllgemeineEinstellungenRow AddAllgemeineEinstellungenRow(string beschriftungLaufrichtungAusgewogen)
            {
                var row = (AllgemeineEinstellungenRow)NewRow();
                // The single value lands in the only column, BeschriftungLaufrichtungAusgewogen.
                row.ItemArray = new object[] { beschriftungLaufrichtungAusgewogen };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance()
            {
                return new AllgemeineEinstellungenDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(AllgemeineEinstellungenRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AllgemeineEinstellungenRow(builder);
            }
        }

        /// <summary>
        /// This row class adds no accessors; it exists so that NewRow and GetRowType produce the
        /// table's typed row.
        /// </summary>
        public class AllgemeineEinstellungenRow : DataRow
        {
            internal AllgemeineEinstellungenRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        #endregion
    }
}
