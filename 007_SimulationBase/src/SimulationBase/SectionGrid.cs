/*
 * Presents bound objects as a fixed, read-only table of 28 columns: one image column followed by
 * 27 formatted text columns, each reading a named property of the bound item. Field initializers
 * create every column and cell style object. Both constructors then call InitializeComponent and
 * InitGrid. InitGrid sets grid-wide behaviour, adds the columns in display order, and only
 * afterwards fills in each column's binding, style, header and width. Automatic column generation
 * is kept off, so binding a data source never adds columns beyond these. Each column owns its own
 * cell style except the two lambda columns, which share one.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// The column set is fixed in code by InitGrid, and the grid-level flags keep users from
    /// adding, deleting, resizing or editing rows.
    /// </summary>
    public class SectionGrid : DataGridView
    {
        /// <summary>
        /// Created by InitializeComponent and released in Dispose. With the designer-support
        /// constructor, the grid itself is added to the caller's container, not to this one.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// It deactivates auto generation of columns
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAutoGenerateColumnsChanged(EventArgs e)
        {
            // Runs whenever AutoGenerateColumns changes and forces it back to false, so a data
            // source bound later cannot make the grid append a column for every public property of
            // its items. Assigning true therefore leaves the property false. Because the base
            // method is not called, handlers of the AutoGenerateColumnsChanged event are not
            // notified by this override.
            this.AutoGenerateColumns = false;
        }

        #region Column Removing
        /// <summary>
        /// Redeclares Columns as private: inside this class, this.Columns binds to this accessor,
        /// which hands back the base collection, so InitGrid's AddRange fills the grid's real
        /// column list.
        /// </summary>
        [Browsable(false)]
        private new DataGridViewColumnCollection Columns
        {
            get
            {
                return base.Columns;
            }
        }
        #endregion

        #region Columns Initialisation

        /// <summary>
        /// The columns below are built by field initializers, which run before either constructor
        /// body, so they exist by the time InitGrid adds and configures them. Their order here does
        /// not matter; display order comes from the AddRange array.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Bitmap = new System.Windows.Forms.DataGridViewImageColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn lengthDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn vslhDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn kDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn daDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn sDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn diDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn vDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn rDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn rxLDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn sumZetaDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn zDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn rxLZDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn pAppDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn pThermValveDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn pValveDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn deltaPDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn insulationWidthDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn lambdaInsulationDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn lambdaPipeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn dDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn tDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn tuDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn deltaTDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn lxQwDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn deltaTSectionDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn twwDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        /// <summary>
        /// Style 1 is used for the column headers. Styles 2 to 28 go one per column in column
        /// order, except style 21, which both lambda columns share. Style properties left unset
        /// fall back to inherited grid defaults.
        /// </summary>
        private DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
        private DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();

        #endregion

        /// <summary>
        /// Builds the empty component container, then configures the grid and its columns; the
        /// container overload below runs the same two steps.
        /// </summary>
        public SectionGrid()
        {
            InitializeComponent();
            InitGrid();
        }

        /// <summary>
        /// Designer-support overload: the grid registers itself in the given container so it is
        /// disposed along with that container's other components. A null container throws
        /// NullReferenceException at the Add call, before any setup runs.
        /// </summary>
        public SectionGrid(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            InitGrid();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the private container only on an explicit Dispose (disposing true), not
            // from a finalizer, then lets DataGridView release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases. InitGrid does not touch it, so the two
        /// calls in the constructors do not depend on each other's order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Sets grid-wide behaviour and header styling first, adds all 28 columns with AddRange,
        /// and then sets each column's binding, style, header, width and frozen flag. Columns are
        /// configured after being added, so each setting applies to a column already in the grid.
        /// </summary>
        private void InitGrid()
        {
            //-----------------------
            // DataGridView properties
            //-----------------------
            this.AllowUserToAddRows = false;
            // With row adding disabled, the grid shows no blank new row at the bottom; row
            // deletion and row height dragging are blocked as well.
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            // This assignment also passes through the override above; either way, the column set
            // stays limited to those added below.
            this.AutoGenerateColumns = false;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            // Header style: centred text on the system control colour. It only shows because
            // EnableHeadersVisualStyles is turned off further down; otherwise visual styles draw
            // the headers themselves.
            this.dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewCellStyle1.BackColor = SystemColors.Control;
            // 8.25 point Microsoft Sans Serif, regular, with GDI character set 0.
            this.dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            this.dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            this.dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            // Wrapping together with AutoSize header height lets long header texts break onto
            // several lines and the header row grow to fit, instead of being clipped at the narrow
            // 50 pixel column widths.
            this.dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Array order is display order, left to right. Bitmap and the ID column come first and
            // are frozen below. DataGridView also freezes every column to the left of a frozen
            // one, so moving a frozen column further right would pin all columns before it.
            this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Bitmap,
            this.iDDataGridViewTextBoxColumn,
            this.lengthDataGridViewTextBoxColumn2,
            this.vslhDataGridViewTextBoxColumn,
            this.kDataGridViewTextBoxColumn,
            this.daDataGridViewTextBoxColumn2,
            this.sDataGridViewTextBoxColumn,
            this.diDataGridViewTextBoxColumn,
            this.vDataGridViewTextBoxColumn1,
            this.rDataGridViewTextBoxColumn,
            this.rxLDataGridViewTextBoxColumn1,
            this.sumZetaDataGridViewTextBoxColumn1,
            this.zDataGridViewTextBoxColumn,
            this.rxLZDataGridViewTextBoxColumn1,
            this.pAppDataGridViewTextBoxColumn,
            this.pThermValveDataGridViewTextBoxColumn1,
            this.pValveDataGridViewTextBoxColumn,
            this.deltaPDataGridViewTextBoxColumn1,
            this.insulationWidthDataGridViewTextBoxColumn1,
            this.lambdaInsulationDataGridViewTextBoxColumn1,
            this.lambdaPipeDataGridViewTextBoxColumn1,
            this.dDataGridViewTextBoxColumn1,
            this.tDataGridViewTextBoxColumn,
            this.tuDataGridViewTextBoxColumn1,
            this.deltaTDataGridViewTextBoxColumn1,
            this.lxQwDataGridViewTextBoxColumn,
            this.deltaTSectionDataGridViewTextBoxColumn1,
            this.twwDataGridViewTextBoxColumn1});
            // Needed for the custom header colours and font in style 1 to be drawn instead of the
            // operating system's header theme.
            this.EnableHeadersVisualStyles = false;
            // Control name only; it has no effect on columns or binding.
            this.Name = "dataGridView1";
            // Makes every cell read-only, whatever the per-column ReadOnly flags set below say.
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            // Rows created from the template align their cells top-right. The text column styles
            // set no alignment of their own, so numeric values line up on the right edge.
            this.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            // Fixed 18 pixel rows; user row resizing is switched off above.
            this.RowTemplate.Height = 18;
            // A click selects the whole row, so SelectedRows holds the chosen item rather than
            // individual cells.
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //-----------------------
            // DataGridViewColumn properties
            //-----------------------
            this.Bitmap.DataPropertyName = "Bitmap";
            // The image column shows the value of the bound item's property named Bitmap. Its
            // style centres the picture and uses the same green background (187, 223, 159) as the
            // ID column.
            this.dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewCellStyle2.BackColor = Color.FromArgb(187, 223, 159);
            this.Bitmap.DefaultCellStyle = dataGridViewCellStyle2;
            // Frozen together with the ID column, so both stay visible while the other 26 columns
            // scroll horizontally.
            this.Bitmap.Frozen = true;
            this.Bitmap.Name = "Bitmap";
            this.Bitmap.ReadOnly = true;
            // No header text; the 20 pixel width leaves room for a small icon only.
            this.Bitmap.HeaderText = "";
            this.Bitmap.Width = 20;


            // Binds to the item's ID property. At 80 pixels it is the widest column, and it is
            // frozen, so the identifier stays readable while scrolling.
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.dataGridViewCellStyle3.BackColor = Color.FromArgb(187, 223, 159);
            this.iDDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.iDDataGridViewTextBoxColumn.Frozen = true;
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.ReadOnly = true;
            // Header text comes from the project resources, so it follows the resource culture.
            // Unit headers such as Vs (l/h) are fixed literals instead.
            this.iDDataGridViewTextBoxColumn.HeaderText = Properties.Resources.SectionGrid_TSNo;
            this.iDDataGridViewTextBoxColumn.Width = 80;

            this.lengthDataGridViewTextBoxColumn2.DataPropertyName = "Length";
            // Columns whose style sets SystemColors.Control (Length, K, da, s, Zeta, insulation
            // width, both lambdas and T Umg.) get the grey control background. All other text
            // columns inherit the grid's default cell background.
            this.dataGridViewCellStyle4.BackColor = SystemColors.Control;
            // Custom numeric format with two decimals: a value of 3.14159 is shown as 3.14. Format
            // applies to numeric values; a string value is shown unchanged.
            this.dataGridViewCellStyle4.Format = "0.00";
            this.lengthDataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.lengthDataGridViewTextBoxColumn2.Name = "lengthDataGridViewTextBoxColumn2";
            this.lengthDataGridViewTextBoxColumn2.ReadOnly = true;
            this.lengthDataGridViewTextBoxColumn2.HeaderText = Properties.Resources.SectionGrid_Length;
            this.lengthDataGridViewTextBoxColumn2.Width = 50;

            this.vslhDataGridViewTextBoxColumn.DataPropertyName = "Vs_lh";
            // Format 0 rounds to a whole number: 1234.6 appears as 1235, and 0.4 appears as 0.
            this.dataGridViewCellStyle5.Format = "0";
            this.vslhDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.vslhDataGridViewTextBoxColumn.Name = "vslhDataGridViewTextBoxColumn";
            this.vslhDataGridViewTextBoxColumn.ReadOnly = true;
            this.vslhDataGridViewTextBoxColumn.HeaderText = "Vs (l/h)";
            this.vslhDataGridViewTextBoxColumn.Width = 50;

            this.kDataGridViewTextBoxColumn.DataPropertyName = "K";
            this.dataGridViewCellStyle6.BackColor = SystemColors.Control;
            // Four decimals: 0.1 is shown as 0.1000, while anything below 0.00005, such as
            // 0.00004, shows as 0.0000.
            this.dataGridViewCellStyle6.Format = "0.0000";
            this.kDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.kDataGridViewTextBoxColumn.Name = "kDataGridViewTextBoxColumn";
            this.kDataGridViewTextBoxColumn.ReadOnly = true;
            this.kDataGridViewTextBoxColumn.HeaderText = "K (mm)";
            this.kDataGridViewTextBoxColumn.Width = 50;

            this.daDataGridViewTextBoxColumn2.DataPropertyName = "Da";
            this.dataGridViewCellStyle7.BackColor = SystemColors.Control;
            // One decimal, as in most columns from here on: 101.26 becomes 101.3.
            this.dataGridViewCellStyle7.Format = "0.0";
            this.daDataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle7;
            this.daDataGridViewTextBoxColumn2.Name = "daDataGridViewTextBoxColumn2";
            this.daDataGridViewTextBoxColumn2.ReadOnly = true;
            this.daDataGridViewTextBoxColumn2.HeaderText = "da (mm)";
            this.daDataGridViewTextBoxColumn2.Width = 50;

            this.sDataGridViewTextBoxColumn.DataPropertyName = "S";
            this.dataGridViewCellStyle8.BackColor = SystemColors.Control;
            this.dataGridViewCellStyle8.Format = "0.0";
            this.sDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.sDataGridViewTextBoxColumn.Name = "sDataGridViewTextBoxColumn";
            this.sDataGridViewTextBoxColumn.ReadOnly = true;
            this.sDataGridViewTextBoxColumn.HeaderText = "s (mm)";
            this.sDataGridViewTextBoxColumn.Width = 50;

            this.diDataGridViewTextBoxColumn.DataPropertyName = "Di";
            // Like the v and R columns, this style sets a format but no background colour, so its
            // cells use the grid's default background.
            this.dataGridViewCellStyle9.Format = "0.0";
            this.diDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.diDataGridViewTextBoxColumn.Name = "diDataGridViewTextBoxColumn";
            this.diDataGridViewTextBoxColumn.ReadOnly = true;
            this.diDataGridViewTextBoxColumn.HeaderText = "di (mm)";
            this.diDataGridViewTextBoxColumn.Width = 50;

            this.vDataGridViewTextBoxColumn1.DataPropertyName = "V";
            this.dataGridViewCellStyle10.Format = "0.00";
            this.vDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.vDataGridViewTextBoxColumn1.Name = "vDataGridViewTextBoxColumn1";
            this.vDataGridViewTextBoxColumn1.ReadOnly = true;
            this.vDataGridViewTextBoxColumn1.HeaderText = "v (m/s)";
            this.vDataGridViewTextBoxColumn1.Width = 50;

            this.rDataGridViewTextBoxColumn.DataPropertyName = "R";
            // Three decimals: 0.0456 is shown as 0.046.
            this.dataGridViewCellStyle11.Format = "0.000";
            this.rDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.rDataGridViewTextBoxColumn.Name = "rDataGridViewTextBoxColumn";
            this.rDataGridViewTextBoxColumn.ReadOnly = true;
            this.rDataGridViewTextBoxColumn.HeaderText = "R (hPa/m)";
            this.rDataGridViewTextBoxColumn.Width = 50;

            this.rxLDataGridViewTextBoxColumn1.DataPropertyName = "RxL";
            this.dataGridViewCellStyle12.Format = "0.0";
            this.rxLDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle12;
            this.rxLDataGridViewTextBoxColumn1.Name = "rxLDataGridViewTextBoxColumn1";
            this.rxLDataGridViewTextBoxColumn1.ReadOnly = true;
            this.rxLDataGridViewTextBoxColumn1.HeaderText = "l*R (hPa)";
            this.rxLDataGridViewTextBoxColumn1.Width = 50;

            this.sumZetaDataGridViewTextBoxColumn1.DataPropertyName = "SumZeta";
            this.dataGridViewCellStyle13.BackColor = SystemColors.Control;
            this.dataGridViewCellStyle13.Format = "0.0";
            this.sumZetaDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle13;
            this.sumZetaDataGridViewTextBoxColumn1.Name = "sumZetaDataGridViewTextBoxColumn1";
            this.sumZetaDataGridViewTextBoxColumn1.ReadOnly = true;
            this.sumZetaDataGridViewTextBoxColumn1.HeaderText = "Zeta";
            this.sumZetaDataGridViewTextBoxColumn1.Width = 50;

            this.zDataGridViewTextBoxColumn.DataPropertyName = "Z";
            this.dataGridViewCellStyle14.Format = "0.0";
            this.zDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle14;
            this.zDataGridViewTextBoxColumn.Name = "zDataGridViewTextBoxColumn";
            this.zDataGridViewTextBoxColumn.ReadOnly = true;
            this.zDataGridViewTextBoxColumn.HeaderText = "Z (hPa)";
            this.zDataGridViewTextBoxColumn.Width = 50;

            this.rxLZDataGridViewTextBoxColumn1.DataPropertyName = "RxLZ";
            this.dataGridViewCellStyle15.Format = "0.0";
            this.rxLZDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle15;
            this.rxLZDataGridViewTextBoxColumn1.Name = "rxLZDataGridViewTextBoxColumn1";
            this.rxLZDataGridViewTextBoxColumn1.ReadOnly = true;
            this.rxLZDataGridViewTextBoxColumn1.HeaderText = "l*R+Z (hPa)";
            this.rxLZDataGridViewTextBoxColumn1.Width = 50;

            this.pAppDataGridViewTextBoxColumn.DataPropertyName = "pApp";
            this.dataGridViewCellStyle16.Format = "0.0";
            this.pAppDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle16;
            this.pAppDataGridViewTextBoxColumn.Name = "pAppDataGridViewTextBoxColumn";
            this.pAppDataGridViewTextBoxColumn.ReadOnly = true;
            this.pAppDataGridViewTextBoxColumn.HeaderText = "pApp (hPa)";
            this.pAppDataGridViewTextBoxColumn.Width = 50;

            this.pThermValveDataGridViewTextBoxColumn1.DataPropertyName = "pThermValve";
            this.dataGridViewCellStyle17.Format = "0.0";
            this.pThermValveDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle17;
            this.pThermValveDataGridViewTextBoxColumn1.Name = "pThermValveDataGridViewTextBoxColumn1";
            this.pThermValveDataGridViewTextBoxColumn1.ReadOnly = true;
            // Both valve columns and the DeltaP column read their header text from resources
            // rather than literals, so changing those headers means editing the resource entries.
            this.pThermValveDataGridViewTextBoxColumn1.HeaderText = Properties.Resources.SectionGrid_pTValve;
            this.pThermValveDataGridViewTextBoxColumn1.Width = 50;

            this.pValveDataGridViewTextBoxColumn.DataPropertyName = "pValve";
            this.dataGridViewCellStyle18.Format = "0.0";
            this.pValveDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle18;
            this.pValveDataGridViewTextBoxColumn.Name = "pValveDataGridViewTextBoxColumn";
            this.pValveDataGridViewTextBoxColumn.ReadOnly = true;
            this.pValveDataGridViewTextBoxColumn.HeaderText = Properties.Resources.SectionGrid_pValve;
            this.pValveDataGridViewTextBoxColumn.Width = 50;

            this.deltaPDataGridViewTextBoxColumn1.DataPropertyName = "DeltaP";
            this.dataGridViewCellStyle19.Format = "0.0";
            this.deltaPDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle19;
            this.deltaPDataGridViewTextBoxColumn1.Name = "deltaPDataGridViewTextBoxColumn1";
            this.deltaPDataGridViewTextBoxColumn1.ReadOnly = true;
            this.deltaPDataGridViewTextBoxColumn1.HeaderText = Properties.Resources.SectionGrid_pTotal;
            this.deltaPDataGridViewTextBoxColumn1.Width = 50;

            this.insulationWidthDataGridViewTextBoxColumn1.DataPropertyName = "InsulationWidth";
            this.dataGridViewCellStyle20.BackColor = SystemColors.Control;
            this.dataGridViewCellStyle20.Format = "0";
            this.insulationWidthDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle20;
            this.insulationWidthDataGridViewTextBoxColumn1.Name = "insulationWidthDataGridViewTextBoxColumn1";
            this.insulationWidthDataGridViewTextBoxColumn1.ReadOnly = true;
            this.insulationWidthDataGridViewTextBoxColumn1.HeaderText = Properties.Resources.SectionGrid_InsulationWidth;
            this.insulationWidthDataGridViewTextBoxColumn1.Width = 50;

            this.lambdaInsulationDataGridViewTextBoxColumn1.DataPropertyName = "LambdaInsulation";
            this.dataGridViewCellStyle21.BackColor = SystemColors.Control;
            this.dataGridViewCellStyle21.Format = "0.000";
            this.lambdaInsulationDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle21;
            this.lambdaInsulationDataGridViewTextBoxColumn1.Name = "lambdaInsulationDataGridViewTextBoxColumn1";
            this.lambdaInsulationDataGridViewTextBoxColumn1.ReadOnly = true;
            this.lambdaInsulationDataGridViewTextBoxColumn1.HeaderText = Properties.Resources.SectionGrid_LambdaInsulation;
            // The two lambda columns are the only ones at 60 pixels; the other text columns, apart
            // from ID, are 50.
            this.lambdaInsulationDataGridViewTextBoxColumn1.Width = 60;

            this.lambdaPipeDataGridViewTextBoxColumn1.DataPropertyName = "Lambda";
            // dataGridViewCellStyle21 is the same object already given to the insulation lambda
            // column. These two lines restate values it already holds, and both columns share one
            // style, so any later change to it, such as a different Format, shows in both columns.
            this.dataGridViewCellStyle21.BackColor = SystemColors.Control;
            this.dataGridViewCellStyle21.Format = "0.000";
            this.lambdaPipeDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle21;
            this.lambdaPipeDataGridViewTextBoxColumn1.Name = "lambdaPipeDataGridViewTextBoxColumn1";
            this.lambdaPipeDataGridViewTextBoxColumn1.ReadOnly = true;
            this.lambdaPipeDataGridViewTextBoxColumn1.HeaderText = Properties.Resources.SectionGrid_LambdaPipe;
            this.lambdaPipeDataGridViewTextBoxColumn1.Width = 60;

            this.dDataGridViewTextBoxColumn1.DataPropertyName = "D";
            // Whole numbers, using the same 0 format as Vs and insulation width.
            this.dataGridViewCellStyle22.Format = "0";
            this.dDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle22;
            this.dDataGridViewTextBoxColumn1.Name = "dDataGridViewTextBoxColumn1";
            this.dDataGridViewTextBoxColumn1.ReadOnly = true;
            this.dDataGridViewTextBoxColumn1.HeaderText = "D (mm)";
            this.dDataGridViewTextBoxColumn1.Width = 50;

            this.tDataGridViewTextBoxColumn.DataPropertyName = "T";
            this.dataGridViewCellStyle23.Format = "0.0";
            this.tDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle23;
            this.tDataGridViewTextBoxColumn.Name = "tDataGridViewTextBoxColumn";
            this.tDataGridViewTextBoxColumn.ReadOnly = true;
            this.tDataGridViewTextBoxColumn.HeaderText = "T (°C)";
            this.tDataGridViewTextBoxColumn.Width = 50;

            this.tuDataGridViewTextBoxColumn1.DataPropertyName = "Tu";
            this.dataGridViewCellStyle24.BackColor = SystemColors.Control;
            this.dataGridViewCellStyle24.Format = "0.0";
            this.tuDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle24;
            this.tuDataGridViewTextBoxColumn1.Name = "tuDataGridViewTextBoxColumn1";
            this.tuDataGridViewTextBoxColumn1.ReadOnly = true;
            this.tuDataGridViewTextBoxColumn1.HeaderText = "T Umg. (°C)";
            this.tuDataGridViewTextBoxColumn1.Width = 50;

            this.deltaTDataGridViewTextBoxColumn1.DataPropertyName = "DeltaT";
            this.dataGridViewCellStyle25.Format = "0.0";
            this.deltaTDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle25;
            this.deltaTDataGridViewTextBoxColumn1.Name = "deltaTDataGridViewTextBoxColumn1";
            this.deltaTDataGridViewTextBoxColumn1.ReadOnly = true;
            this.deltaTDataGridViewTextBoxColumn1.HeaderText = "DeltaT (k)";
            this.deltaTDataGridViewTextBoxColumn1.Width = 50;

            this.lxQwDataGridViewTextBoxColumn.DataPropertyName = "LxQw";
            this.dataGridViewCellStyle26.Format = "0.0";
            this.lxQwDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle26;
            this.lxQwDataGridViewTextBoxColumn.Name = "lxQwDataGridViewTextBoxColumn";
            this.lxQwDataGridViewTextBoxColumn.ReadOnly = true;
            this.lxQwDataGridViewTextBoxColumn.HeaderText = "L*Qw (W)";
            this.lxQwDataGridViewTextBoxColumn.Width = 50;

            this.deltaTSectionDataGridViewTextBoxColumn1.DataPropertyName = "DeltaTSection";
            this.dataGridViewCellStyle27.Format = "0.0";
            this.deltaTSectionDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle27;
            this.deltaTSectionDataGridViewTextBoxColumn1.Name = "deltaTSectionDataGridViewTextBoxColumn1";
            this.deltaTSectionDataGridViewTextBoxColumn1.ReadOnly = true;
            this.deltaTSectionDataGridViewTextBoxColumn1.HeaderText = "Delta TS (k)";
            this.deltaTSectionDataGridViewTextBoxColumn1.Width = 50;

            // Last column. Adding a column means declaring a field and a style, listing the column
            // in the AddRange array at its display position, and configuring it here.
            this.twwDataGridViewTextBoxColumn1.DataPropertyName = "Tww";
            this.dataGridViewCellStyle28.Format = "0.0";
            this.twwDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle28;
            this.twwDataGridViewTextBoxColumn1.Name = "twwDataGridViewTextBoxColumn1";
            this.twwDataGridViewTextBoxColumn1.ReadOnly = true;
            this.twwDataGridViewTextBoxColumn1.HeaderText = "Tww (°C)";
            this.twwDataGridViewTextBoxColumn1.Width = 50;
        }
    }
}
