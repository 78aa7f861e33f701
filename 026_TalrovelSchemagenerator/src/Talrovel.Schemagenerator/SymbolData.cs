/*
 * Holds the description of one schema symbol: its name, left and right spacing, an image, and an
 * ordered list of connections. Each connection records a medium, picked from a single letter code,
 * and a horizontal position, split from a signed offset into a side and a distance. Adding a
 * connection also folds that connection's medium value into a combined flag on the symbol.
 * Connections are read back by index, and an index past the end gives null.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Talrovel.UniversalPipeWork;

namespace Talrovel.Schemagenerator
{
        public class SymbolData
        {
                /// <summary>
                /// One connection point of a symbol. The medium and the position go through the two
                /// setters below, while height, direction and the connection flag are public fields
                /// assigned directly.
                /// </summary>
                public class SymbolConnection
                {
                        public SymbolConnection()
                        {
                        }

                        /// <summary>
                        /// Maps an upper-case letter to a medium. Matching is case-sensitive, so
                        /// 'k' matches nothing, and any character not listed leaves m_medium at its
                        /// previous value rather than resetting it.
                        /// </summary>
                        public void setMedium(char szMedium)
                        {
                                switch (szMedium)
                                {
                                        case 'K':
                                                m_medium = Medium.TWK;
                                                break;
                                        case 'W':
                                                m_medium = Medium.TWW;
                                                break;
                                        case 'Z':
                                                m_medium = Medium.TWZ;
                                                break;
                                        case 'V':
                                                m_medium = Medium.HZV;
                                                break;
                                        case 'S':
                                                m_medium = Medium.AWS;
                                                break;
                                        case 'B':
                                                m_medium = Medium.AWR;
                                                break;
                                        case 'L':
                                                m_medium = Medium.AWL;
                                                break;
                                        case 'M':
                                                m_medium = Medium.AWM;
                                                break;
                                        case 'D':
                                                m_medium = Medium.AWD;
                                                break;
                                        case 'G':
                                                m_medium = Medium.NGG;
                                                break;
                                        case 'X':
                                                m_medium = Medium.NONE;
                                                break;
                                }
                        }

                        /// <summary>
                        /// Splits a signed offset into a side and a distance. For example, 0 gives
                        /// posCenter with index 0, 2 gives posRight with index 2, and -3 gives
                        /// posLeft with index 3.
                        /// </summary>
                        public void setPosition(int position)
                        {
                                if (position == 0)
                                {
                                        this.m_PosX = PosX.posCenter;
                                        this.m_PosXIndex = 0;
                                }
                                else if (position > 0)
                                {
                                        this.m_PosX = PosX.posRight;
                                        this.m_PosXIndex = position;
                                }
                                else
                                {
                                        this.m_PosX = PosX.posLeft;
                                        // For int.MinValue, Math.Abs throws an OverflowException,
                                        // because its absolute value does not fit in an int.
                                        this.m_PosXIndex = Math.Abs(position);
                                }
                        }

                        public Medium m_medium;
                        public int m_Height;
                        public char m_Dir;
                        public int m_ConFlag;
                        public PosX m_PosX;
                        public int m_PosXIndex;
                }

                public SymbolData()
                {
                        m_SymbolConnectionList = new ArrayList();
                        m_nMediumFlag = 0;
                }

                public string SymbolName
                {
                        set
                        {
                                m_strObjName = value;
                        }
                        get
                        {
                                return m_strObjName;
                        }
                }

                /// <summary>
                /// Appends the connection at the end of the list, so indexes follow the order of
                /// insertion.
                /// </summary>
                public void AddSymbolConnection(ref SymbolData.SymbolConnection sc)
                {
                        m_SymbolConnectionList.Add(sc);
                        // Bitwise OR means this class only ever adds bits and never clears them,
                        // so the flag is the union of the medium values of every connection added.
                        m_nMediumFlag |= (int)sc.m_medium;
                }

                /// <summary>
                /// Returns null when nIndex is at or past the count, so callers can loop until
                /// null.
                /// </summary>
                public SymbolData.SymbolConnection GetSymbolConnection(int nIndex)
                {
                        if (nIndex < m_SymbolConnectionList.Count)
                                return (SymbolData.SymbolConnection)m_SymbolConnectionList[nIndex];
                        return null;
                }

                private ArrayList m_SymbolConnectionList;
                /// <summary>
                /// This is the same storage that SymbolName reads and writes, so setting either one
                /// changes both.
                /// </summary>
                public string m_strObjName;
                public int m_nSpaceRight;
                public int m_nSpaceLeft;
                /// <summary>
                /// Starts at 0 in the constructor and is then built up by AddSymbolConnection.
                /// </summary>
                public int m_nMediumFlag;
                public ImageType m_TransferedImage;
        }
}
