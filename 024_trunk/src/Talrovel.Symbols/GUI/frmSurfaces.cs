/*
 * Shows the heating surfaces read from an HS file in a single-selection list. When one is
 * activated, it builds that surface's symbol and hands it to the owning viewer. SetHSFile refills
 * both the surface list and the list view, and each row keeps its HSISurface in Tag for the
 * activation handler. Closing only hides the window, so it can be shown again with its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Talrovel.HSI;

namespace Talrovel.Symbols.GUI
{
    /// <summary>
    /// Liste der Heizflächen aus der HS Datei des Host Programms (DenSymView.HSFile).
    /// Die gewählte Heizfläche wird mit dem HSBuilder zum aktuellen Symbol des Viewers.
    /// </summary>
    /// <remarks>
    /// Das Format der HS Datei ist nicht Teil des Quellcodes: gelesen wird eine mit dem
    /// XmlSerializer geschriebene Liste von HSISurface Datensätzen.
    /// </remarks>
    internal class frmSurfaces : Form
    {
        private System.Windows.Forms.ListView lvSurfaces;
        private System.Windows.Forms.ColumnHeader chDescription;
        private System.Windows.Forms.ColumnHeader chType;
        private SymViewer viewer;
        private readonly List<HSISurface> surfaces = new List<HSISurface>();

        /// <summary>
        /// Initializes a new instance of the <see cref="frmSurfaces"/> class.
        /// </summary>
        public frmSurfaces(SymViewer viewer)
        {
            InitializeComponent();
            this.viewer = viewer;
        }

        private void InitializeComponent()
        {
            this.lvSurfaces = new System.Windows.Forms.ListView();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvSurfaces
            // 
            this.lvSurfaces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDescription,
            this.chType});
            this.lvSurfaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSurfaces.FullRowSelect = true;
            this.lvSurfaces.HideSelection = false;
            this.lvSurfaces.MultiSelect = false;
            this.lvSurfaces.Name = "lvSurfaces";
            this.lvSurfaces.View = System.Windows.Forms.View.Details;
            this.lvSurfaces.ItemActivate += new System.EventHandler(this.lvSurfaces_ItemActivate);
            // 
            // chDescription
            // 
            this.chDescription.Text = "Heizfläche";
            this.chDescription.Width = 180;
            // 
            // chType
            // 
            this.chType.Text = "Bauart";
            this.chType.Width = 120;
            // 
            // frmSurfaces
            // 
            this.ClientSize = new System.Drawing.Size(320, 300);
            this.Controls.Add(this.lvSurfaces);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmSurfaces";
            this.ShowInTaskbar = false;
            this.Text = "Heizflächen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSurfaces_Closing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lädt die Heizflächen einer HS Datei in die Liste.
        /// </summary>
        /// <param name="filename">Name der Datei.</param>
        public void SetHSFile(string filename)
        {
            // Cleared first so that reloading replaces the previous file's surfaces; a missing
            // file therefore leaves the list empty.
            surfaces.Clear();
            if (File.Exists(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<HSISurface>));
                using (Stream stream = File.OpenRead(filename))
                {
                    surfaces.AddRange((List<HSISurface>)serializer.Deserialize(stream));
                }
            }

            // BeginUpdate and EndUpdate avoid a repaint for every added row.
            this.lvSurfaces.BeginUpdate();
            this.lvSurfaces.Items.Clear();
            foreach (HSISurface surface in surfaces)
            {
                ListViewItem item = new ListViewItem(new string[] { surface.Description, surface.GraphicType });
                item.Tag = surface;
                this.lvSurfaces.Items.Add(item);
            }
            this.lvSurfaces.EndUpdate();
        }

        private void lvSurfaces_ItemActivate(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected; the check skips activation when
            // nothing is selected.
            if (this.lvSurfaces.SelectedItems.Count > 0)
            {
                HSISurface surface = (HSISurface)this.lvSurfaces.SelectedItems[0].Tag;
                HSBuilder builder = new HSBuilder(surface, viewer.symview.library);
                // currentSymbol is replaced before ItemClick runs, so the call follows the surface
                // just built.
                viewer.currentSymbol = builder.GetSymbol();
                viewer.ItemClick();
            }
        }

        private void frmSurfaces_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close and hiding instead keeps this form and its loaded surfaces
            // alive for the next time it is shown.
            e.Cancel = true;
            this.Visible = false;
        }
    }
}
