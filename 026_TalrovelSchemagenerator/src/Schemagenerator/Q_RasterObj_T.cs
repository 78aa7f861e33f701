/*
 * Defines two grid objects for the schema raster: a T-piece that can reduce itself to a straight
 * pipe or a bend, and a text placeholder that takes no part in connections or export. For the
 * T-piece, the stored image subtype and angle drive the preview bitmap, the symbol name and the
 * export line. cutUnusedConnections reads which of the four neighbours are root-connected and may
 * rewrite both of these fields. Anything that reads the symbol, preview or export should therefore
 * run after that step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
    public class Q_RasterObj_T : Q_RasterObj_Base
    {
        /// <summary>
        /// Image variant of the piece; it is changed in place when cutUnusedConnections turns the T
        /// into a pipe or bend.
        /// </summary>
        private ImageSubType m_imgSubType;

        public Q_RasterObj_T(ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
                                bool bfixedHorz, bool bfixedVert, string strHelp)
            : base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)

        {
            m_imgSubType = subType;
        }

        public override Bitmap GetPreviewImage()
        {
            // The preview table is indexed by the subtype's integer value, so the enum order must
            // match the table order.
            return MyGlobals.g_PreviewImage[(int)m_imgSubType].getBitmap(m_angle);
        }

        public override string getCPWSymbolName()
        {
            string name = ((ImageSubType)m_imgSubType).ToString();
            // Drops everything up to and including the first underscore, so a value named "A_B_C"
            // gives "B_C". With no underscore, IndexOf returns -1 and Remove(0, 0) keeps the whole
            // name.
            name = name.Remove(0, name.IndexOf('_') + 1);
            return name;
        }

        public override string getTalrovelExportSymbolText(int X, int Y)
        {
            string name = getCPWSymbolName();
            if (MyGlobals.g_newExportVersion == false)
            {
                // Old format is five semicolon-separated fields: name;X;Y;angle;medium.
                return name + ";" + X.ToString() + ";" + Y.ToString() + ";" + m_angle.ToString() + ";" + Medium.ToString();
            }
            else
            {
                return generateNewExportString(name, X, Y);
            }

        }

        public override void cutUnusedConnections()
        {
            Q_RasterObj_Base roLeft;
            Q_RasterObj_Base roRight;
            Q_RasterObj_Base roTop;
            Q_RasterObj_Base roBottom;

            getHorzConnectedRos(out roLeft, out roRight);
            getVertConnectedRos(out roTop, out roBottom);

            // Bitmask of root-connected neighbours: right=1, left=2, top=4, bottom=8.
            int horzVertConnections = 0;

            // Treffer nummerieren
            if (roRight != null && roRight.RootConnected) horzVertConnections |= 0x1;
            if (roLeft != null && roLeft.RootConnected) horzVertConnections |= 0x2;
            if (roTop != null && roTop.RootConnected) horzVertConnections |= 0x4;
            if (roBottom != null && roBottom.RootConnected) horzVertConnections |= 0x8;

            // Ersetzungsregeln
            switch (m_angle)
            {
                case Angle.LINKS:
                    switch (horzVertConnections)
                    {
                        case 0x3: changeImageSubTypeToPipe(Angle.RECHTS); break;
                        // 0x5 is right plus top.
                        case 0x5: changeImageSubTypeToAngle(Angle.UNTEN); break;
                        case 0x6: changeImageSubTypeToAngle(Angle.RECHTS); break;
                    }
                    break;
                case Angle.RECHTS:
                    switch (horzVertConnections)
                    {
                        case 0x3: changeImageSubTypeToPipe(Angle.RECHTS); break;
                        case 0x5: changeImageSubTypeToAngle(Angle.UNTEN); break;
                        case 0x9: changeImageSubTypeToAngle(Angle.LINKS); break;
                        case 0xA: changeImageSubTypeToAngle(Angle.OBEN); break;
                    }
                    break;
                case Angle.OBEN:
                    switch (horzVertConnections)
                    {
                        case 0x5: changeImageSubTypeToAngle(Angle.UNTEN); break;
                        case 0x9: changeImageSubTypeToAngle(Angle.LINKS); break;
                        // 0xC is top plus bottom, so the vertical pipe uses angle OBEN.
                        case 0xC: changeImageSubTypeToPipe(Angle.OBEN); break;
                    }
                    break;
                case Angle.UNTEN:
                    switch (horzVertConnections)
                    {
                        case 0x6: changeImageSubTypeToAngle(Angle.RECHTS); break;
                        case 0xA: changeImageSubTypeToAngle(Angle.OBEN); break;
                        case 0xC: changeImageSubTypeToPipe(Angle.OBEN); break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Verbindungsrohr reinschreiben
        /// </summary>
        private void changeImageSubTypeToPipe(Angle newAngle)
        {
            // Subtype and angle are replaced together, because the preview, symbol name and export
            // all read both.
            m_imgSubType = getNewImageSubTypePipe(m_imgSubType);
            m_angle = newAngle;
        }

        /// <summary>
        /// Rohrbogen reinschreiben
        /// </summary>
        private void changeImageSubTypeToAngle(Angle newAngle)
        {
            m_imgSubType = getImageSubTypeAngle(m_imgSubType);
            m_angle = newAngle;
        }

        /// <summary>
        /// T-Stueck reinschreiben
        /// </summary>
        private void changeImageSubTypeToT(Angle newAngle)
        {
            // Same pattern as the pipe and bend helpers, but it maps to the T variant of the
            // subtype.
            m_imgSubType = getImageSubTypeT(m_imgSubType);
            m_angle = newAngle;
        }

        public override bool IsKnot()
        {
            // A T-piece counts as a knot, unlike the text object below.
            return true;
        }
    }

    /// <summary>
    /// Locations for txs like "Level 2"
    /// </summary>
    public class Q_RasterObj_Text : Q_RasterObj_Base
    {
        public string m_strText;

        public Q_RasterObj_Text(string strText, ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
                                bool bfixedHorz, bool bfixedVert, string strHelp)
            : base(medium, mediumIndex, angle, bfixedHorz, bfixedVert, strHelp)
        {
            m_strText = strText;
            // Marks the text object as root-connected from the start, so it does not depend on
            // connection tracing.
            m_rootConnected = true;
            m_highLight = false;
        }
        #region overrides
        public override Bitmap GetPreviewImage()
        {
            // Uses a fixed preview slot and angle whatever the subtype and angle passed to the
            // constructor.
            return MyGlobals.g_PreviewImage[238].getBitmap(Angle.LINKS);
        }
        public override string GetRealName()
        {
            return "";
        }
        public override string getTalrovelExportSymbolText(int X, int Y)
        {
            // Returns null, not an empty string, so this object yields no export text.
            return null;
        }
        public override string getCPWSymbolName()
        {
            return "";
        }
        public override bool getPriority()
        {
            return false;
        }
        public override bool isInterface()
        {
            return false;
        }
        public override bool IsEndObject()
        {
            return false;
        }
        public override bool IsBeginObject()
        {
            return false;
        }
        public override bool IsKnot()
        {
            return false;
        }
        /// <summary>
        /// Intentionally empty: text objects have no pipe arms to cut.
        /// </summary>
        public override void cutUnusedConnections()
        {
        }
        #endregion
    }
}
