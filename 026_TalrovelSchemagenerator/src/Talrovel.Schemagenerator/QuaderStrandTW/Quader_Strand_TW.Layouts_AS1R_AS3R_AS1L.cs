/*
 * Builds the raster layouts for three outlet variants (AS1R, AS3R, AS1L) of a strand cube. Each
 * method takes its outlet positions from m_propDataTW.CalcOutLetPosition and sets the standard
 * minimum widths. Unless only those widths are wanted, it replaces m_rc with a new
 * Q_RasterContainer and fills it with interfaces, T pieces, armatures and connections for the TWK,
 * TWW and TWZ lines. A vertical line is a bottom interface and a top interface (PosY.posNext)
 * joined through a T on row Y. The T, or the interrupt armature hung on it, is passed to a
 * Build...ArmatureGroup helper for the branch fittings. The hyg flags switch to the _HYG helpers,
 * and m_propDataTW.m_bCircType chooses the TWZ construction.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW
{
  //########      class Quader_Strand_TW      ###############################################
  /// <summary>
  /// Talrovel.Schemagenerator.Quader_Strand_TW
  /// </summary>
  public partial class Quader_Strand_TW : Quader_Strand
  {


    #region OptAxes TW   methode(s) ########################################################
    //########      AS1R      ##############################################################
    // schaltet die Zirkulation zu
    //    TW-Anschluß rechts -> Verteiler
    //    TWW-Anschluß rechts
    private void AS1R()
    {
      PosY Y;
      int n, nlastM, xk, yk, zk;
      // Every position used below comes from this call: Y is the row of all horizontal parts, n
      // and nlastM go to the TWK armature group, xk places the TWW T, yk the separated TWZ T, and
      // zk goes to the hyg TWW helper. The hyg flags are passed in, so the positions can differ
      // when they are set.
      m_propDataTW.CalcOutLetPosition( out Y, out n, out nlastM, out xk, out yk, out zk, m_hygFlagTW, m_hygFlagTWW );



      // Runs before the early return, so the minimum widths are set even in the pass that only
      // collects widths while the cubes are assembled.
      setQuderMinWidthsStd();

      // In that pass no raster is built and m_rc is left as it was.
      if( m_bOnlyInitQuaderWidthMinWhileAssemble ) return;


      this.HelpString = "AS1R()";

      // A fresh container is made on each full call, sized from m_nQuaderHeight, m_nWidthL and
      // m_nWidthR. Every setRaster_ and connect call below works on this instance.
      m_rc = new Q_RasterContainer( m_nQuaderHeight, m_nWidthL, m_nWidthR );

      // The GESCHOSS line is laid across the full width on the bottom row before any pipe parts
      // are placed.
      m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS,
                              0, Angle.RECHTS, PosY.posBottom, 0 );


      // The four object slots are reused by each section (TWK, TWW, TWZ). Each section assigns
      // them before it reads them, so values never carry over between sections.
      Q_RasterObj_Base Obj1;
      Q_RasterObj_Base Obj2;
      Q_RasterObj_Base Obj3;
      Q_RasterObj_Base Obj4;

      // von unten kommende TW-Leitung (innerhalb des Quaders)
      //   unten
      //   oben
      if( m_hygFlagTW == Hyg.NONE )
      {
        // Without hyg, the TWK riser is a bottom and a top interface at PosX.posRight, offset 1.
        // The T on row Y at column n sits between them, and the two connects below route the riser
        // through that T.
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TW_Rohr, Medium.TWK,
                                0, Angle.UNTEN,
                              PosX.posRight, 1, true,
                              PosY.posBottom, 0, true, false );
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TW_Rohr, Medium.TWK,
                                0, Angle.UNTEN,
                              PosX.posRight, 1, true,
                              PosY.posNext, 1, true, false );

        // die waagerechte TW-Leitung
        Obj3 = m_rc.setRaster_T( ImageSubType.TW_Abzweig, Medium.TWK,
                               0, Angle.OBEN,
                               PosX.posRight, 1, true,
                               Y, n, true );

        // For the last TW cube, an interrupt armature is placed on the same row at offset 2 and
        // piped to the T. Obj4 then points at it, so the armature group starts from the interrupt
        // rather than from the T.
        if( m_bLastTW == true )
        {
          // am Ende der Leitung muß unterbrochen werden
          Obj4 = m_rc.setRaster_Armature( ImageSubType.TW_Unterbrechung,
                             Medium.TWK,
                             0, Angle.RECHTS,
                             PosX.posRight, 2, true,
                             Y, n, true );
          m_rc.connect( Obj3, Obj4, ImageSubType.TW_Rohr, Medium.TWK, 0 );
        }
        else
          Obj4 = Obj3;

        // Bottom to T and T to top; together they make the vertical TWK run continuous through the
        // branch.
        m_rc.connect( Obj1, Obj3, ImageSubType.TW_Rohr, Medium.TWK, 0 );
        m_rc.connect( Obj3, Obj2, ImageSubType.TW_Rohr, Medium.TWK, 0 );

        // Receives the start object and the row and column values from CalcOutLetPosition. In the
        // hyg branch, the helper draws the whole TWK part from Y, n and nlastM alone.
        BuildRightArmatureGroupTW( Obj4, Y, n, nlastM );
      }
      else
        BuildArmatureGroupTW_HYG( Y, n, nlastM );


      // von unten kommende Warmwasserleitung (innerhalb des Quaders)
      //   unten
      int xOffsetTWW = 0;
      // With a hyg TWW flag, the DYN1 helper draws the TWW part itself and returns a column
      // offset. The TWZ angle and end pieces below use that offset. Otherwise xOffsetTWW stays 0
      // until a TWZ branch sets it.
      if( m_hygFlagTWW != Hyg.NONE )
        xOffsetTWW = BuildRightArmatureGroupTWW_HYG_DYN1( Y, xk, zk );
      else
      {
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TWW_Rohr, Medium.TWW,
                                0, Angle.UNTEN,
                              PosX.posCenter, 0, true,
                              PosY.posBottom, 0, true, false, "roInterD_AS1R" );
        //   oben
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWW_Rohr, Medium.TWW,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posNext, 1, true, false, "roInterU_AS1R" );

        // die waagerechte TWW-Leitung
        bool FIX = false;
        // In the special case xk is always decremented, so both the TWW T and any interrupt move
        // one column (xk 5 becomes 4). The mirrored FIX layout is used only when m_bTWWLeft is
        // also set.
        if( SpecialCase( 0 ) )
        {
          // !!! Sonderfall trifft nun auch für xk zu !!!!!!!!!!!!!
          --xk;
          if( m_bTWWLeft )
            FIX = true;
        }


        // Normal layout: the T faces OBEN and the interrupt sits at PosX.posRight. With FIX, the T
        // faces UNTEN and the interrupt is at PosX.posLeft, on the same row and column.
        if( FIX == false )
        {
          Obj3 = m_rc.setRaster_T( ImageSubType.TWW_Abzweig, Medium.TWW,
                                 0, Angle.OBEN,
                                 PosX.posCenter, 0, true,
                                 Y, xk, true, "roT1_AS1R" );

          if( m_bLastTWW == true )
          {
            // am Ende der Leitung muß unterbrochen werden
            Obj4 = m_rc.setRaster_Armature( ImageSubType.TWW_Unterbrechung,
                               Medium.TWW,
                               0, Angle.RECHTS,
                               PosX.posRight, 1, true,
                               Y, xk, true );
            m_rc.connect( Obj3, Obj4, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
          }
          else
            Obj4 = Obj3;
        }
        else
        {
          Obj3 = m_rc.setRaster_T( ImageSubType.TWW_Abzweig, Medium.TWW,
                                 0, Angle.UNTEN,
                                 PosX.posCenter, 0, true,
                                 Y, xk, true, "roT1_AS1R" );

          if( m_bLastTWW == true )
          {
            // am Ende der Leitung muß unterbrochen werden
            Obj4 = m_rc.setRaster_Armature( ImageSubType.TWW_Unterbrechung,
                               Medium.TWW,
                               0, Angle.RECHTS,
                               PosX.posLeft, 1, true,
                               Y, xk, true );
            m_rc.connect( Obj3, Obj4, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
          }
          else
            Obj4 = Obj3;
        }

        // These two connects run for whichever T was chosen, so the TWW riser passes through it
        // from bottom to top.
        m_rc.connect( Obj3, Obj2, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
        m_rc.connect( Obj1, Obj3, ImageSubType.TWW_Rohr, Medium.TWW, 0 );

        // This branch is reached only when m_hygFlagTWW is NONE. Whether the plain or the _HYG TWW
        // group is drawn depends on m_hygFlagTW, and the possibly decremented xk is passed on.
        if( m_hygFlagTW == Hyg.NONE )
          BuildRightArmatureGroupTWW( Obj4, Y, xk );
        else
          BuildRightArmatureGroupTWW_HYG( Obj4, Y, xk, true );
      }


      // Zirkulation dockt am Ende der waagerechten Twasserhauptleitungen an

      if( m_hygFlagTWW != Hyg.NONE )
      { if( m_propDataTW.m_bCircType != CircType.UseCircTWW_IL && m_propDataTW.m_bCircType != CircType.UseCircTWW )
          return;
      }


      // With a hyg TWW flag the method has already returned unless the type is UseCircTWW_IL or
      // UseCircTWW, so only the matching branch below can run then. StrandConnected draws just a
      // straight TWZ riser at PosX.posLeft, offset 1, with no T.
      if( m_propDataTW.m_bCircType == CircType.StrandConnected )
      {
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posBottom, 0, true, false, "roInterD_AS1R" );
        Obj3 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posNext, 1, true, false, "roInterU_AS1R" );
        m_rc.connect( Obj2, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
      }
      else if( m_propDataTW.m_bCircType == CircType.UseCircTWW )
      {
        // The TWZ line enters from the bottom at PosX.posLeft, offset 1. Where it goes next
        // depends on whether m_lastMediumFlag contains TWW.
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posBottom, 0, true, false, "roInterD_AS1R" );

        // When TWW is present, TWZ does not reach the top. It turns at an angle on row Y and stops
        // at an end piece beside the TWW line. Without hyg, xOffsetTWW = xk - 1, so both pieces
        // sit at column xOffsetTWW + 1, which is xk (xk 5 gives 4 + 1 = 5). With hyg, the DYN1
        // return value is used instead.
        if( this.hasMedium( m_lastMediumFlag, Medium.TWW ) )
        {
          // --> Striche
          // '->      z.B. Zirkulationsseite
          // | 
          // o.     
          if( m_hygFlagTWW == Hyg.NONE )
            xOffsetTWW = xk - 1; // -0.5 !!

          Obj3 = m_rc.setRaster_Angle( ImageSubType.TWZ_Winkel, Medium.TWZ,
                               0, Angle.LINKS,
                               PosX.posLeft, 1, true,
                               Y, xOffsetTWW+1, false, "roAng1_AS1R" );
          m_rc.connect( Obj2, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );

          Obj4 = m_rc.setRaster_ArmatureEnd( ImageSubType.TWZ_Winkel, Medium.TWZ,
                               0, Angle.OBEN,
                               PosX.posCenter, 0, true,
                               Y, xOffsetTWW+1, true, "roT1_AS1R" );
          m_rc.connect( Obj3, Obj4, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
        else
        {
          // Without TWW in m_lastMediumFlag, the TWZ riser simply continues to a top interface.
          Obj3 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posNext, 1, true, false, "roInterU_AS1R" );
          m_rc.connect( Obj2, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
      }
      else if( m_propDataTW.m_bCircType == CircType.Inliner || m_propDataTW.m_bCircType == CircType.UseCircTWW_IL )
      {
        // Inliner types place the TWZ riser at PosX.posCenter instead of posLeft, the same
        // horizontal slot the plain TWW riser uses.
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posBottom, 0, true, false, "roInterD_AS1R" );

        // With TWW present, the riser ends at an inliner end piece on row Y at column xOffsetTWW.
        // Without hyg, that is one left of xk (xk 5 gives column 4), and no angle piece is needed.
        if( this.hasMedium( m_lastMediumFlag, Medium.TWW ) )
        {
          // --> Striche
          // '->      z.B. Zirkulationsseite
          // | 
          // | 
          // o.
          if( m_hygFlagTWW == Hyg.NONE )
            xOffsetTWW = xk - 1; // -0.5 !!


          Obj3 = m_rc.setRaster_ArmatureEnd( ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ,
                               0, Angle.OBEN,
                               PosX.posCenter, 0, true,
                               Y, xOffsetTWW, true, "roT1_AS1R" );
          m_rc.connect( Obj2, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
        else
        {
          Obj3 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posNext, 1, true, false, "roInterU_AS1R" );
          m_rc.connect( Obj2, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
      }
      // die Zirkulation, getrennt durch Umkehrpunkt -> Verteiler
      else
      {
        // All other circulation types draw the separated TWZ line. A full riser at PosX.posLeft,
        // offset 1, passes through a T at column yk. The T is handed to the TWZ armature group,
        // chosen plain or _HYG by m_hygFlagTW.
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posBottom, 0, true, false, "roInterD_AS1R_E" );
        Obj3 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posNext, 1, true, false, "roInterU_AS1R_E" );

        Obj4 = m_rc.setRaster_T( ImageSubType.TWZ_Abzweig, Medium.TWZ,
                               0, Angle.OBEN,
                               PosX.posLeft, 1, true,
                               Y, yk, true, "roT1_AS1R_E" );

        m_rc.connect( Obj2, Obj4, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        m_rc.connect( Obj4, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );

        if( m_hygFlagTW == Hyg.NONE )
          BuildRightArmatureGroupTWZ( Obj4, Y, yk );
        else
          BuildRightArmatureGroupTWZ_HYG( Obj4, Y, yk );
      }
    }



    //########      AS3R      ##############################################################
    // schaltet die Zirkulation zu
    //    TW-Anschluß rechts
    private void AS3R()
    {
      PosY Y;
      int n, nlastM, xk, yk, zk;
      // Same position calculation as the other layouts. AS3R uses zk for the circulation
      // attachment and offsetR (derived from xk) for the inliner ends.
      m_propDataTW.CalcOutLetPosition( out Y, out n, out nlastM, out xk, out yk, out zk, m_hygFlagTW, m_hygFlagTWW );



      // Must come before the early return so the width-only pass still gets its minimum widths.
      setQuderMinWidthsStd();

      if( m_bOnlyInitQuaderWidthMinWhileAssemble ) return;


      this.HelpString = "AS3R()";
      // CalcOutLetPositionPrint receives exactly the values CalcOutLetPosition returned, so
      // HelpString shows the positions this raster was built with.
      this.HelpString = m_propDataTW.CalcOutLetPositionPrint( Y, n, nlastM, xk, yk, zk, m_hygFlagTW, m_hygFlagTWW );

      // A new container for this layout; all pieces below are placed into it.
      m_rc = new Q_RasterContainer( m_nQuaderHeight, m_nWidthL, m_nWidthR );

      m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS,
                              0, Angle.RECHTS, PosY.posBottom, 0 );


      Q_RasterObj_Base Obj1;
      Q_RasterObj_Base Obj2;
      Q_RasterObj_Base Obj3;
      Q_RasterObj_Base Obj4;

      // Column for the inliner end pieces, one step past xk toward the allocation side. With
      // Allocation.L it is xk + 1, otherwise xk - 1 (xk 4 gives 5 or 3).
      int offsetR = 0;
      if( m_propDataTW.m_Allocation == Allocation.L )
        offsetR = xk + 1;
      else
        offsetR = xk - 1;


      // von unten kommende TW-Leitung (innerhalb des Quaders)
      //   unten
      if( m_hygFlagTW == Hyg.NONE )
      {
        // Same plain TWK riser as in AS1R: bottom and top interfaces at PosX.posRight, offset 1,
        // with the T on row Y at column n between them.
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TW_Rohr, Medium.TWK,
                                0, Angle.UNTEN,
                                PosX.posRight, 1, true,
                                PosY.posBottom, 0, true, false );
        //   oben
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TW_Rohr, Medium.TWK,
                                0, Angle.UNTEN,
                                PosX.posRight, 1, true,
                                PosY.posNext, 1, true, false );

        // die waagerechte TW-Leitung
        Obj3 = m_rc.setRaster_T( ImageSubType.TW_Abzweig, Medium.TWK,
                               0, Angle.OBEN,
                               PosX.posRight, 1, true,
                               Y, n, true );

        // Last TW cube: an interrupt is placed at offset 2 and piped to the T, and the armature
        // group starts from it.
        if( m_bLastTW == true )
        {
          // am Ende der Leitung muß unterbrochen werden
          Obj4 = m_rc.setRaster_Armature( ImageSubType.TW_Unterbrechung,
                             Medium.TWK,
                             0, Angle.RECHTS,
                             PosX.posRight, 2, true,
                             Y, n, true );
          m_rc.connect( Obj3, Obj4, ImageSubType.TW_Rohr, Medium.TWK, 0 );
        }
        else
          Obj4 = Obj3;

        m_rc.connect( Obj3, Obj2, ImageSubType.TW_Rohr, Medium.TWK, 0 );
        m_rc.connect( Obj1, Obj3, ImageSubType.TW_Rohr, Medium.TWK, 0 );

        // Without hyg, the group starts from Obj4. With hyg, the helper builds the TWK part from
        // the positions alone.
        BuildRightArmatureGroupTW( Obj4, Y, n, nlastM );
      }
      else
        BuildArmatureGroupTW_HYG( Y, n, nlastM );


      // von unten kommende Warmwasserleitung (innerhalb des Quaders)
      //   unten
      Obj1 = m_rc.setRaster_Interface( ImageSubType.TWW_Rohr, Medium.TWW,
                                0, Angle.UNTEN,
                              PosX.posCenter, 0, true,
                              PosY.posBottom, 0, true, false, "roInterD_AS3" );
      //   oben
      Obj3 = m_rc.setRaster_T( ImageSubType.TWW_Abzweig, Medium.TWW,
                             0, Angle.OBEN,
                             PosX.posCenter, 0, true,
                             Y, xk, true, "roT1_AS3" );

      // die waagerechte TWW-Leitung
      if( m_propDataTW.m_bCircType==CircType.Inliner )
      {Obj2 = m_rc.setRaster_Armature( ImageSubType.TWW_ZirkInlinerEndeDG,
                             Medium.TWW,
                             0, Angle.OBEN,
                             PosX.posCenter, 0, true,
                             Y, offsetR, true, "roArm4_AS3A" );
        // For Inliner, the TWW riser runs from the bottom interface through an inliner end
        // armature at column offsetR, and then on to the T at xk.
        m_rc.connect( Obj1, Obj2, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
        m_rc.connect( Obj2, Obj3, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
      }
      else if( m_propDataTW.m_bCircType != CircType.StrandConnected )
      {Obj2 = m_rc.setRaster_Armature( ImageSubType.TWW_AnbindungZirkulation,
                                 Medium.TWW,
                                 0, Angle.UNTEN,
                                 PosX.posCenter, 0, true,
                                 Y, zk, true, "roArm4_AS3B" );
        // Other non-StrandConnected types insert a circulation attachment armature at column zk on
        // the TWW riser. The TWZ end piece placed later at the same zk sits opposite it. For
        // StrandConnected, the bottom interface connects straight to the T.
        m_rc.connect( Obj1, Obj2, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
        m_rc.connect( Obj2, Obj3, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
      }
      else
        m_rc.connect( Obj1, Obj3, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
        


      //   oben
      Obj2 = m_rc.setRaster_Interface( ImageSubType.TWW_Rohr, Medium.TWW,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posNext, 1, true, false, "roInterU_AS3" );
      // The TWW riser continues from the T to the top interface in every circulation type.
      m_rc.connect( Obj3, Obj2, ImageSubType.TWW_Rohr, Medium.TWW, 0 );

      // die waagerechte TWW-Leitung
      if( m_bLastTWW == true )
      {
        // am Ende der Leitung muß unterbrochen werden
        Obj4 = m_rc.setRaster_Armature( ImageSubType.TWW_Unterbrechung,
                           Medium.TWW,
                           0, Angle.RECHTS,
                           PosX.posRight, 1, true,
                           Y, xk, true, "roDivide_AS3" );
        // Last TWW cube: an interrupt at PosX.posRight, offset 1, is piped to the T and becomes
        // the start of the armature group.
        m_rc.connect( Obj3, Obj4, ImageSubType.TWW_Rohr, Medium.TWW, 0 );
      }
      else
        Obj4 = Obj3;




      // AS3R draws the TWW part the same way for every m_hygFlagTWW value. Only m_hygFlagTW
      // decides between the plain and the _HYG group.
      if( m_hygFlagTW == Hyg.NONE )
        BuildRightArmatureGroupTWW( Obj4, Y, xk );
      else
        BuildRightArmatureGroupTWW_HYG( Obj4, Y, xk, true );

      // Inliner types draw TWZ at PosX.posCenter, running from the bottom interface to an inliner
      // end piece at offsetR. This matches the column of the TWW inliner armature above.
      if( m_propDataTW.m_bCircType==CircType.Inliner || m_propDataTW.m_bCircType==CircType.UseCircTWW_IL )
      { Obj1 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posBottom, 0, true, false, "roInterD_AS3" );
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posNext, 1, true, false, "roInterU_AS3" );
        Obj3 = m_rc.setRaster_ArmatureEnd( ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ,
                             0, Angle.OBEN,
                             PosX.posCenter, 0, true,
                             Y, offsetR, true, "roT1_AS3" );
        m_rc.connect( Obj1, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
      }
      else
      { Obj1 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posBottom, 0, true, false, "roInterD_AS3B" );
        // Other types use a TWZ riser at PosX.posLeft, offset 1, with a T at column zk on row Y.
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posNext, 1, true, false, "roInterU_AS3B" );
        Obj3 = m_rc.setRaster_T( ImageSubType.TWZ_Abzweig, Medium.TWZ,
                             0, Angle.OBEN,
                             PosX.posLeft, 1, true,
                             Y, zk, true, "roT1_AS3B" );

        m_rc.connect( Obj1, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        // Except for StrandConnected, an attachment end piece at column zk is hung on the TWZ T.
        // It lines up with the TWW attachment armature placed at zk above.
        if( m_propDataTW.m_bCircType != CircType.StrandConnected )
        {Obj4 = m_rc.setRaster_ArmatureEnd( ImageSubType.TWZ_AnbindungZirkulation,
                               Medium.TWZ,
                               0, Angle.UNTEN,
                               PosX.posCenter, 0, true,
                               Y, zk, true, "roArm1_AS3" );
         m_rc.connect( Obj3, Obj4, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
        // The T to top connection runs for all non-inliner types, so the TWZ riser always
        // continues upward.
        m_rc.connect( Obj3, Obj2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
      }
    }












    //########      AS1L      ##############################################################
    // schaltet die Zirkulation zu
    //    TW-Anschluß links -> Verteiler
    //    TWW-Anschluß rechts
    private void AS1L()
    {
      PosY Y;
      int n, nlastM, xk, yk, zk;
      // Same outlet calculation. AS1L mirrors AS1R, using the left armature groups for TWK, plain
      // TWW and separated TWZ.
      m_propDataTW.CalcOutLetPosition( out Y, out n, out nlastM, out xk, out yk, out zk, m_hygFlagTW, m_hygFlagTWW );



      // Kept before the early return so the width-only pass still sets the minimum widths.
      setQuderMinWidthsStd();

      if( m_bOnlyInitQuaderWidthMinWhileAssemble ) return;


      this.HelpString = "AS1L()";

      // New container for this layout, sized from the current cube height and widths.
      m_rc = new Q_RasterContainer( m_nQuaderHeight, m_nWidthL, m_nWidthR );

      m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS,
                              0, Angle.RECHTS, PosY.posBottom, 0 );

      
      Q_RasterObj_Base Obj1;
      Q_RasterObj_Base Obj2;
      Q_RasterObj_Base Obj3;
      Q_RasterObj_Base Obj4;


      // von unten kommende TW-Leitung (innerhalb des Quaders)
      //   unten
      if( m_hygFlagTW == Hyg.NONE )
      {
        // The TWK riser is still at PosX.posRight, offset 1, but the T faces UNTEN instead of OBEN
        // as in AS1R.
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TW_Rohr, Medium.TWK,
                                0, Angle.UNTEN,
                              PosX.posRight, 1, true,
                              PosY.posBottom, 0, true, false );
        //   oben
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TW_Rohr, Medium.TWK,
                                0, Angle.UNTEN,
                              PosX.posRight, 1, true,
                              PosY.posNext, 1, true, false );

        // die waagerechte TW-Leitung
        Obj3 = m_rc.setRaster_T( ImageSubType.TW_Abzweig, Medium.TWK,
                               0, Angle.UNTEN,
                               PosX.posRight, 1, true,
                               Y, n, true );

        // Last TW cube: unlike AS1R, the interrupt is placed at PosX.posCenter with offset 0, on
        // row Y at column n.
        if( m_bLastTW == true )
        {
          // am Ende der Leitung muß unterbrochen werden
          Obj4 = m_rc.setRaster_Armature( ImageSubType.TW_Unterbrechung,
                             Medium.TWK,
                             0, Angle.RECHTS,
                             PosX.posCenter, 0, true,
                             Y, n, true );
          m_rc.connect( Obj3, Obj4, ImageSubType.TW_Rohr, Medium.TWK, 0 );
        }
        else
          Obj4 = Obj3;

        m_rc.connect( Obj1, Obj3, ImageSubType.TW_Rohr, Medium.TWK, 0 );
        m_rc.connect( Obj3, Obj2, ImageSubType.TW_Rohr, Medium.TWK, 0 );

        // The left-hand TWK group is fed from the T or the interrupt.
        BuildLeftArmatureGroupTW( Obj4, Y, n, nlastM );
      }
      else
        BuildArmatureGroupTW_HYG( Y, n, nlastM );



      // von unten kommende Warmwasserleitung (innerhalb des Quaders)
      //   unten
      int xOffsetTWW = 0; // may be modified

      // With a hyg TWW flag, the same right-side DYN1 helper as AS1R draws TWW and returns the
      // offset later used by TWZ.
      if( m_hygFlagTWW != Hyg.NONE )
        xOffsetTWW = BuildRightArmatureGroupTWW_HYG_DYN1( Y, xk, zk );      
      else
      {
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TWW_Rohr, Medium.TWW,
                                  0, Angle.UNTEN,
                                  PosX.posCenter, 0, true,
                                  PosY.posBottom, 0, true, false );
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWW_Rohr, Medium.TWW,
                                  0, Angle.UNTEN,
                                  PosX.posCenter, 0, true,
                                  PosY.posNext, 1, true, false );
          
        // Mirror of the AS1R special case. xk is always decremented when SpecialCase(0) holds, and
        // the alternate layout is used only when m_bTWWRight is set.
        bool SpecCase = false;
        if( SpecialCase( 0 ) )
        {
            --xk;
            if( m_bTWWRight )
                SpecCase = true;
        }

        // Normal layout here: the T faces UNTEN and the interrupt sits at PosX.posLeft. The
        // special layout uses an OBEN T and an interrupt turned LINKS at PosX.posRight.
        if (SpecCase == false)
        { Obj3 = m_rc.setRaster_T( ImageSubType.TWW_Abzweig, Medium.TWW,
                                    0, Angle.UNTEN,
                                    PosX.posCenter, 0, true,
                                    Y, xk, true );

            if (m_bLastTWW == true)
            { // am Ende der Leitung muß unterbrochen werden
                Obj4 = m_rc.setRaster_Armature(ImageSubType.TWW_Unterbrechung,
                                    Medium.TWW, 
                                    0, Angle.RECHTS,
                                    PosX.posLeft, 1, true,
                                    Y, xk, true);
                    m_rc.connect(Obj3, Obj4, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
                Obj4 = Obj3;
        }
        else
        { Obj3 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW,
                                    0, Angle.OBEN,
                                    PosX.posCenter, 0, true,
                                    Y, xk, true);

            if (m_bLastTWW == true)
            { // am Ende der Leitung muß unterbrochen werden
                Obj4 = m_rc.setRaster_Armature(ImageSubType.TWW_Unterbrechung,
                                    Medium.TWW,
                                    0, Angle.LINKS,
                                    PosX.posRight, 1, true,
                                    Y, xk, true);
                    m_rc.connect(Obj3, Obj4, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
                Obj4 = Obj3;
        }

            // Both riser connections are made for whichever T was placed, so the TWW line runs
            // bottom to T to top.
            m_rc.connect(Obj3, Obj2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            m_rc.connect(Obj1, Obj3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // Reached only without a hyg TWW flag. m_hygFlagTW chooses between the plain and the
            // _HYG left TWW group, and the possibly decremented xk is passed on.
            if (m_hygFlagTW == Hyg.NONE)
                BuildLeftArmatureGroupTWW(Obj4, Y, xk);
            else
                BuildLeftArmatureGroupTWW_HYG(Obj4, Y, xk, true);
      }


      // Zirkulation dockt am Ende der waagerechten Twasserhauptleitungen an

      if( m_hygFlagTWW != Hyg.NONE )
      { if( m_propDataTW.m_bCircType != CircType.UseCircTWW_IL && m_propDataTW.m_bCircType != CircType.UseCircTWW )
          return;
      }


      // With a hyg TWW flag, only UseCircTWW and UseCircTWW_IL get this far. StrandConnected is a
      // straight TWZ riser at PosX.posLeft, offset 1.
      if( m_propDataTW.m_bCircType == CircType.StrandConnected )
      {
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posBottom, 0, true, false );
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posNext, 1, true, false );
        m_rc.connect( Obj1, Obj2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
      }
      else if( m_propDataTW.m_bCircType == CircType.UseCircTWW )
      {
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posBottom, 0, true, false );

        // With TWW in m_lastMediumFlag, TWZ turns on row Y and ends beside TWW. Without hyg,
        // xOffsetTWW = xk - 1, so the angle and end piece sit at xk (xk 5 gives 5).
        if( this.hasMedium( m_lastMediumFlag, Medium.TWW ) )
        {//   |->    z.B. Zirkulationsseite
          //   |     
          //    o.
          if( m_hygFlagTWW == Hyg.NONE )
            xOffsetTWW = xk - 1; // -0.5 !!

          Obj2 = m_rc.setRaster_Angle( ImageSubType.TWZ_Winkel, Medium.TWZ,
                               0, Angle.LINKS,
                               PosX.posLeft, 1, true,
                               Y, xOffsetTWW + 1, false, "roAng1_AS1R" );
          m_rc.connect( Obj1, Obj2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );

          Obj3 = m_rc.setRaster_ArmatureEnd( ImageSubType.TWZ_Winkel, Medium.TWZ,
                               0, Angle.OBEN,
                               PosX.posCenter, 0, true,
                               Y, xOffsetTWW + 1, true, "roT1_AS1R" );
          m_rc.connect( Obj2, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
        else
        {
          // Without TWW in m_lastMediumFlag, the TWZ riser continues straight to the top
          // interface.
          Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posNext, 1, true, false );
          m_rc.connect( Obj1, Obj2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
      }
      else if( m_propDataTW.m_bCircType == CircType.Inliner || m_propDataTW.m_bCircType == CircType.UseCircTWW_IL )
      {
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posBottom, 0, true, false );

        // Inliner types end TWZ at column xOffsetTWW. Without hyg this is xk - 1 (xk 5 gives 4);
        // with hyg it is the DYN1 return value.
        if( this.hasMedium( m_lastMediumFlag, Medium.TWW ) )
        {//   |  
          //   |  
          //    o. 
          if( m_hygFlagTWW == Hyg.NONE )
            xOffsetTWW = xk - 1; // -0.5 !!


          Obj2 = m_rc.setRaster_ArmatureEnd( ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ,
                               0, Angle.OBEN,
                               PosX.posCenter, 0, true,
                               Y, xOffsetTWW, true );
          m_rc.connect( Obj1, Obj2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
        else
        {
          Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ,
                                0, Angle.UNTEN,
                                PosX.posCenter, 0, true,
                                PosY.posNext, 1, true, false );
          m_rc.connect( Obj1, Obj2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );
        }
      }
      else // die Zirkulation, getrennt durch Umkehrpunkt -> Verteiler
      {
        // Separated circulation: a full TWZ riser at PosX.posLeft, offset 1, passes through a T at
        // column yk. Here the T faces UNTEN, the mirror of AS1R.
        Obj1 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ, // waagerecht
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posBottom, 0, true, false );
        Obj2 = m_rc.setRaster_Interface( ImageSubType.TWZ_Rohr, Medium.TWZ, // waagerecht
                                0, Angle.UNTEN,
                                PosX.posLeft, 1, true,
                                PosY.posNext, 1, true, false );

        Obj3 = m_rc.setRaster_T( ImageSubType.TWZ_Abzweig, Medium.TWZ, // T
                               0, Angle.UNTEN,
                               PosX.posLeft, 1, true,
                               Y, yk, true );

        // waagerechte zum T // von oben kommend unten endend
          m_rc.connect( Obj1, Obj3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );

        // T zur waagerechten // von unten kommend oben endend
        m_rc.connect( Obj3, Obj2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0 );

        // The T feeds the left TWZ armature group, chosen plain or _HYG by m_hygFlagTW.
        if( m_hygFlagTW == Hyg.NONE )
          BuildLeftArmatureGroupTWZ( Obj3, Y, yk );
        else
          BuildLeftArmatureGroupTWZ_HYG( Obj3, Y, yk );
      }
    }
    #endregion OptAxes TW   methode(s) #####################################################
  } // class Quader_Strand_TW ########################################################
} // namespace Talrovel.Schemagenerator.QuaderStrandTW ###################################
