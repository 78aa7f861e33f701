/*
 * Builds pipe-schema chains of raster objects for TWK and TWW armature groups, starting from a
 * given knot object. Each step places an object through m_rc (an angle, armature, T, interface or
 * armature end) and links it with connect to the object placed just before it, so each chain runs
 * unbroken from roKnot1 to its last object. posT picks between two layouts: a bottom layout that
 * stacks objects at heights counting down from posHeight1, and a layout that keeps posHeight1 and
 * moves objects across columns. m_propDataTW.m_bOnlyConnection ends a chain at an armature end
 * object instead of routing it to an interface at the outer edge. The TWW builder can first hand
 * the whole job to the LRL or LRR builders, chosen by m_circFlag.
 */
using System.Windows.Forms;
using Talrovel.ClassicPipeWork;


namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    /*___ Partial with TWW, TWK functions ___*/
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /*___ BuildLeftArmatureGroupTWK_HYG_SPUEL ___*/
        private void BuildLeftArmatureGroupTWK_HYG_SPUEL(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1)        
        {
            HelpString = "BuildLeftArmatureGroupTWK_HYG_SPUEL";

            Q_RasterObj_Base roAng1, roAng2, roArm1, roArm2, roArm3, roInterL, roInterR;

            // Bottom layout puts a left column at offset 4 with heights counting down from
            // posHeight1, which skips one row after the angle; with posHeight1 = 10 the angle,
            // roArm1, roArm2 and roArm3 sit at 10, 8, 7 and 6.
            if (posT == PosY.posBottom)
            {
                roAng1 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.LINKS, PosX.posLeft, 4, true, posT, posHeight1, true, "roAng1");
                m_rc.connect(roKnot1, roAng1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 4, true, posT, posHeight1-2, true, "roArm1");
                m_rc.connect(roAng1, roArm1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                roArm2 = m_rc.setRaster_Armature(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 4, true, posT, posHeight1-3, true, "roArm2");
                m_rc.connect(roArm1, roArm2, ImageSubType.TW_Rohr, Medium.TWK, 0);

                roArm3 = m_rc.setRaster_Armature(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 4, true, posT, posHeight1-4, true, "roArm3");
                m_rc.connect(roArm2, roArm3, ImageSubType.TW_Rohr, Medium.TWK, 0);

                // In connection-only mode the chain ends at an end object two rows past roArm3
                // (posHeight1 - 6, so 4 for posHeight1 = 10) and returns early, so roAng2 and
                // roInterR are never placed.
                if (m_propDataTW.m_bOnlyConnection)
                {                   
                    Q_RasterObj_Base roInterX = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 4, true, posT, posHeight1 - 6, false, "roInterX");
                    m_rc.connect( roArm3, roInterX, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }                          

                // roAng2 uses the fixed height 0 rather than a height derived from posHeight1, so
                // the pipe from roArm3 always runs to row 0, and the left-edge interface sits on
                // that same row.
                roAng2 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 4, true, PosY.posBottom, 0, true, "roAng2");
                m_rc.connect( roArm3, roAng2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                roInterR = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 0, false, false, "roInterR");
                m_rc.connect(roAng2, roInterR, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else
            {
                // In the other layout there is no angle: the m_VAVTW armature sits in the knot's
                // row posHeight1 at column offset 4 and is connected straight to roKnot1.
                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.LINKS, PosX.posLeft, 4, true, posT, posHeight1, true, "roArm1_L");
                m_rc.connect(roKnot1, roArm1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                if (m_propDataTW.m_bOnlyConnection)
                {                    
                    // The end object goes one column past the armature (offset 5) in the same row.
                    Q_RasterObj_Base roInterY = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 5, true, posT, posHeight1, false);
                    m_rc.connect( roArm1, roInterY, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }
                                        
                // Without connection-only mode the armature runs straight to the interface at
                // posLeftMax on row posHeight1.
                roInterR = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, posT, posHeight1, false, false);
                m_rc.connect(roArm1, roInterR, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
        }

        /*___ BuildRightArmatureGroupTWK_HYG_SPUEL ___*/
        private void BuildRightArmatureGroupTWK_HYG_SPUEL(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1)
        {
            HelpString = "BuildRightArmatureGroupTWK_HYG_SPUEL";

            Q_RasterObj_Base roAng1, roAng2, roArm1, roArm2, roArm3, roInterL, roInterR;

            if (posT == PosY.posBottom)
            {
                // Mirrors the left bottom layout on the right side: same column offset 4 and the
                // same heights, with the angle placed at posHeight1 and the armatures at
                // posHeight1 - 2, - 3 and - 4.
                roAng1 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, posT, posHeight1, true, "roAng1");
                m_rc.connect(roKnot1, roAng1, ImageSubType.TW_Rohr, Medium.TWK, 0);                                

                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, posT, posHeight1-2, true);
                m_rc.connect( roAng1, roArm1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                roArm2 = m_rc.setRaster_Armature(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, posT, posHeight1-3, true);
                m_rc.connect( roArm1, roArm2, ImageSubType.TW_Rohr, Medium.TWK, 0);

                roArm3 = m_rc.setRaster_Armature(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, posT, posHeight1-4, true);
                m_rc.connect( roArm2, roArm3, ImageSubType.TW_Rohr, Medium.TWK, 0);                       

                // As on the left, connection-only mode ends two rows past roArm3 and returns
                // before the closing angle and interface.
                if (m_propDataTW.m_bOnlyConnection)
                {                    
                    Q_RasterObj_Base roInterX = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, posT, posHeight1-6, false);
                    m_rc.connect( roArm3, roInterX, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }                                
                
                // The closing angle sits at fixed height 0, so the interface at posRightMax shares
                // row 0 whatever posHeight1 is.
                roAng2 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 4, true, PosY.posBottom, 0, true, "roAng2");
                m_rc.connect( roArm3, roAng2, ImageSubType.TW_Rohr, Medium.TWK, 0);

                roInterR = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 0, false, false);
                m_rc.connect( roAng2, roInterR, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else
            {             
                 // Unlike the left variant, the right-side armature in this layout starts at
                 // column offset 3 rather than 4.
                 roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 3, true, posT, posHeight1, true);
                 m_rc.connect( roKnot1, roArm1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                if (m_propDataTW.m_bOnlyConnection)
                {                   
                    // The end object sits one column further out (offset 4) in the armature's row.
                    Q_RasterObj_Base roInterY = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 4, true, posT, posHeight1, false);
                    m_rc.connect( roArm1, roInterY, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }
                
                // Otherwise the single armature connects directly to the interface at posRightMax
                // on row posHeight1.
                roInterR = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                m_rc.connect( roArm1, roInterR, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
        }

        /*___ BuildRightArmatureGroupTWW_HYG ___*/
        private void BuildRightArmatureGroupTWW_HYG(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1, bool bSwitch)
        {
            // The LRL and LRR builders take over only when bSwitch is true and m_circFlag is one
            // of those two values. Every other flag, and any call with bSwitch false, falls
            // through to the layout below.
            if(bSwitch)                
                switch (m_circFlag)
                {
                    case Circ.LRL:
                        BuildArmatureGroupTWW_HYG_LRL(roKnot1, posT, posHeight1);
                        return;

                    case Circ.LRR:
                        BuildArmatureGroupTWW_HYG_LRR(roKnot1, posT, posHeight1);
                        return;
                }
            
            HelpString = "BuildRightArmatureGroupTWW_HYG";

            Q_RasterObj_Base roAng1, roAng2, roAndL, roAndR,  roArm1, roArm2, roArm3, roInterL, roInterR, roT;

            

            // Bottom layout stacks the angle and the three configured armatures m_TWW1, m_TWW2 and
            // m_TWW3 in the right column at offset 3, one row apart; posHeight1 = 10 gives 10, 9,
            // 8 and 7.
            if (posT == PosY.posBottom)
            {
                roAng1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeight1, true, "roAng1");
                m_rc.connect( roKnot1, roAng1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeight1 - 1, true);
                m_rc.connect( roAng1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeight1 - 2, true);
                m_rc.connect( roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeight1 - 3, true);
                m_rc.connect( roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                if (m_propDataTW.m_bOnlyConnection)
                {
                    // FlatConnected inserts a circulation-connection armature at posHeight1 - 4
                    // between roArm3 and the end object at posHeight1 - 5. Without it, the end
                    // object still sits at - 5 and row - 4 stays empty.
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
					{
                        Q_RasterObj_Base roAnbindungZirkulation = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 3, true, posT, posHeight1 - 4, true);
                        m_rc.connect( roArm3, roAnbindungZirkulation, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        Q_RasterObj_Base roInterZ = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeight1 - 5, false);
                        m_rc.connect( roAnbindungZirkulation, roInterZ, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					} 
                    else 
					{  
                        Q_RasterObj_Base roInterZ = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, posT, posHeight1 - 5, false);
                        m_rc.connect( roArm3, roInterZ, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					}
                }
                else
                {
                    // With middle access, one angle at bottom row 1 turns the line toward the
                    // interface at posRightMax. Any other access places a T at row 1 that feeds
                    // interfaces at both posRightMax and posLeftMax.
                    if (m_propDataTW.m_Access == Access.accessMid)
                    {
                        roAng2 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 3, true, PosY.posBottom, 1, true, "roAng2");                       
                        m_rc.connect( roArm3, roAng2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                        m_rc.connect( roAng2, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else
                    {
                        roT = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, 1, false);
                        m_rc.connect( roArm3, roT, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                        m_rc.connect( roT, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                        m_rc.connect( roT, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                }
            }
            else
            {
                // This case moves the three TWW armatures to the left side. It applies only when
                // all three hold: connection-only mode is off, SpecialCase(0) is true and
                // m_bTWWLeft is set. The armatures sit in row posHeight1 at offsets 3, 4 and 5 and
                // end at posLeftMax. The early return skips all later termination logic.
                if(m_propDataTW.m_bOnlyConnection == false && SpecialCase(0) && m_bTWWLeft)
                {
                    roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeight1, true);
                    m_rc.connect( roKnot1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 4, true, posT, posHeight1, true);
                    m_rc.connect( roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 5, true, posT, posHeight1, true);
                    m_rc.connect( roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight1, false, false);
                    m_rc.connect( roArm3, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    return;
                } 
                else 
                {                
                    // Default placement is on the right side, in the knot's row, at offsets 3, 4
                    // and 5. This branch has no terminal object, so the code below must attach one
                    // to roArm3.
                    roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, posT, posHeight1, true);
                    m_rc.connect( roKnot1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);                
                    roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4, true, posT, posHeight1, true);
                    m_rc.connect( roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);                
                    roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 5, true, posT, posHeight1, true);
                    m_rc.connect( roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }


                if (m_propDataTW.m_bOnlyConnection)
                {               
                    // The FlatConnected circulation armature takes column 6 and the end object
                    // column 7. Without FlatConnected the end object still uses column 7 and is
                    // connected directly to roArm3.
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
					{               
                        Q_RasterObj_Base roAnbindungZirkulation = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 6, true, posT, posHeight1, true);
                        m_rc.connect( roArm3, roAnbindungZirkulation, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        Q_RasterObj_Base roInterZ = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 7, true, posT, posHeight1, false);
                        m_rc.connect(roAnbindungZirkulation, roInterZ, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					} 
                    else 
					{               
						Q_RasterObj_Base roInterZ = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 7, true, posT, posHeight1, false);
                        m_rc.connect( roArm3, roInterZ, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					}
                }
                else
                {
                    // Middle access always routes straight to the right-edge interface in the same
                    // row, whatever the circulation type or hygiene flag.
                    if (m_propDataTW.m_Access == Access.accessMid)
                    {                      
                        roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                        m_rc.connect( roArm3, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }                
                    else
                    {
                        // The non-short-circuit | evaluates all three comparisons. The branch is
                        // entered when circulation is FlatConnected or the TW hygiene flag is R or
                        // L.
                        if ((m_propDataTW.m_bCircType == CircType.FlatConnected) | (m_hygFlagTW == Hyg.R) | (m_hygFlagTW == Hyg.L))
                        {
                            // Hyg.L takes priority over FlatConnected and R. It builds a
                            // four-angle detour: at offset 6 the line leaves row posHeight1, steps
                            // to row posHeight1 - 1, crosses to left offset 2 and comes back to
                            // row posHeight1 before reaching the posLeftMax interface.
                            if (m_hygFlagTW == Hyg.L)
                            {
                                roAng2 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 6, true, posT, posHeight1, true, "roAng2");
                                m_rc.connect( roArm3, roAng2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                                Q_RasterObj_Base roAng3 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 6, true, posT, posHeight1-1, true, "roAng3");
                                m_rc.connect( roAng2, roAng3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                                Q_RasterObj_Base roAng4 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 2, true, posT, posHeight1-1, true, "roAng3");
                                m_rc.connect( roAng3, roAng4, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                                Q_RasterObj_Base roAng5 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeight1, true, "roAng3");
                                m_rc.connect( roAng4, roAng5, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                                roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight1, false, false);
                                m_rc.connect( roAng5, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                            }
                            else
                            {
                                // FlatConnected or Hyg.R without Hyg.L connects roArm3 directly to
                                // the right-edge interface.
                                roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                                m_rc.connect( roArm3, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                            }
                        }
                        else
                        {
                            // Otherwise an angle at offset 6 leads to a T one row off (posHeight1
                            // - 1). The T feeds interfaces at both outer edges on that row.
                            roAng2 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 6, true, posT, posHeight1, true, "roAng2");
                            m_rc.connect( roArm3, roAng2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                            roT = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 6, true, posT, posHeight1 - 1, false);
                            m_rc.connect( roAng2, roT, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                            roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1 - 1, false, false);
                            m_rc.connect( roT, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                            roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight1 - 1, false, false);
                            m_rc.connect( roT, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        }
                    }
                }
            }
        }
    }
}
