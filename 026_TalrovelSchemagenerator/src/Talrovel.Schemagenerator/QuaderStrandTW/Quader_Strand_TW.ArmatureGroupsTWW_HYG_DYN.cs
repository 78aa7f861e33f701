/*
 * Lays out a TWW riser section on the raster held in m_rc. Each setRaster_* call places a
 * Q_RasterObj_Base at a PosX/PosY slot with offsets, and each connect call joins two placed
 * objects with a TWW_Rohr segment, so an object must be placed before it can be connected.
 * BuildRightArmatureGroupTWW_HYG_DYN1 first places the separation interface and the circulation
 * end. It then maps m_hygFlagTWW to a layout case, builds the forced branches and side connections
 * for the right side, the left side or both (LRM), and returns the row of the circulation end.
 * BuildArmatureGroupTWW_HYG_LRR chains three configured armatures from a knot supplied by the
 * caller to the right edge and adds two horizontal runs. Both methods read their settings from
 * m_propDataTW and write a branch label into HelpString.
 */
using System.Windows.Forms;
using Talrovel.UniversalPipeWork;
using Talrovel.ClassicPipeWork;



namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {

        /// <summary>
        /// Builds the TWW group for m_hygFlagTWW from row posHeightTWW of posT and returns the row
        /// where the circulation end was placed. It returns 0 when m_lastMediumFlag lacks TWW,
        /// because posHeightCirc is then never assigned.
        /// </summary>
        private int BuildRightArmatureGroupTWW_HYG_DYN1(PosY posT, int posHeightTWW, int posHeightTWZAbdg)
        {
            // HelpString is overwritten again inside the R, L and LRM cases, so after the call it
            // names the last branch that was entered.
            HelpString = "BuildRightArmatureGroupTWW_HYG_DYN1";
            Q_RasterObj_Base roKnot1;
            Q_RasterObj_Base roKnot1X;
            Q_RasterObj_Base roDoneB;
            Q_RasterObj_Base ro;
            Q_RasterObj_Base roDown;
            Q_RasterObj_Base roBranch;
            Q_RasterObj_Base roRightMax;
            Q_RasterObj_Base ro3;
            Q_RasterObj_Base roR1; 
            Q_RasterObj_Base roLast;
            Q_RasterObj_Base roDynLastX;
            Q_RasterObj_Base roRoot2;
            Q_RasterObj_Base roAng2;
            Q_RasterObj_Base ro11;
            Q_RasterObj_Base roDown6;
            Q_RasterObj_Base roVAV;
            Q_RasterObj_Base z1;
            Q_RasterObj_Base z2;
            Q_RasterObj_Base z3;
            Q_RasterObj_Base z3_1;
            Q_RasterObj_Base z3_3;
            Q_RasterObj_Base z21;
            Q_RasterObj_Base z31; 
            Q_RasterObj_Base z33;
            Q_RasterObj_Base z41;            
            Q_RasterObj_Base z51;
            int posHeightCirc = 0;
            // TeilerDiff is the number of rows kept above posHeightTWW for the riser before the
            // circulation end: four for the LRM layout and two for the others.
            int TeilerDiff = 0;
            int nrBlocks = 0;
            int nDir = 0;
            Hyg hygCase;
            bool bFullModule;


            //Trinkwasserteil

            //Strangtrennung
            roLast = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true, false);
            
            // A real circulation end is placed only when TWW is among the media in
            // m_lastMediumFlag; otherwise roR1 becomes a plain interface at PosY.posNext, so the
            // riser still has an endpoint to connect to.
            if (hasMedium(m_lastMediumFlag, Medium.TWW))
            {
                // Worked rows with posHeightTWW = 10 and bottom allocation: a non-LRM case uses
                // rows 10 and 11 for z1 and z2, so the circulation end goes to 12; LRM uses rows
                // 10 to 13, so it goes to 14. For any other allocation the end goes one row below,
                // to 9.
                if (m_propDataTW.m_Allocation == Allocation.allocBottom)
                {
                    if (m_hygFlagTWW == Hyg.LRM)
                    {
                        TeilerDiff = 4;  
                    }
                    else
                    {
                        TeilerDiff = 2;
                    }
                    posHeightCirc = posHeightTWW + TeilerDiff;
                    nrBlocks = 1;
                }
                else
                {
                    posHeightCirc = posHeightTWW - 1;
                    nrBlocks = -1;

                }

                // With UseCircTWW a single ZirkEndeTeiler piece forms the end, and it is what the
                // riser connects to.
                if (m_propDataTW.m_bCircType == CircType.UseCircTWW)
                {
                    //Standardstrang Sw18 (UseCircTWW) : ZirkEnde ist Verzweigung
                    roR1 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_ZirkEndeTeiler, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, posT, posHeightCirc, true);
                }
                else
                {
                    // The end piece sits one row past the inline armature in the nrBlocks
                    // direction: with bottom allocation and posHeightCirc = 12 it goes to 13, and
                    // with another allocation and posHeightCirc = 9 it goes to 8.
                    ro3 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Endstueck, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, posT, posHeightCirc + nrBlocks, true);
                    roR1 = m_rc.setRaster_Armature(ImageSubType.TWW_ZirkInlinerEndeDG, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, posT, posHeightCirc, true);
                    m_rc.connect(roR1, ro3, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
            else
            {
                //leere Trennung vor der Zirkulation
                roR1 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true, false);
            }

            // Collapses m_hygFlagTWW to the layout case. LRL and LRR become plain L or R with
            // bFullModule set, which adds a return run and bottom runs in the non-connection
            // branch. LRL_S and LRR_S become L_S or R_S only when m_bOnlyConnection is set and
            // keep their own value otherwise. Every other flag passes through unchanged with
            // bFullModule false.
            switch (m_hygFlagTWW)
            {
                case Hyg.LRL:
                    bFullModule = true;
                    hygCase = Hyg.L;
                    break;
                case Hyg.LRR:
                    bFullModule = true;
                    hygCase = Hyg.R;
                    break;
                case Hyg.LRL_S:
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        hygCase = Hyg.L_S;
                    }
                    else
                    {
                        hygCase = m_hygFlagTWW;
                    }
                    bFullModule = false;
                    break;
                case Hyg.LRR_S:
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        hygCase = Hyg.R_S;
                    }
                    else
                    {
                        hygCase = m_hygFlagTWW;
                    }
                    bFullModule = false;
                    break;
                default:
                    bFullModule = false;
                    hygCase = m_hygFlagTWW;
                    break;
            }

            // Only R, L and LRM have cases. Any other hygCase, including L_S, R_S, LRL_S and
            // LRR_S, adds nothing beyond roLast and roR1.
            switch (hygCase)
            {
                case Hyg.R:
                    HelpString = "case Hyg.R";
                    if (m_propDataTW.m_Allocation == Allocation.allocBottom)
                    {
                        // nDir ties the second forced branch to the allocation: one row above
                        // posHeightTWW for bottom allocation and one row below otherwise. Only
                        // case R uses it.
                        nDir = 1;
                    }
                    else
                    {
                        nDir = -1;
                    }
                    //Trinkwasserverlauf (Verbindungsstrang)
                    z1 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, posT, posHeightTWW, true);
                    // z1 and z2 are chained from roLast to roR1 and form the riser; z2 also feeds
                    // the end armature z41 to the right, on its own row.
                    z2 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, posT, posHeightTWW + nDir, true);
                    m_rc.connect(roLast, z1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(z1, z2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(z2, roR1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    z41 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 1, true, posT, posHeightTWW + nDir, true);
                    m_rc.connect(z2, z41, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // With m_bOnlyConnection the right side ends in a branch at offset 3 and a
                    // connection piece at offset 4 on row posHeightTWW, and the z41 row is closed
                    // by a bend at offset 3; nothing is run out to posRightMax or posLeftMax.
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        //Verbindung auf der rechten Seite
                        z3 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 1, true, posT, posHeightTWW, true);
                        m_rc.connect(z1, z3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roDown = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, posT, posHeightTWW, true);
                        m_rc.connect(z3, roDown, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        z51 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4, true, posT, posHeightTWW, false);
                        m_rc.connect(roDown, z51, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roKnot1 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeightTWW + nDir, false);
                        m_rc.connect(z41, roKnot1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else
                    {
                        // roKnot1X to roDoneB is a separate run on the nDir row, from offset 2 out
                        // to posRightMax. It is placed and connected with 1 after Medium.TWW,
                        // while the riser pieces use 0.
                        roKnot1X = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 2, true, posT, posHeightTWW + nDir, true);
                        roDoneB = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeightTWW + nDir, false, false);
                        m_rc.connect(roKnot1X, roDoneB, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                        // Without the full module, row posHeightTWW bends at offset 3 into a T on
                        // PosY.posBottom row 1. Pipes run from that T to both posRightMax and
                        // posLeftMax.
                        if (!bFullModule)
                        {
                            z3 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 1, true, posT, posHeightTWW, true);
                            m_rc.connect(z1, z3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeightTWW, true, "roAng1");
                            m_rc.connect(z3, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roBranch = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, 1, false);
                            m_rc.connect(ro, roBranch, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roRightMax = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(roBranch, roRightMax, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roDynLastX = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(roBranch, roDynLastX, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        }
                        else
                        {
                            // In the full module the armature on posHeightTWW is an end piece. A
                            // run from roRoot2 goes to offset 4, bends to row posHeightTWW - 1 and
                            // ends at posLeftMax. Two roots on PosY.posBottom row 1 then run to
                            // posRightMax from the center and to posLeftMax from posLeft offset 1.
                            z3 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 1, true, posT, posHeightTWW, true);
                            m_rc.connect(z1, z3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roRoot2 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 2, true, posT, posHeightTWW, true);
                            m_rc.connect(z3, roRoot2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 1, Angle.OBEN, PosX.posRight, 4, true, posT, posHeightTWW, true, "roAng1");
                            m_rc.connect(roRoot2, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roAng2 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 4, true, posT, posHeightTWW - 1, true, "roAng2");
                            m_rc.connect(ro, roAng2, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                            roDynLastX = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeightTWW - 1, false, false);
                            m_rc.connect(roAng2, roDynLastX, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                            // roDynLastX is reassigned here after its earlier object was
                            // connected, so only the local reference changes.
                            ro11 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posBottom, 1, true);
                            roRightMax = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(ro11, roRightMax, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roDown6 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posBottom, 1, true);
                            roDynLastX = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(roDown6, roDynLastX, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        }
                    }
                    break;

                case Hyg.L:
                    // Mirrors case R on the left with Angle.UNTEN on the riser Ts. Unlike case R,
                    // z2 and z41 always sit one row above posHeightTWW, whatever the allocation.
                    HelpString = "case Hyg.L";
                    //Trinkwasserverlauf (Verbindungsstrang)
                    z1 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, posT, posHeightTWW, true);
                    z2 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, posT, posHeightTWW + 1, true);
                    m_rc.connect(roLast, z1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(z1, z2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(z2, roR1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    z41 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, posT, posHeightTWW + 1, true);
                    m_rc.connect(z2, z41, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The left connection ends with a branch at offset 3 and a connection piece at
                    // offset 4 on posHeightTWW. A bend at offset 3 then leads from the branch to
                    // row posHeightTWW + 1 and a pipe end at offset 2.
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        //Verbindung auf der linken Seite
                        z3 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, posT, posHeightTWW, true);
                        m_rc.connect(z1, z3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roDown = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeightTWW, true);
                        m_rc.connect(z3, roDown, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        z51 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 4, true, posT, posHeightTWW, false);
                        m_rc.connect(roDown, z51, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeightTWW + 1, false, "roAng1");
                        m_rc.connect(roDown, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roKnot1 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 2, true, posT, posHeightTWW + 1, false);
                        m_rc.connect(ro, roKnot1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else
                    {
                        // As in case R, this run uses 1 after Medium.TWW and goes from offset 2 on
                        // the upper row out to the edge, here posLeftMax.
                        roKnot1X = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeightTWW + 1, true);
                        roDoneB = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeightTWW + 1, false, false);
                        m_rc.connect(roKnot1X, roDoneB, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                        if (!bFullModule)
                        {
                            z3 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, posT, posHeightTWW, true);
                            m_rc.connect(z1, z3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeightTWW, true, "roAng1");
                            m_rc.connect(z3, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roBranch = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, PosY.posBottom, 1, false);
                            m_rc.connect(ro, roBranch, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roRightMax = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(roBranch, roRightMax, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roDynLastX = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(roBranch, roDynLastX, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        }
                        else
                        {
                            // In the full module the run from roRoot2 bends at offset 4 to row
                            // posHeightTWW - 1 and ends at posRightMax. The two PosY.posBottom
                            // runs are placed as in case R.
                            HelpString = "-> else Hyg.LRL";
                            z3 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, posT, posHeightTWW, true);
                            m_rc.connect(z1, z3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roRoot2 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeightTWW, true);

                            ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 4, true, posT, posHeightTWW, true, "roAng1");
                            m_rc.connect(roRoot2, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roAng2 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 1, Angle.UNTEN, PosX.posLeft, 4, true, posT, posHeightTWW - 1, true, "roAng2");
                            m_rc.connect(ro, roAng2, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                            roDynLastX = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeightTWW - 1, false, false);
                            m_rc.connect(roAng2, roDynLastX, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                            ro11 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posBottom, 1, true);
                            roRightMax = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(ro11, roRightMax, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roDown6 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posBottom, 1, true);
                            roDynLastX = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                            m_rc.connect(roDown6, roDynLastX, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        }
                    }
                    break;

                //beide Verlaeufe Typ LRM: beidseitig
                case Hyg.LRM:
                    // LRM builds both sides. It places an L-style group at posLeft on rows
                    // posHeightTWW and posHeightTWW + 1, then an R-style group at posRight two
                    // rows higher. The riser runs from roLast through both groups to roR1.
                    HelpString = "Hyg.LRM";
                    //Trinkwasserverlauf (Verbindungsstrang)
                    z1 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, posT, posHeightTWW, true);
                    z2 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, posT, posHeightTWW + 1, true);
                    m_rc.connect(roLast, z1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(z1, z2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // On the left, z3_1 on the lower row is a through armature and z3_3 on the
                    // upper row is an end armature, both at offset 1.
                    z3_1 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, posT, posHeightTWW, true);
                    m_rc.connect(z1, z3_1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    z3_3 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, posT, posHeightTWW + 1, true);
                    m_rc.connect(z2, z3_3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    //Verbindung auf der linken Seite
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        // In the connection variant both left armatures meet at z51. The branch
                        // z31 also bends into a pipe end at offset 1 on the upper row.
                        z31 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeightTWW, true);
                        m_rc.connect(z3_1, z31, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        z51 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 4, true, posT, posHeightTWW, false);
                        m_rc.connect(z31, z51, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW,0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeightTWW + 1, false, "roAng1_L");
                        m_rc.connect(z3_3, z51, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        m_rc.connect(z31, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roKnot1 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 1, true, posT, posHeightTWW + 1, false);
                        m_rc.connect(ro, roKnot1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else
                    {
                        // Otherwise the lower row bends at offset 3 into a T on PosY.posBottom row
                        // 1 that runs to posLeftMax. The upper row's root at offset 2 runs to
                        // posLeftMax with 1 after Medium.TWW.
                        roKnot1X = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeightTWW + 1, true);

                        ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeightTWW, true, "roAng1_L");
                        m_rc.connect(z3_1, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        z21 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, PosY.posBottom, 1, false);
                        m_rc.connect(ro, z21, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        ro3 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeightTWW + 1, false, false);
                        m_rc.connect(roKnot1X, ro3, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                        roDynLastX = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                        m_rc.connect(z21, roDynLastX, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }

                    // Shifts the right group two rows up: with posHeightTWW = 10 the left group
                    // used rows 10 and 11, and the right group takes rows 12 and 13. The returned
                    // posHeightCirc was computed from the original value, 10 + 4 = 14 with bottom
                    // allocation, so the circulation end sits just above the right group.
                    posHeightTWW = posHeightTWW + 2;
                    //Trinkwasserverlauf (Verbindungsstrang)
                    z3 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, posT, posHeightTWW, true);
                    // Joining z2 to z3 continues the riser, so the full chain is roLast, z1, z2,
                    // z3, z33, roR1.
                    m_rc.connect(z2, z3, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    z33 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, posT, posHeightTWW + 1, true);
                    m_rc.connect(z3, z33, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(z33, roR1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // roVAV on the lower right row is a through armature and z41 on the upper
                    // right row is an end armature, mirroring z3_1 and z3_3 on the left.
                    roVAV = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 1, true, posT, posHeightTWW, true);
                    m_rc.connect(z3, roVAV, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    z41 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 1, true, posT, posHeightTWW + 1, true);
                    m_rc.connect(z33, z41, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    //Verbindung auf der rechten Seite
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        // The right connection puts the branch at offset 2 and the connection
                        // piece at offset 3, one step nearer the center than in case R. The upper
                        // armature z41 is joined straight to z51.
                        roDown = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 2, true, posT, posHeightTWW, true);
                        m_rc.connect(roVAV, roDown, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        z51 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, posT, posHeightTWW, false);
                        m_rc.connect(roDown, z51, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roKnot1 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 2, true, posT, posHeightTWW + 1, false);
                        m_rc.connect(z41, z51, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else
                    {
                        // Otherwise the lower right row bends at offset 3 into a T on
                        // PosY.posBottom row 1 that runs to posRightMax. The upper row's root at
                        // offset 2 runs to posRightMax with 1 after Medium.TWW.
                        roKnot1X = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 2, true, posT, posHeightTWW + 1, true);

                        ro = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeightTWW, true, "roAng1");
                        m_rc.connect(roVAV, ro, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roBranch = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, 1, false);
                        m_rc.connect(ro, roBranch, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roRightMax = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                        m_rc.connect(roBranch, roRightMax, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roDoneB = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeightTWW + 1, false, false);
                        m_rc.connect(roKnot1X, roDoneB, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                    }
                    break;
            }

            // For LRM this is the row computed before posHeightTWW was raised by 2.
            return posHeightCirc;
        }

        /// <summary>
        /// Builds the LRR armature group from the caller's roKnot1 at row posHeight1 of posT. On
        /// PosY.posBottom with m_bOnlyConnection it passes the work to
        /// BuildRightArmatureGroupTWW_HYG with false and returns. Otherwise it chains m_TWW1,
        /// m_TWW2 and m_TWW3 at posRight offsets 2, 3 and 4 from roKnot1, runs to posRightMax, and
        /// adds two horizontal runs.
        /// </summary>
        private void BuildArmatureGroupTWW_HYG_LRR(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1)
        {
            HelpString = "BuildArmatureGroupTWW_HYG_LRR";
            Q_RasterObj_Base ro1;
            Q_RasterObj_Base roDown4;
            Q_RasterObj_Base roDown5;
            Q_RasterObj_Base ro11;
            Q_RasterObj_Base roDown6;
            Q_RasterObj_Base roDown7;

            // The two branches differ only in where the two extra runs go: PosY.posBottom row 1
            // here, and row posHeight1 - 1 of posT in the else branch. m_bOnlyConnection is
            // checked only on posBottom.
            if (posT == PosY.posBottom)
            {
                if (m_propDataTW.m_bOnlyConnection)
                {
                    BuildRightArmatureGroupTWW_HYG (roKnot1, posT, posHeight1, false);
                    return;
                }
                else
                {
                    // Each armature is connected to the one placed just before it, so roKnot1,
                    // m_TWW1, m_TWW2 and m_TWW3 form one chain.
                    ro1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 2, true, posT, posHeight1, true);
                    m_rc.connect(roKnot1, ro1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    roDown4 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, posT, posHeight1, true);
                    m_rc.connect(ro1, roDown4, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    roDown5 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4, true, posT, posHeight1, true);
                    m_rc.connect(roDown4, roDown5, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The last link to posRightMax uses 1 after Medium.TWW in both the placement
                    // and the connect call, unlike the chain before it.
                    roDown7 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                    m_rc.connect(roDown5, roDown7, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                    ro11 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posBottom, 1, true);
                    // roDown7, and later roDown5, are reused for new interface objects after their
                    // first objects have been connected.
                    roDown7 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                    m_rc.connect(ro11, roDown7, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The second run goes from posLeft offset 1 to posLeftMax and the first from
                    // the center to posRightMax. Both lie on PosY.posBottom row 1.
                    roDown6 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posBottom, 1, true);
                    roDown5 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                    m_rc.connect(roDown6, roDown5, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }

            }
            else
            {
                ro1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 2, true, posT, posHeight1, true);
                m_rc.connect(roKnot1, ro1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                roDown4 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, posT, posHeight1, true);
                m_rc.connect(ro1, roDown4, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                roDown5 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4, true, posT, posHeight1, true);
                m_rc.connect(roDown4, roDown5, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roDown7 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                m_rc.connect(roDown5, roDown7, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                // Off the bottom, the two runs sit on the row just below posHeight1: with
                // posHeight1 = 6 they go on row 5 of posT.
                ro11 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, posT, posHeight1 - 1, true);
                roDown7 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1 - 1, false, false);
                m_rc.connect(ro11, roDown7, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roDown6 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, posT, posHeight1 - 1, true);
                roDown5 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight1 - 1, false, false);
                m_rc.connect(roDown6, roDown5, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
        }

    }
}
