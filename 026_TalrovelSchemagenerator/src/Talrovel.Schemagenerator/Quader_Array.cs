/*
 * Holds a fixed X by Y grid of cells, where empty slots are null, and runs whole-grid passes over
 * it column by column. adaptQuaderWidth hands the property data to every cell and gives all cells
 * in a column the largest minimum widths found in that column. assemble builds each cell and adds
 * text labels to object and strand cells. closeConnections closes the connections of every raster
 * container that exists.
 */
using System.Collections;

namespace Talrovel.Schemagenerator
{
    public class Quader_Array
    {
        int m_Xmax,
         	m_Ymax;

        Quader_Base[,] m_qbArray;
        public Quader_Array(int X, int Y)
        {
            m_Xmax = X;
            m_Ymax = Y;
            // Indices must lie in 0..X−1 and 0..Y−1; get and set with other values throw
            // IndexOutOfRangeException.
            m_qbArray = new Quader_Base[X, Y];
        }

        public int Xmax
        {
            get { return m_Xmax; }
        }

        public int Ymax
        {
            get { return m_Ymax; }
        }

        public void adaptQuaderWidth(DlgWizard_Prop_Data_Base data)
        {
            int width, widthL;
            // These are passed by ref and not reset between cells, so each GetQuaderWidthMin call
            // starts from the previous cell's values.
            width = widthL = -1;
            Quader_Base qb;

            int adapted_width;
            int adapted_widthL;

            for (int x = 0; x < this.Xmax; x++)
            {
                // Reset per column. For example, cells in a column reporting widths 5 and 8 leave
                // adapted_width at 8. A column without cells keeps −1 but has no cell to apply it
                // to.
                adapted_width = -1;
                adapted_widthL = -1;

                // get max widths for a column
                for (int y = 0; y < this.Ymax; y++)
                {
                    qb = this.get(x, y);
                    if (qb != null)
                    {
                        // se Properties of quaders
                        qb.SetPropData(data);

                        qb.GetQuaderWidthMin(ref width, ref widthL);
                        if (width > adapted_width) adapted_width = width;
                        if (widthL > adapted_widthL) adapted_widthL = widthL;
                    }
                }

                // set new width for a column
                for (int y = 0; y < this.Ymax; y++)
                {
                    qb = this.get(x, y);
                    // Every cell in the column gets the same pair, so the columns line up across
                    // rows.
                    if (qb != null)
                        qb.SetQuaderWidthAdapted(adapted_width, adapted_widthL);
                }
            }
        }

        public void assemble()
        {
            Quader_Base qb;
            Q_RasterContainer rc;

            for (int x = 0; x < this.Xmax; x++)
            {
                for (int y = 0; y < this.Ymax; y++)
                {
                    qb = this.get(x, y);
                    if (qb != null)
                    {
                        qb.Assemble();
                        // Object cells ('O') always get their text at the bottom with offset 9.
                        // Strand cells ('S') get it at the top with offset −2, and only when the
                        // text is not empty.
                        if (qb.getType() == 'O')
                        {
                            rc = qb.RC;
                            Quader_Object qbo = qb as Quader_Object;
                            rc.setRaster_Text(qbo.m_strDecText, PosX.posCenter, 0, PosY.posBottom, 9);
                        }
                        else if (qb.getType() == 'S')
                        {
                            rc = qb.RC;
                            Quader_Strand qbo = qb as Quader_Strand;
                            if (qbo.m_strDecText != "")
                                rc.setRaster_Text(qbo.m_strDecText, PosX.posCenter, 0, PosY.posTop, -2);
                        }
                    }
                }
            }
        }

        public void closeConnections()
        {
            Quader_Base qb;
            Q_RasterContainer rc;

            for (int x = 0; x < this.Xmax; x++)
            {
                for (int y = 0; y < this.Ymax; y++)
                {
                    qb = this.get(x, y);
                    if (qb != null)
                    {
                        rc = qb.RC;
                        // Cells whose raster container is null are skipped.
                        if (rc != null)
                            rc.closeAllConnections();
                    }
                }
            }
        }

        public void set(Quader_Base qb, int X, int Y)
        {
            m_qbArray[X, Y] = qb;
        }

        public Quader_Base get(int X, int Y)
        {
            return m_qbArray[X, Y];
        }

        public void CreateScanOrder(ArrayList ar)
        {
        }

    }
}
