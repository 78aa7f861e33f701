/*
 * Builds a temporary plain-XML symbol library on construction and deletes it on Dispose. It writes
 * groups.xml and one symbol file into each of two group folders; tests read Path and compare
 * against BallValveSchema, the expected symbol string of 001-1's schema graphic.
 */
using System;
using System.IO;

namespace Product.Tests.Symbols
{
    /// <summary>A plain-XML symbol library of two groups in a temporary folder (groups.xml, GROUP_nnn/*.xml).</summary>
    sealed class SymbolLibraryFolder : IDisposable
    {
        /// <summary>
        /// The two groups' order values are the reverse of their ids, and group 2 has only a DE
        /// name, so EN lookups of it find no text.
        /// </summary>
        const string Groups =
            "<groups>" +
            "<group id=\"1\" order=\"2\"><text><item type=\"name\" culture=\"DE\" value=\"Trinkwasser\"/><item type=\"name\" culture=\"EN\" value=\"Potable water\"/></text></group>" +
            "<group id=\"2\" order=\"1\"><text><item type=\"name\" culture=\"DE\" value=\"Heizung\"/></text></group>" +
            "</groups>";

        // Ball valve of the potable-water group: two connections at the cell edges, a body and a label.
        const string BallValve =
            "<symbol id=\"001-1\" order=\"1\">" +
            "<text><item type=\"name\" culture=\"DE\" value=\"Kugelhahn\"/><item type=\"name\" culture=\"EN\" value=\"Ball valve\"/></text>" +
            "<class>Armatur</class><entity>Stk</entity>" +
            "<layerlist><layer>TWK</layer><layer>TWW</layer></layerlist>" +
            "<flags><UserRotate/></flags>" +
            "<graphics><graphic id=\"schema\">" +
            "<connection x=\"-0.1\" y=\"0\" z=\"0\" layer=\"TWK,TWW\" type=\"in\" visible=\"true\" geodetic_height=\"0.25\"/>" +
            "<connection x=\"0.1\" y=\"0\" z=\"0\" layer=\"TWK,TWW\" type=\"out\" visible=\"false\" geodetic_height=\"0\"/>" +
            "<line x1=\"-0.1\" y1=\"0\" z1=\"0\" x2=\"0.1\" y2=\"0\" z2=\"0\"/>" +
            "<circle x=\"-0.05\" y=\"-0.05\" z=\"0\" width=\"0.1\" height=\"0.1\" rx=\"0\" ry=\"0\" rz=\"0\"/>" +
            "<rectangle x=\"-0.05\" y=\"0.05\" z=\"0\" width=\"0.1\" height=\"0.02\" rx=\"0\" ry=\"0\" rz=\"45\" radius_x=\"0.01\" radius_y=\"0\"/>" +
            "<textbox x=\"0\" y=\"0.1\" z=\"0\" width=\"0.2\" height=\"0.05\" rx=\"0\" ry=\"0\" rz=\"0\" id=\"DN\" text=\"Nennweite\" align=\"center\"/>" +
            "</graphic></graphics>" +
            "<database><include db=\"Kemper\"/><exclude db=\"Viega\"/></database>" +
            "</symbol>";

        // Shut-off valve of the heating group, drawn into the pipe's own layer.
        const string ShutOffValve =
            "<symbol id=\"002-1\" order=\"1\">" +
            "<text><item type=\"name\" culture=\"DE\" value=\"Absperrung\"/></text>" +
            "<class>Absperrung</class>" +
            "<layerlist><layer>VL</layer><layer>RL</layer></layerlist>" +
            "<flags><insert_to_current_layer/></flags>" +
            "<graphics><graphic id=\"schema\">" +
            "<connection x=\"-0.1\" y=\"0\" z=\"0\" layer=\"VL,RL\" type=\"neutral\" visible=\"true\" geodetic_height=\"0\"/>" +
            "<connection x=\"0.1\" y=\"0\" z=\"0\" layer=\"VL,RL\" type=\"neutral\" visible=\"true\" geodetic_height=\"0\"/>" +
            "</graphic><graphic id=\"plan\"/></graphics>" +
            "</symbol>";

        /// <summary>The schema graphic of 001-1 in the CAD side's symbol string format.</summary>
        public const string BallValveSchema =
            "CONNECTION;-0.100;0.000;0.000;TWK,TWW;IN;TRUE;0.250;@" +
            "CONNECTION;0.100;0.000;0.000;TWK,TWW;OUT;FALSE;0.000;@" +
            "LINE;-0.100;0.000;0.000;0.100;0.000;0.000;@" +
            "CIRCLE;-0.050;-0.050;0.000;0.100;0.100;0.000;0.000;0.000;@" +
            "RECTANGLE;-0.050;0.050;0.000;0.100;0.020;0.000;0.000;45.000;0.010;0.000;@" +
            "TEXTBOX;0.000;0.100;0.000;0.200;0.050;0.000;0.000;0.000;DN;Nennweite;CENTER;@";

        /// <summary>
        /// The group folders must exist before the symbol files are written into them.
        /// </summary>
        public SymbolLibraryFolder()
        {
            // GetRandomFileName only makes a name; the folder itself is created when the first
            // subfolder is, since CreateDirectory also creates missing parents.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "GROUP_001"));
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "GROUP_002"));
            File.WriteAllText(System.IO.Path.Combine(Path, "groups.xml"), Groups);
            File.WriteAllText(System.IO.Path.Combine(Path, "GROUP_001", "kugelhahn.xml"), BallValve);
            File.WriteAllText(System.IO.Path.Combine(Path, "GROUP_002", "absperrung.xml"), ShutOffValve);
        }

        /// <summary>
        /// Shadows System.IO.Path inside this class, which is why the constructor spells the static
        /// class out in full.
        /// </summary>
        public string Path { get; private set; }

        public void Dispose()
        {
            // Recursive, so the group folders and any files a test added are removed too.
            Directory.Delete(Path, true);
        }
    }
}
