/*
 * Builds and keeps the program's shared static lookup tables and settings: a bitmap array split
 * into banks for grid images, a preview array holding four orientations per element, and a symbol
 * array parsed from semicolon-separated strings. It also holds registry key paths, a fixed German
 * culture and writable start-up state. Creating a MyGlobals instance runs the constructor, which
 * fills g_Bitmap through CreateImage and CreateModifiedImage, g_PreviewImage through
 * CreatePreviewImage and CreatePreviewImageText, and g_SymbolData through CreateSymbolData and
 * CreateSimpleSymbolData. Every table is indexed by converting an ImageType or ImageSubType value
 * to int, so those values must stay below the array lengths. The constructor reads
 * g_strManufacturer, so that field has to be assigned before construction for the alternative
 * preview names to apply.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Schema;
using Talrovel.ClassicPipeWork;
using Talrovel.UniversalPipeWork;
using Talrovel.Schemagenerator;
using Res_TW_Icons = Talrovel.Schemagenerator.TW.Icons;
using Res_AW_Icons = Talrovel.Schemagenerator.AW.Icons;
using Res_HZ_Icons = Talrovel.Schemagenerator.HZ.Icons;
using Res_NG_Icons = Talrovel.Schemagenerator.NG.Icons;
using Res__Preview_Bitmaps = Talrovel.Schemagenerator._Preview.Bitmaps;



namespace Talrovel.Schemagenerator
{
    /// <summary>
    /// Has no instance fields: every member is static or nested, so an instance exists only to run
    /// the constructor that fills the shared tables. Reading g_Bitmap, g_PreviewImage or
    /// g_SymbolData before any MyGlobals has been constructed yields arrays of null entries,
    /// because the field initializers set only their sizes. Because the tables are static,
    /// constructing a second instance rebuilds and replaces their entries.
    /// </summary>
    public class MyGlobals
    {
        #region Public Klassen
        /// <summary>
        /// Pairs a display name with four bitmaps, one per orientation slot 0 to 3. The first
        /// constructor produces all four slots at once by turning a single source bitmap. The
        /// second constructor leaves them to be handed in one at a time through setRotation, which
        /// lets elements with direction-specific artwork use a separately drawn image for each
        /// direction instead of turned copies.
        /// </summary>
        public class PreviewImage
        {
            /// <summary>
            /// Index under which the owner stored this entry in g_PreviewImage; both constructors
            /// set it from their index argument.
            /// </summary>
            private int m_nIndex;
            /// <summary>
            /// Both constructors always allocate exactly four slots. getBitmap reads a slot
            /// directly, so a slot that was never assigned comes back as null rather than raising
            /// an error.
            /// </summary>
            private Bitmap[] m_Bitmap;

            /// <summary>
            /// Display text supplied by whoever created the entry; public and writable, so callers
            /// read or change it directly without an accessor.
            /// </summary>
            public string m_strRealName;

            /// <summary>
            /// Fills all four slots from one source bitmap. The source itself is never altered,
            /// because each slot works on its own copy.
            /// </summary>
            public PreviewImage(int index, Bitmap bmpResource, string strRealName)
            {
                m_nIndex = index;
                m_strRealName = strRealName;

                // Each slot is one quarter turn further counterclockwise than the one before. Slot
                // 0 keeps the source orientation, slot 1 is turned 90 degrees counterclockwise
                // (Rotate270 means 270 degrees clockwise), slot 2 is turned by 180 degrees and
                // slot 3 by 90 degrees clockwise.
                m_Bitmap = new Bitmap[4];
                for (int i = 0; i < 4; i++)
                {
                    // A separate copy per slot is required because RotateFlip alters the bitmap it
                    // is called on. Turning one shared bitmap would leave every slot pointing at
                    // the same object, showing only the last orientation applied.
                    Bitmap rotate = new Bitmap((Image)bmpResource);
                    // MakeTransparent without an argument turns the bitmap's default transparent
                    // colour transparent. It runs on the unturned copy, and since every copy is
                    // identical at that point, all four slots get the same transparency before
                    // they are turned.
                    rotate.MakeTransparent();
                    // Case 0 has no branch, so slot 0 stays as drawn. Worked example: an arrow
                    // pointing right in the source points up in slot 1, left in slot 2 and down in
                    // slot 3. Adding a case or changing a turn here changes which picture
                    // getBitmap returns for a given Angle.
                    switch (i)
                    {
                        case 1:
                            rotate.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case 2:
                            rotate.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 3:
                            rotate.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                    }
                    m_Bitmap[i] = rotate;
                }
            }

            //ohne rotieren
            public PreviewImage(int index, string strRealName)
            {
                // Used for elements whose four orientations come from separate bitmaps. Only index
                // and name are stored, and all four slots stay null until setRotation fills them.
                // An orientation that is never supplied therefore makes getBitmap return null for
                // it.
                m_nIndex = index;
                m_strRealName = strRealName;
                // The array exists right away, so setRotation can assign any of the four slots in
                // any order without checking the array itself.
                m_Bitmap = new Bitmap[4];
            }

            /// <summary>
            /// Stores a transparent copy of bmpResource in slot nRotIndex without turning it, so
            /// the supplied picture must already be drawn for that orientation. nRotIndex must lie
            /// between 0 and 3, otherwise the array access throws IndexOutOfRangeException. Calling
            /// again for the same slot replaces the earlier copy.
            /// </summary>
            public void setRotation(int nRotIndex, Bitmap bmpResource)
            {
                Bitmap rotate = new Bitmap((Image)bmpResource);
                rotate.MakeTransparent();
                m_Bitmap[nRotIndex] = rotate;
            }

            /// <summary>
            /// Converts the Angle value to int and uses it directly as the slot index. The enum's
            /// numeric values must therefore be 0 to 3 and must match the slot order the first
            /// constructor produces: 0 unturned, then counterclockwise quarter turns. Any other
            /// value throws IndexOutOfRangeException, and an unfilled slot returns null.
            /// </summary>
            public Bitmap getBitmap(Angle nRotationIndex)
            {
                return m_Bitmap[(int)nRotationIndex];
            }
        }

        #endregion
        #region Public Konstanten
        /// <summary>
        /// Size of one bitmap bank and the length of g_SymbolData, so every ImageType used as an
        /// index must convert to a value below 190. Static readonly fields are initialized in
        /// textual order. This field must therefore stay above the two offsets and the arrays that
        /// read it, otherwise they would compute with zero.
        /// </summary>
        public static readonly int m_nImageCount = 190;
        /// <summary>
        /// First index of the selected bank: with 190 images it spans 190 to 379, matching the
        /// offset CreateImage adds for selected images.
        /// </summary>
        public static readonly int m_nSelectedOffSet = m_nImageCount;
        /// <summary>
        /// First index of the modified bank, which spans 380 to 569. The fourth bank, starting at
        /// 570, has no named offset; CreateImage computes 3 * m_nImageCount inline for it.
        /// </summary>
        public static readonly int m_nModifiedOffSet = m_nImageCount * 2;

        /// <summary>
        /// Registry key paths written as relative subkey strings with escaped backslashes. They
        /// name no hive themselves, so the root key is chosen by whichever code opens them.
        /// </summary>
        public static readonly string g_regPathDPNI = "SOFTWARE\\Talrovel\\Interface\\6.0";
        public static readonly string g_regPath = "SOFTWARE\\Talrovel\\SGV2\\6.0";
        /// <summary>
        /// Plain names with no backslash, unlike the two key paths above; each is a single name
        /// segment rather than a path.
        /// </summary>
        public static readonly string g_regPath_LastFileName = "LastFileName";
        public static readonly string g_regPath_OpenLastFile = "OpenLastFile";
        public static readonly string g_regPath_ShowDimensionMsg = "ShowDimMsg";


        /// <summary>
        /// Fixed German (Germany) culture object, created once when the class is first used.
        /// Culture names match case-insensitively, so "De-de" resolves to de-DE. Anything formatted
        /// or parsed with it uses a comma as decimal separator and a period for thousands, whatever
        /// the machine's own culture is.
        /// </summary>
        public static readonly CultureInfo g_CultureInfo = new CultureInfo("De-de");

        /// <summary>
        /// Bare file name with no directory. Used on its own as a path, it resolves against the
        /// process's current directory, so a folder has to be combined with it to point anywhere
        /// else.
        /// </summary>
        public static readonly string g_libFileName = "lib.sgl";

        #endregion
        #region Statische Variablen

        /// <summary>
        /// Writable flag starting false; the constructor neither reads nor sets it, so its value
        /// depends only on assignments made at run time.
        /// </summary>
        public static bool g_newExportVersion = false;

        /// <summary>
        /// Starts as "D" and is not read anywhere in this class. Being static, any change to it is
        /// seen at once by every reader in the process.
        /// </summary>
        public static string g_strLanguage = "D";
        /// <summary>
        /// Starts as Modul.NONE; like the other statics in this region it is shared process-wide
        /// rather than held per instance.
        /// </summary>
        public static Modul g_startModul = Modul.NONE;

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value, ST_NONE, the first member of
        /// StartType, until something assigns it.
        /// </summary>
        public static StartType g_startType;

        /// <summary>
        /// Null until assigned. The constructor compares it with one fixed manufacturer string;
        /// null or any other text selects the default names. It therefore has to be assigned before
        /// a MyGlobals instance is created for the alternative names to be used.
        /// </summary>
        public static string g_strManufacturer;
        public static string g_strDocVersion;

        /// <summary>
        /// Bool statics without an initializer start at false, so the inliner flag is off until
        /// assigned.
        /// </summary>
        public static bool g_bInlinerEnable;


        /// <summary>
        /// Both paths start as null, not as empty strings, and stay null until assigned; the
        /// constructor does not set them.
        /// </summary>
        public static string g_strApplicationPath;
        public static string g_strHelpPath;

        public static string g_strSymbolPath = "";

        /// <summary>
        /// These references start null and stay so until assigned; the constructor neither sets nor
        /// reads them.
        /// </summary>
        public static AMainForm g_AMainForm;

        public static Handler_Floor g_ClonedHandlerFloor = null;

        /// <summary>
        /// Four banks of m_nImageCount slots each, 760 in all. The plain image sits at index, the
        /// selected image at index + 190, the modified image at index + 380 and a second cyan image
        /// at index + 570. Example: an ImageType whose value is 7 occupies slots 7, 197, 387 and
        /// 577. Slots for types never passed to CreateImage remain null.
        /// </summary>
        public static Bitmap[] g_Bitmap = new Bitmap[m_nImageCount * 4];
        /// <summary>
        /// One entry per ImageType value, set only for the types handed to CreateSymbolData or
        /// CreateSimpleSymbolData. Pipes, fillers, automatic knots and the begin elements get
        /// images but no symbol entry, so their slots read as null.
        /// </summary>
        public static SymbolData[] g_SymbolData = new SymbolData[m_nImageCount];

        /// <summary>
        /// Shared flag starting false; the constructor does not touch it.
        /// </summary>
        public static bool g_break = false;

        public enum StartType
        {
            ST_NONE,    // Undefined
            ST_CLASSIC, // Classic schemata
            ST_CAD      // CAD document
        }


        /// <summary>
        /// Indexed by ImageSubType converted to int, so every subtype the constructor registers
        /// must convert to a value from 0 to 248. Subtypes never registered stay null. A caller
        /// that reads such a slot and calls getBitmap on it gets a NullReferenceException.
        /// </summary>
        public static PreviewImage[] g_PreviewImage = new PreviewImage[249];

        #endregion
        #region Constructor
        /// <summary>
        /// Fills the static tables in a fixed sequence: grid images per medium (TW, AW, HZ, NG),
        /// then preview entries per circuit, then symbol data. Every call writes only the slots of
        /// its own enum value, so reordering calls changes nothing, except where the same subtype
        /// is registered twice and the later call wins. Any exception, such as an enum value beyond
        /// an array length, stops the fill part-way and leaves all later entries null.
        /// </summary>
        public MyGlobals()
        {
            // Begin element: background type 0 selects the system control colour. With both flags
            // true, this one icon fills all four banks, with the modified bank on light pink.
            CreateImage(ImageType.TW_BEGIN, Res_TW_Icons.TW__BEGIN.ToBitmap(), 0, true, true);
            CreateImage(ImageType.TW_GO_ANGLE_UNKNOWN_DIR, Res_TW_Icons.TW_AngleUnknownDir.ToBitmap(), 0, true, true);
            // Angles, pipes, fillers and automatic knots pass false for the modified flag and get
            // their own modified icon from the CreateModifiedImage call that follows. With false,
            // CreateImage leaves that slot untouched, so the pair gives the same result in either
            // order. With true, whichever of the two calls ran last would decide the modified
            // image.
            CreateImage(ImageType.TW_GO_ANGLE_LEFT, Res_TW_Icons.TW_AngleLeft.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_ANGLE_LEFT, Res_TW_Icons.TW_AngleLeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_ANGLE_RIGHT, Res_TW_Icons.TW_AngleRight.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_ANGLE_RIGHT, Res_TW_Icons.TW_AngleRightMOD.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_FILLER, Res_TW_Icons.TW_Filler.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_FILLER, Res_TW_Icons.TW_Filler.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_FILLERVERT, Res_TW_Icons.TW_FillerVert.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_FILLERVERT, Res_TW_Icons.TW_FillerVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_KNOT_AUTO_LEFT, Res_TW_Icons.TW_Knot_Auto_Left.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_KNOT_AUTO_LEFT, Res_TW_Icons.TW_Knot_Auto_LeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_KNOT_AUTO, Res_TW_Icons.TW_Knot_Auto.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_KNOT_AUTO, Res_TW_Icons.TW_Knot_AutoMOD.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_PIPE, Res_TW_Icons.TW_Pipe.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_PIPE, Res_TW_Icons.TW_PipeMOD.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_PIPE_VERT, Res_TW_Icons.TW_PipeVert.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.TW_GO_PIPE_VERT, Res_TW_Icons.TW_PipeVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.TW_GO_ANGLE_USER_RIGHT, Res_TW_Icons.TW_AngleUserRight.ToBitmap(), 0, true, true);
            CreateImage(ImageType.TW_GO_EMPTY, Res_TW_Icons.TW_Empty.ToBitmap(), 0, true, true);
            CreateImage(ImageType.TW_GO_ERROR, Res_TW_Icons.TW_Error.ToBitmap(), 0, true, true);
            CreateImage(ImageType.TW_GO_KNOT_USER, Res_TW_Icons.TW_Knot_User.ToBitmap(), 0, true, true);
            CreateImage(ImageType.TW_GO_STRAND_FILL, Res_TW_Icons.TW_Strand_Fill.ToBitmap(), 0, true, true);
            CreateImage(ImageType.TW_GO_STRAND_MID, Res_TW_Icons.TW_Strand_Mid.ToBitmap(), 0, true, true);
            CreateImage(ImageType.TW_GO_CLEAR, Res_TW_Icons.TW_Clear.ToBitmap(), 0, true, true);

            //TW
            CreateImage(ImageType.TW00_Ventil, Res_TW_Icons.TW00_Ventil.ToBitmap(), 1, true, true);
            // Device symbols pass background type 1, so the plain image is drawn on white, while
            // the selected, modified and fourth banks get cyan, light pink and cyan. All of them
            // set both flags, so no separate modified icon is needed.
            CreateImage(ImageType.TW01_Waschtisch, Res_TW_Icons.TW01_Waschtisch.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW02_WaschtischWand, Res_TW_Icons.TW02_WaschtischWand.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW03a_WCNeben, Res_TW_Icons.TW03a_WCNeben.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW03_WCOben, Res_TW_Icons.TW03_WCOben.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW04_StandWCSpuelkasten, Res_TW_Icons.TW04_StandWCSpuelkasten.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW05_StandWCDruckSpueler, Res_TW_Icons.TW05_StandWCDruckSpueler.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW06_DruckWC, Res_TW_Icons.TW06_DruckWC.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW07_SpuelWC, Res_TW_Icons.TW07_SpuelWC.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW08_Dusche, Res_TW_Icons.TW08_Dusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW09_UPDusche, Res_TW_Icons.TW09_UPDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW10_BadBrause, Res_TW_Icons.TW10_BadBrause.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW11_UPBadBrause, Res_TW_Icons.TW11_UPBadBrause.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW12_UPReihenDusche, Res_TW_Icons.TW12_UPReihenDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW13_SpueleX, Res_TW_Icons.TW13_Spuele.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW14_Spuele_mit_Wandarmatur, Res_TW_Icons.TW14_Spuele_mit_Wandarmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW15_KombiSpueleX, Res_TW_Icons.TW15_KombiSpuele.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW16_KombiSpuele_mit_Wandarmatur, Res_TW_Icons.TW16_KombiSpuele_mit_Wandarmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW17_Reihenwaschanlage, Res_TW_Icons.TW17_Reihenwaschanlage.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW18_Spuelmaschine, Res_TW_Icons.TW18_Spuelmaschine.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW19_Waschmaschine, Res_TW_Icons.TW19_Waschmaschine.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW20_KochendWassergeraet, Res_TW_Icons.TW20_KochendWassergeraet.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW21_Urinal_mit_Radar, Res_TW_Icons.TW21_Urinal_mit_Radar.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW22_Urinal_mit_Druckspueler, Res_TW_Icons.TW22_Urinal_mit_Druckspueler.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW23_Bidet, Res_TW_Icons.TW23_Bidet.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW24_BodenAblauf_durchflossen, Res_TW_Icons.TW24_BodenAblauf_durchflossen.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW25_VerbraucherBelueftet, Res_TW_Icons.TW25_VerbraucherBelueftet.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW26_Auslaufventil, Res_TW_Icons.TW26_Auslaufventil.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW28_EinzelArmatur, Res_TW_Icons.TW28_EinzelArmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW29_MischArmatur, Res_TW_Icons.TW29_MischArmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW30_Ausgussbecken, Res_TW_Icons.TW30_Ausgussbecken.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW31_MReihenDusche, Res_TW_Icons.TW31_MReihenDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW32_NotDusche, Res_TW_Icons.TW32_NotDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW33_Fusswaschbecken, Res_TW_Icons.TW33_Fusswaschbecken.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW34_Pflegekombi_Rein_DesinX, Res_TW_Icons.TW34_Pflegekombi_Rein_Desin.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW35_Pflegekombi_WaschmaschineX, Res_TW_Icons.TW35_Pflegekombi_Waschmaschine.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW36_InstrumentenspueltischX, Res_TW_Icons.TW36_Instrumentenspueltisch.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW37_Armbadeplatz, Res_TW_Icons.TW37_Armbadeplatz.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW38_Hubbadewanne, Res_TW_Icons.TW38_Hubbadewanne.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW39_Sitzbadewanne, Res_TW_Icons.TW39_Sitzbadewanne.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW40_Medizinische_Badewanne, Res_TW_Icons.TW40_Medizinische_Badewanne.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW41_Dusche_gefliest, Res_TW_Icons.TW41_Dusche_gefliest.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW42_Gipsbeckenanlage, Res_TW_Icons.TW42_Gipsbeckenanlage.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW43_SpuelEinheit, Res_TW_Icons.TW43_SpuelEinheit.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW44_SpuelVentil, Res_TW_Icons.TW44_SpuelVentil.ToBitmap(), 1, true, true);
            CreateImage(ImageType.TW45_SpuelVentilmitBegr, Res_TW_Icons.TW45_SpuelVentilmitBegr.ToBitmap(), 1, true, true);

            //AW
            CreateImage(ImageType.AW_BEGIN, Res_AW_Icons.AW__BEGIN.ToBitmap(), 0, true, true);
            // Waste water grid elements follow the same split as the TW block. Begin,
            // unknown-direction angle, user angles, empty, error, strands and clear use one icon
            // with both flags. The pipe, filler, angle and automatic knot shapes get an extra
            // modified icon.
            CreateImage(ImageType.AW_GO_ANGLE_UNKNOWN_DIR, Res_AW_Icons.AW_AngleUnknownDir.ToBitmap(), 0, true, true);
            CreateImage(ImageType.AW_GO_ANGLE_RIGHT, Res_AW_Icons.AW_AngleRight.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_ANGLE_RIGHT, Res_AW_Icons.AW_AngleRightMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_FILLER, Res_AW_Icons.AW_Filler.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_FILLER, Res_AW_Icons.AW_FillerMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_FILLERVERT, Res_AW_Icons.AW_FillerVert.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_FILLERVERT, Res_AW_Icons.AW_FillerVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_KNOT_AUTO, Res_AW_Icons.AW_Knot_Auto.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_KNOT_AUTO, Res_AW_Icons.AW_Knot_AutoMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_KNOT_AUTO_LEFT, Res_AW_Icons.AW_Knot_Auto_Left.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_KNOT_AUTO_LEFT, Res_AW_Icons.AW_Knot_Auto_LeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_PIPE, Res_AW_Icons.AW_Pipe.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_PIPE, Res_AW_Icons.AW_PipeMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_PIPE_VERT, Res_AW_Icons.AW_PipeVert.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_PIPE_VERT, Res_AW_Icons.AW_PipeVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_ANGLE_LEFT, Res_AW_Icons.AW_AngleLeft.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.AW_GO_ANGLE_LEFT, Res_AW_Icons.AW_AngleLeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.AW_GO_ANGLE_USER_LEFT, Res_AW_Icons.AW_AngleUserLeft.ToBitmap(), 0, true, true);
            CreateImage(ImageType.AW_GO_ANGLE_USER_RIGHT, Res_AW_Icons.AW_AngleUserRight.ToBitmap(), 0, true, true);
            CreateImage(ImageType.AW_GO_EMPTY, Res_AW_Icons.AW_Empty.ToBitmap(), 0, true, true);
            CreateImage(ImageType.AW_GO_ERROR, Res_AW_Icons.AW_Error.ToBitmap(), 0, true, true);
            CreateImage(ImageType.AW_GO_STRAND_FILL, Res_AW_Icons.AW_Strand_Fill.ToBitmap(), 0, true, true);
            CreateImage(ImageType.AW_GO_STRAND_MID, Res_AW_Icons.AW_Strand_Mid.ToBitmap(), 0, true, true);
            CreateImage(ImageType.AW_GO_CLEAR, Res_AW_Icons.AW_Clear.ToBitmap(), 0, true, true);

            // Neue AW-Symbole
            CreateImage(ImageType.AW00_Ventil, Res_AW_Icons.AW00_Ventil.ToBitmap(), 1, true, true);
            // Waste water devices mirror the TW device list one to one. The symbol section below
            // links each of them to the TW type with the same number, in both directions.
            CreateImage(ImageType.AW01_Waschtisch, Res_AW_Icons.AW01_Waschtisch.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW02_WaschtischWand, Res_AW_Icons.AW02_WaschtischWand.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW03a_WCNeben, Res_AW_Icons.AW03a_WCNeben.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW03_WCOben, Res_AW_Icons.AW03_WCOben.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW04_StandWCSpuelkasten, Res_AW_Icons.AW04_StandWCSpuelkasten.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW05_StandWCDruckSpueler, Res_AW_Icons.AW05_StandWCDruckSpueler.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW06_DruckWC, Res_AW_Icons.AW06_DruckWC.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW07_SpuelWC, Res_AW_Icons.AW07_SpuelWC.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW08_Dusche, Res_AW_Icons.AW08_Dusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW09_UPDusche, Res_AW_Icons.AW09_UPDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW10_BadBrause, Res_AW_Icons.AW10_BadBrause.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW11_UPBadBrause, Res_AW_Icons.AW11_UPBadBrause.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW12_UPReihenDusche, Res_AW_Icons.AW12_UPReihenDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW13_SpueleX, Res_AW_Icons.AW13_Spuele.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW14_Spuele_mit_Wandarmatur, Res_AW_Icons.AW14_Spuele_mit_Wandarmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW15_KombiSpueleX, Res_AW_Icons.AW15_KombiSpuele.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW16_KombiSpuele_mit_Wandarmatur, Res_AW_Icons.AW16_KombiSpuele_mit_Wandarmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW17_Reihenwaschanlage, Res_AW_Icons.AW17_Reihenwaschanlage.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW18_Spuelmaschine, Res_AW_Icons.AW18_Spuelmaschine.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW19_Waschmaschine, Res_AW_Icons.AW19_Waschmaschine.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW20_KochendWassergeraet, Res_AW_Icons.AW20_KochendWassergeraet.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW21_Urinal_mit_Radar, Res_AW_Icons.AW21_Urinal_mit_Radar.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW22_Urinal_mit_Druckspueler, Res_AW_Icons.AW22_Urinal_mit_Druckspueler.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW23_Bidet, Res_AW_Icons.AW23_Bidet.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW24_BodenAblauf_durchflossen, Res_AW_Icons.AW24_BodenAblauf_durchflossen.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW25_VerbraucherBelueftet, Res_AW_Icons.AW25_VerbraucherBelueftet.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW26_Auslaufventil, Res_AW_Icons.AW26_Auslaufventil.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW28_EinzelArmatur, Res_AW_Icons.AW28_EinzelArmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW29_MischArmatur, Res_AW_Icons.AW29_MischArmatur.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW30_Ausgussbecken, Res_AW_Icons.AW30_Ausgussbecken.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW31_MReihenDusche, Res_AW_Icons.AW31_MReihenDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW32_NotDusche, Res_AW_Icons.AW32_NotDusche.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW33_Fusswaschbecken, Res_AW_Icons.AW33_Fusswaschbecken.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW34_Pflegekombi_Rein_DesinX, Res_AW_Icons.AW34_Pflegekombi_Rein_Desin.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW35_Pflegekombi_WaschmaschineX, Res_AW_Icons.AW35_Pflegekombi_Waschmaschine.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW36_InstrumentenspueltischX, Res_AW_Icons.AW36_Instrumentenspueltisch.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW37_Armbadeplatz, Res_AW_Icons.AW37_Armbadeplatz.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW38_Hubbadewanne, Res_AW_Icons.AW38_Hubbadewanne.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW39_Sitzbadewanne, Res_AW_Icons.AW39_Sitzbadewanne.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW40_Medizinische_Badewanne, Res_AW_Icons.AW40_Medizinische_Badewanne.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW41_Dusche_gefliest, Res_AW_Icons.AW41_Dusche_gefliest.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW42_Gipsbeckenanlage, Res_AW_Icons.AW42_Gipsbeckenanlage.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW43_SpuelEinheit, Res_AW_Icons.AW43_SpuelEinheit.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW44_SpuelVentil, Res_AW_Icons.AW44_SpuelVentil.ToBitmap(), 1, true, true);
            CreateImage(ImageType.AW45_SpuelVentilmitBegr, Res_AW_Icons.AW45_SpuelVentilmitBegr.ToBitmap(), 1, true, true);

            //HZ
            CreateImage(ImageType.HZ_GO_FILLERVERT, Res_HZ_Icons.HZ_FillerVert.ToBitmap(), 0, true, false);
            // The HZ block registers its modified-icon pairs before its begin and user elements.
            // Each call writes only the slots of its own type, so this order gives the same tables
            // as the order used for TW and AW.
            CreateModifiedImage(ImageType.HZ_GO_FILLERVERT, Res_HZ_Icons.HZ_FillerVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_GO_KNOT_AUTO, Res_HZ_Icons.HZ_Knot_Auto.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.HZ_GO_KNOT_AUTO, Res_HZ_Icons.HZ_Knot_AutoMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_GO_KNOT_AUTO_LEFT, Res_HZ_Icons.HZ_Knot_Auto_Left.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.HZ_GO_KNOT_AUTO_LEFT, Res_HZ_Icons.HZ_Knot_Auto_LeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_GO_PIPE, Res_HZ_Icons.HZ_Pipe.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.HZ_GO_PIPE, Res_HZ_Icons.HZ_PipeMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_GO_PIPE_VERT, Res_HZ_Icons.HZ_PipeVert.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.HZ_GO_PIPE_VERT, Res_HZ_Icons.HZ_PipeVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_GO_ANGLE_LEFT, Res_HZ_Icons.HZ_AngleLeft.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.HZ_GO_ANGLE_LEFT, Res_HZ_Icons.HZ_AngleLeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_GO_ANGLE_RIGHT, Res_HZ_Icons.HZ_AngleRight.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.HZ_GO_ANGLE_RIGHT, Res_HZ_Icons.HZ_AngleRightMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_GO_FILLER, Res_HZ_Icons.HZ_Filler.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.HZ_GO_FILLER, Res_HZ_Icons.HZ_FillerMOD.ToBitmap(), 0);
            CreateImage(ImageType.HZ_BEGIN, Res_HZ_Icons.HZ__BEGIN.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_ANGLE_UNKNOWN_DIR, Res_HZ_Icons.HZ_AngleUnknownDir.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_ANGLE_USER_LEFT, Res_HZ_Icons.HZ_AngleUserLeft.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_ANGLE_USER_RIGHT, Res_HZ_Icons.HZ_AngleUserRight.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_EMPTY, Res_HZ_Icons.HZ_Empty.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_ERROR, Res_HZ_Icons.HZ_Error.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_KNOT_USER, Res_HZ_Icons.HZ_Knot_User.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_STRAND_FILL, Res_HZ_Icons.HZ_Strand_Fill.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_STRAND_MID, Res_HZ_Icons.HZ_Strand_Mid.ToBitmap(), 0, true, true);
            CreateImage(ImageType.HZ_GO_CLEAR, Res_HZ_Icons.HZ_Clear.ToBitmap(), 0, true, true);

            // Neue HZ-Symbole
            CreateImage(ImageType.HZ00_Ventil, Res_HZ_Icons.HZ00_Ventil.ToBitmap(), 1, true, true);
            // Heating devices, again drawn on white, with all four banks generated from one icon
            // each.
            CreateImage(ImageType.HZ01_Plattenheizkoerper, Res_HZ_Icons.HZ01_Plattenheizkoerper.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ02_Plattenheizkoerper_RT_OU, Res_HZ_Icons.HZ02_Plattenheizkoerper_RT_OU.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ03_Plattenheizkoerper_RT_UU, Res_HZ_Icons.HZ03_Plattenheizkoerper_RT_UU.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ04_Radiator, Res_HZ_Icons.HZ04_Radiator.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ05_Konvektor, Res_HZ_Icons.HZ05_Konvektor.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ06_Kompaktheizkoerper, Res_HZ_Icons.HZ06_Kompaktheizkoerper.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ07_T6Heizkoerper, Res_HZ_Icons.HZ07_T6Heizkoerper.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ08_Badheizkoerper, Res_HZ_Icons.HZ08_Badheizkoerper.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ09_Fussboden_meander, Res_HZ_Icons.HZ09_Fussboden_meander.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ10_Fussboden_bifilar, Res_HZ_Icons.HZ10_Fussboden_bifilar.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ11_Fussboden_Meander_mit_rand, Res_HZ_Icons.HZ11_Fussboden_Meander_mit_rand.ToBitmap(), 1, true, true);
            CreateImage(ImageType.HZ12_Fussboden_bifilar_mit_rand, Res_HZ_Icons.HZ12_Fussboden_bifilar_mit_rand.ToBitmap(), 1, true, true);

            //NG
            CreateImage(ImageType.NG_BEGIN, Res_NG_Icons.NG__BEGIN.ToBitmap(), 0, true, true);
            // Gas grid elements follow the TW pattern: single-icon elements set both flags, and
            // the pipe-like shapes get an extra modified icon.
            CreateImage(ImageType.NG_GO_ANGLE_UNKNOWN_DIR, Res_NG_Icons.NG_AngleUnknownDir.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_ANGLE_LEFT, Res_NG_Icons.NG_AngleLeft.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_ANGLE_LEFT, Res_NG_Icons.NG_AngleLeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_ANGLE_RIGHT, Res_NG_Icons.NG_AngleRight.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_ANGLE_RIGHT, Res_NG_Icons.NG_AngleRightMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_FILLER, Res_NG_Icons.NG_Filler.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_FILLER, Res_NG_Icons.NG_FillerMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_FILLERVERT, Res_NG_Icons.NG_FillerVert.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_FILLERVERT, Res_NG_Icons.NG_FillerVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_KNOT_AUTO_LEFT, Res_NG_Icons.NG_Knot_Auto_Left.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_KNOT_AUTO_LEFT, Res_NG_Icons.NG_Knot_Auto_LeftMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_KNOT_AUTO, Res_NG_Icons.NG_Knot_Auto.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_KNOT_AUTO, Res_NG_Icons.NG_Knot_AutoMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_PIPE, Res_NG_Icons.NG_Pipe.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_PIPE, Res_NG_Icons.NG_PipeMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_PIPE_VERT, Res_NG_Icons.NG_PipeVert.ToBitmap(), 0, true, false);
            CreateModifiedImage(ImageType.NG_GO_PIPE_VERT, Res_NG_Icons.NG_PipeVertMOD.ToBitmap(), 0);
            CreateImage(ImageType.NG_GO_ANGLE_USER_LEFT, Res_NG_Icons.NG_AngleUserLeft.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_ANGLE_USER_RIGHT, Res_NG_Icons.NG_AngleUserRight.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_EMPTY, Res_NG_Icons.NG_Empty.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_ERROR, Res_NG_Icons.NG_Error.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_KNOT_USER, Res_NG_Icons.NG_Knot_User.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_STRAND_FILL, Res_NG_Icons.NG_Strand_Fill.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_STRAND_MID, Res_NG_Icons.NG_Strand_Mid.ToBitmap(), 0, true, true);
            CreateImage(ImageType.NG_GO_CLEAR, Res_NG_Icons.NG_Clear.ToBitmap(), 0, true, true);

            // Gas devices on a white background, with all four banks generated from each icon.
            CreateImage(ImageType.NG00_Ventil, Res_NG_Icons.NG00_Ventil.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG02_GasHerdH, Res_NG_Icons.NG02_GasHerdH.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG03_GasHeizHerdHH, Res_NG_Icons.NG03_GasHeizHerdHH.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG04_GasKuehlSchrank, Res_NG_Icons.NG04_GasKuehlSchrank.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG05_GasSteckdose, Res_NG_Icons.NG05_GasSteckdose.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG06_DurchlaufWasserheizer, Res_NG_Icons.NG06_DurchlaufWasserheizer.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG07_UmlaufWasserheizerUWH, Res_NG_Icons.NG07_UmlaufWasserheizerUWH.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG08_VorratsWasserheizerVWH, Res_NG_Icons.NG08_VorratsWasserheizerVWH.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG09_KombiWasserheizer, Res_NG_Icons.NG09_KombiWasserheizer.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG10_GasRaumheizerRH, Res_NG_Icons.NG10_GasRaumheizerRH.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG11_AussenwandGasRaumheizer, Res_NG_Icons.NG11_AussenwandGasRaumheizer.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG12_Heizkessel, Res_NG_Icons.NG12_Heizkessel.ToBitmap(), 1, true, true);
            CreateImage(ImageType.NG13_GasTherme, Res_NG_Icons.NG13_GasTherme.ToBitmap(), 1, true, true);

            //Startbilder
            CreatePreviewImage(ImageSubType.TW_BEGIN, Res__Preview_Bitmaps.TW_WasWarDasNoch, ResString.X_BEGIN);
            // Entries from here on go into g_PreviewImage, not g_Bitmap. CreatePreviewImage
            // derives all four orientations by turning the given bitmap and stores the ResString
            // text as the display name.
            CreatePreviewImage(ImageSubType.TW_ObjektAnschluss, Res__Preview_Bitmaps.TW_ObjektAnschluss, ResString.X_ObjektAnschluss);
            CreatePreviewImage(ImageSubType.TW_Anschlussteil, Res__Preview_Bitmaps.TW_Anschlussteil, ResString.X_Anschlussteil);

            CreatePreviewImage(ImageSubType.TW_Anbohrschelle, Res__Preview_Bitmaps.TW_Anbohrschelle, ResString.X_Anbohrschelle);
            CreatePreviewImage(ImageSubType.TW_Sicherheitsventil, Res__Preview_Bitmaps.TW_Sicherheitsventil, ResString.X_Sicherheitsventil);
            CreatePreviewImage(ImageSubType.TW_RohrTrenner, Res__Preview_Bitmaps.TW_Rohrtrenner, ResString.X_RohrTrenner);

            CreatePreviewImage(ImageSubType.TW_Rohr, Res__Preview_Bitmaps.TW_Rohr, ResString.X_Rohr);
            CreatePreviewImage(ImageSubType.TW_Winkel, Res__Preview_Bitmaps.TW_Winkel, ResString.X_Winkel);
            CreatePreviewImage(ImageSubType.TW_Kreuz, Res__Preview_Bitmaps.TW_Kreuz, ResString.X_Kreuz);
            CreatePreviewImage(ImageSubType.TW_Abzweig, Res__Preview_Bitmaps.TW_Abzweig, ResString.X_Abzweig);

            CreatePreviewImage(ImageSubType.TW_Ventil, Res__Preview_Bitmaps.TW_Ventil, ResString.X_Ventil);
            CreatePreviewImage(ImageSubType.TW_Ventil_Entleerung, Res__Preview_Bitmaps.TW_Ventil_Entleerung, ResString.X_Ventil_Entleerung);
            CreatePreviewImage(ImageSubType.TW_EckVentil, Res__Preview_Bitmaps.TW_Eckventil, ResString.X_EckVentil);
            CreatePreviewImage(ImageSubType.TW_Schieber, Res__Preview_Bitmaps.TW_Schieber, ResString.X_Schieber);
            CreatePreviewImage(ImageSubType.TW_KFRVentil, Res__Preview_Bitmaps.TW_KFRVentil, ResString.X_KFRVentil);
            CreatePreviewImage(ImageSubType.TW_KugelAbsperrVentil, Res__Preview_Bitmaps.TW_KugelAbsperrVentil, ResString.X_KugelAbsperrVentil);
            CreatePreviewImage(ImageSubType.TW_UPAbsperrarmatur, Res__Preview_Bitmaps.TW_UPAbsperrarmatur, ResString.X_UPAbsperrarmatur);

            CreatePreviewImage(ImageSubType.TW_KugelAbsperrHahn, Res__Preview_Bitmaps.TW_KugelAbsperrHahn, ResString.X_KugelAbsperrHahn);

            CreatePreviewImage(ImageSubType.TW_DoppelDose, Res__Preview_Bitmaps.TW_DoppelDose, ResString.X_DoppelDose);
            CreatePreviewImage(ImageSubType.TW_SpuelAbzweig, Res__Preview_Bitmaps.TW_SpuelAbzweig, ResString.X_SpuelAbzweig);

            // Elements with artwork specific to each direction use four CreatePreviewImageText
            // calls. The first call creates the entry with empty slots, and each call fills the
            // slot given by its third argument with its bitmap unturned. The four calls together
            // must cover slots 0 to 3, otherwise the uncovered slot stays null.
            CreatePreviewImageText(ImageSubType.TW_Zaehler, Res__Preview_Bitmaps.TWR_Zaehler, 0, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TW_Zaehler, Res__Preview_Bitmaps.TWO_Zaehler, 1, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TW_Zaehler, Res__Preview_Bitmaps.TWL_Zaehler, 2, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TW_Zaehler, Res__Preview_Bitmaps.TWU_Zaehler, 3, ResString.X_Zaehler);

            CreatePreviewImage(ImageSubType.TW_RohrUnterbrecher, Res__Preview_Bitmaps.TW_RohrUnterbrecher, ResString.X_RohrUnterbrecher);
            CreatePreviewImage(ImageSubType.TW_Rueckflussverh, Res__Preview_Bitmaps.TW_Rueckflussverh, ResString.X_Rueckflussverh);
            CreatePreviewImage(ImageSubType.TW_Unterbrechung, Res__Preview_Bitmaps.TW_Unterbrechung, ResString.X_Unterbrechung);

            CreatePreviewImageText(ImageSubType.TW_Filter, Res__Preview_Bitmaps.TWR_Filter, 0, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TW_Filter, Res__Preview_Bitmaps.TWO_Filter, 1, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TW_Filter, Res__Preview_Bitmaps.TWL_Filter, 2, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TW_Filter, Res__Preview_Bitmaps.TWU_Filter, 3, ResString.X_Filter);

            CreatePreviewImage(ImageSubType.TW_RingLeitungsUnterbrechung, Res__Preview_Bitmaps.TW_RingLeitungsUnterbrechung, ResString.X_Entleerung);
            CreatePreviewImage(ImageSubType.TW_Entleerung, Res__Preview_Bitmaps.TW_Entleerung, ResString.X_Entleerung);
            CreatePreviewImage(ImageSubType.TW_Endstueck, Res__Preview_Bitmaps.TW_Endstueck, ResString.X_Entleerung);

            // Each branch variant is its own subtype with its own four separately drawn slots.
            // They all share one display name, so the name alone does not tell the variants apart.
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig, Res__Preview_Bitmaps.TWR_ZwangsAbzweig, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig, Res__Preview_Bitmaps.TWO_ZwangsAbzweig, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig, Res__Preview_Bitmaps.TWL_ZwangsAbzweig, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig, Res__Preview_Bitmaps.TWU_ZwangsAbzweig, 3, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWR_ZwangsAbzweig2, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWO_ZwangsAbzweig2, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWL_ZwangsAbzweig2, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWU_ZwangsAbzweig2, 3, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWR_ZwangsAbzweig3, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWO_ZwangsAbzweig3, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWL_ZwangsAbzweig3, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWU_ZwangsAbzweig3, 3, ResString.X_ZwangsAbzweig);

            // The dynamic variants are registered in the order 3, 2, plain. Each writes only its
            // own index, so the order has no effect on the result.
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWR_ZwangsAbzweig_dyn3, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWO_ZwangsAbzweig_dyn3, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWL_ZwangsAbzweig_dyn3, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWU_ZwangsAbzweig_dyn3, 3, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWR_ZwangsAbzweig_dyn2, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWO_ZwangsAbzweig_dyn2, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWL_ZwangsAbzweig_dyn2, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWU_ZwangsAbzweig_dyn2, 3, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWR_ZwangsAbzweig_dyn, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWO_ZwangsAbzweig_dyn, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWL_ZwangsAbzweig_dyn, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWU_ZwangsAbzweig_dyn, 3, ResString.X_ZwangsAbzweig);

            CreatePreviewImage(ImageSubType.TW_SpuelAbzweigVentil, Res__Preview_Bitmaps.TW_SpuelAbzweigVentil, ResString.X_SpuelAbzweigVentil);
            // This subtype is registered a second time further down. That later call replaces this
            // entry with a new PreviewImage built from the same bitmap and name, so the end result
            // is the same.
            CreatePreviewImage(ImageSubType.TW_SpuelVentil, Res__Preview_Bitmaps.TW_SpuelVentil, ResString.X_SpuelVentil);

            CreatePreviewImage(ImageSubType.TW_Volumenstrommesser, Res__Preview_Bitmaps.TW_Volumenstrommesser, ResString.X_Volumenstrommesser);

            CreatePreviewImage(ImageSubType.TW_Thermometer, Res__Preview_Bitmaps.TW_Thermometer, ResString.X_Thermometer);

            // Replaces the TW_SpuelVentil entry made above with an equivalent one, because
            // CreatePreviewImage always allocates a new PreviewImage and overwrites the array
            // slot.
            CreatePreviewImage(ImageSubType.TW_SpuelVentil, Res__Preview_Bitmaps.TW_SpuelVentil, ResString.X_SpuelVentil);
            CreatePreviewImage(ImageSubType.TW_SpuelAusblasVentil, Res__Preview_Bitmaps.TW_SpuelAusblasVentil, ResString.X_SpuelAusblasVentil);

            // The water heater entry is drawn separately for each slot from 0 to 3, like the meter
            // and filter entries above, using the R, O, L, U resource order.
            CreatePreviewImageText(ImageSubType.TW_TrinkWErwaermer, Res__Preview_Bitmaps.TWR_TrinkWErwaermer, 0, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TW_TrinkWErwaermer, Res__Preview_Bitmaps.TWO_TrinkWErwaermer, 1, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TW_TrinkWErwaermer, Res__Preview_Bitmaps.TWL_TrinkWErwaermer, 2, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TW_TrinkWErwaermer, Res__Preview_Bitmaps.TWU_TrinkWErwaermer, 3, ResString.X_TrinkWErwaermer);

            CreatePreviewImage(ImageSubType.TW_Brandschutzmanschette, Res__Preview_Bitmaps.TW_Brandschutzmanschette, ResString.X_Brandschutzmanschette);

            CreatePreviewImage(ImageSubType.TW_DruckminderVentil, Res__Preview_Bitmaps.TW_DruckminderVentil, ResString.X_DruckminderVentil);
            CreatePreviewImage(ImageSubType.TW_Nutzungseinheit, Res__Preview_Bitmaps.TW_Nutzungseinheit, ResString.X_Nutzungseinheit);

            //Versorgugnswasser 
            CreatePreviewImage(ImageSubType.TWW_BEGIN, Res__Preview_Bitmaps.TWW_WasWarDasNoch, ResString.X_BEGIN);
            // Warm water entries repeat the cold water set under TWW subtypes, each with its own
            // bitmap resources. A few elements occur only here, such as the DoppelDose left and
            // right variants and the Zirk entries.
            CreatePreviewImage(ImageSubType.TWW_ObjektAnschluss, Res__Preview_Bitmaps.TWW_ObjektAnschluss, ResString.X_ObjektAnschluss);
            CreatePreviewImage(ImageSubType.TWW_Anschlussteil, Res__Preview_Bitmaps.TWW_Anschlussteil, ResString.X_Anschlussteil);

            CreatePreviewImage(ImageSubType.TWW_Sicherheitsventil, Res__Preview_Bitmaps.TWW_Sicherheitsventil, ResString.X_Sicherheitsventil);
            CreatePreviewImage(ImageSubType.TWW_RohrTrenner, Res__Preview_Bitmaps.TWW_Rohrtrenner, ResString.X_RohrTrenner);

            CreatePreviewImage(ImageSubType.TWW_Rohr, Res__Preview_Bitmaps.TWW_Rohr, ResString.X_Rohr);
            CreatePreviewImage(ImageSubType.TWW_Winkel, Res__Preview_Bitmaps.TWW_Winkel, ResString.X_Winkel);
            CreatePreviewImage(ImageSubType.TWW_Kreuz, Res__Preview_Bitmaps.TWW_Kreuz, ResString.X_Kreuz);
            CreatePreviewImage(ImageSubType.TWW_Abzweig, Res__Preview_Bitmaps.TWW_Abzweig, ResString.X_Abzweig);

            CreatePreviewImage(ImageSubType.TWW_Ventil, Res__Preview_Bitmaps.TWW_Ventil, ResString.X_Ventil);
            CreatePreviewImage(ImageSubType.TWW_Ventil_Entleerung, Res__Preview_Bitmaps.TWW_Ventil_Entleerung, ResString.X_Ventil_Entleerung);
            CreatePreviewImage(ImageSubType.TWW_EckVentil, Res__Preview_Bitmaps.TWW_Eckventil, ResString.X_EckVentil);
            CreatePreviewImage(ImageSubType.TWW_Schieber, Res__Preview_Bitmaps.TWW_Schieber, ResString.X_Schieber);
            CreatePreviewImage(ImageSubType.TWW_KFRVentil, Res__Preview_Bitmaps.TWW_KFRVentil, ResString.X_KFRVentil);
            CreatePreviewImage(ImageSubType.TWW_KugelAbsperrVentil, Res__Preview_Bitmaps.TWW_KugelAbsperrVentil, ResString.X_KugelAbsperrVentil);
            CreatePreviewImage(ImageSubType.TWW_UPAbsperrarmatur, Res__Preview_Bitmaps.TWW_UPAbsperrarmatur, ResString.X_UPAbsperrarmatur);

            CreatePreviewImage(ImageSubType.TWW_KugelAbsperrHahn, Res__Preview_Bitmaps.TWW_KugelAbsperrHahn, ResString.X_KugelAbsperrHahn);

            CreatePreviewImage(ImageSubType.TWW_DoppelDose, Res__Preview_Bitmaps.TWW_DoppelDose, ResString.X_DoppelDose);
            // The left and right variants are separate subtypes. Each is a turned set built from
            // its own bitmap and shares the display name of the plain entry.
            CreatePreviewImage(ImageSubType.TWW_DoppelDose_Links, Res__Preview_Bitmaps.TWW_Doppeldose_Links, ResString.X_DoppelDose);
            CreatePreviewImage(ImageSubType.TWW_DoppelDose_Rechts, Res__Preview_Bitmaps.TWW_Doppeldose_Rechts, ResString.X_DoppelDose);
            CreatePreviewImage(ImageSubType.TWW_SpuelAbzweig, Res__Preview_Bitmaps.TWW_SpuelAbzweig, ResString.X_SpuelAbzweig);

            CreatePreviewImageText(ImageSubType.TWW_Zaehler, Res__Preview_Bitmaps.TWWR_Zaehler, 0, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TWW_Zaehler, Res__Preview_Bitmaps.TWWO_Zaehler, 1, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TWW_Zaehler, Res__Preview_Bitmaps.TWWL_Zaehler, 2, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TWW_Zaehler, Res__Preview_Bitmaps.TWWU_Zaehler, 3, ResString.X_Zaehler);

            CreatePreviewImage(ImageSubType.TWW_RohrUnterbrecher, Res__Preview_Bitmaps.TWW_RohrUnterbrecher, ResString.X_RohrUnterbrecher);
            CreatePreviewImage(ImageSubType.TWW_Rueckflussverh, Res__Preview_Bitmaps.TWW_Rueckflussverh, ResString.X_Rueckflussverh);
            CreatePreviewImage(ImageSubType.TWW_Unterbrechung, Res__Preview_Bitmaps.TWW_Unterbrechung, ResString.X_Unterbrechung);

            CreatePreviewImageText(ImageSubType.TWW_Filter, Res__Preview_Bitmaps.TWWR_Filter, 0, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TWW_Filter, Res__Preview_Bitmaps.TWWO_Filter, 1, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TWW_Filter, Res__Preview_Bitmaps.TWWL_Filter, 2, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TWW_Filter, Res__Preview_Bitmaps.TWWU_Filter, 3, ResString.X_Filter);

            CreatePreviewImage(ImageSubType.TWW_Entleerung, Res__Preview_Bitmaps.TWW_Entleerung, ResString.X_Entleerung);
            CreatePreviewImage(ImageSubType.TWW_Endstueck, Res__Preview_Bitmaps.TWW_Endstueck, ResString.X_Endstueck);

            // T-Stück
            CreatePreviewImage(ImageSubType.TWW_ZirkEndeTeiler, Res__Preview_Bitmaps.TWW_ZirkEndeTeiler, ResString.X_Endstueck);

            CreatePreviewImage(ImageSubType.TWW_SpuelAbzweigVentil, Res__Preview_Bitmaps.TWW_SpuelAbzweigVentil, ResString.X_SpuelAbzweigVentil);

            // Warm water branch variants: each has four separately drawn slots, and all appear
            // under one display name.
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig, Res__Preview_Bitmaps.TWWR_ZwangsAbzweig, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig, Res__Preview_Bitmaps.TWWO_ZwangsAbzweig, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig, Res__Preview_Bitmaps.TWWL_ZwangsAbzweig, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig, Res__Preview_Bitmaps.TWWU_ZwangsAbzweig, 3, ResString.X_ZwangsAbzweig);

            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWWR_ZwangsAbzweig2, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWWO_ZwangsAbzweig2, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWWL_ZwangsAbzweig2, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig2, Res__Preview_Bitmaps.TWWU_ZwangsAbzweig2, 3, ResString.X_ZwangsAbzweig);

            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWWR_ZwangsAbzweig3, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWWO_ZwangsAbzweig3, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWWL_ZwangsAbzweig3, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig3, Res__Preview_Bitmaps.TWWU_ZwangsAbzweig3, 3, ResString.X_ZwangsAbzweig);

            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWWR_ZwangsAbzweig_dyn2, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWWO_ZwangsAbzweig_dyn2, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWWL_ZwangsAbzweig_dyn2, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn2, Res__Preview_Bitmaps.TWWU_ZwangsAbzweig_dyn2, 3, ResString.X_ZwangsAbzweig);

            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWWR_ZwangsAbzweig_dyn3, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWWO_ZwangsAbzweig_dyn3, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWWL_ZwangsAbzweig_dyn3, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn3, Res__Preview_Bitmaps.TWWU_ZwangsAbzweig_dyn3, 3, ResString.X_ZwangsAbzweig);

            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWWR_ZwangsAbzweig_dyn, 0, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWWO_ZwangsAbzweig_dyn, 1, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWWL_ZwangsAbzweig_dyn, 2, ResString.X_ZwangsAbzweig);
            CreatePreviewImageText(ImageSubType.TWW_ZwangsAbzweig_dyn, Res__Preview_Bitmaps.TWWU_ZwangsAbzweig_dyn, 3, ResString.X_ZwangsAbzweig);

            CreatePreviewImageText(ImageSubType.TWW_TrinkWErwaermer, Res__Preview_Bitmaps.TWWR_TrinkWErwaermer, 0, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TWW_TrinkWErwaermer, Res__Preview_Bitmaps.TWWO_TrinkWErwaermer, 1, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TWW_TrinkWErwaermer, Res__Preview_Bitmaps.TWWL_TrinkWErwaermer, 2, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TWW_TrinkWErwaermer, Res__Preview_Bitmaps.TWWU_TrinkWErwaermer, 3, ResString.X_TrinkWErwaermer);

            //--->
            CreatePreviewImage(ImageSubType.TWW_Brandschutzmanschette, Res__Preview_Bitmaps.TWW_Brandschutzmanschette, ResString.X_Brandschutzmanschette);

            // The slot that receives each bitmap is set only by the index argument. Here slot 0
            // gets the TWWL resource and slot 1 the TWWR resource, whereas the water heater above
            // puts its TWWR resource in slot 0. getBitmap returns whatever each slot received, so
            // the picture behind a slot number depends on the resource assigned to it.
            CreatePreviewImageText(ImageSubType.TWW_AnbindungZirkulation, Res__Preview_Bitmaps.TWWL_AnbindungZirkulation, 0, ResString.X_AnbindungZirkulation);
            CreatePreviewImageText(ImageSubType.TWW_AnbindungZirkulation, Res__Preview_Bitmaps.TWWR_AnbindungZirkulation, 1, ResString.X_AnbindungZirkulation);
            CreatePreviewImageText(ImageSubType.TWW_AnbindungZirkulation, Res__Preview_Bitmaps.TWWO_AnbindungZirkulation, 2, ResString.X_AnbindungZirkulation);
            CreatePreviewImageText(ImageSubType.TWW_AnbindungZirkulation, Res__Preview_Bitmaps.TWWU_AnbindungZirkulation, 3, ResString.X_AnbindungZirkulation);

            // Separate L and R subtypes, each a turned set from a single bitmap, alongside the
            // separately drawn four-slot entry above.
            CreatePreviewImage(ImageSubType.TWW_AnbindungZirkulationL, Res__Preview_Bitmaps.TWW_AnbindungZirkulationL, ResString.X_AnbindungZirkulation);
            CreatePreviewImage(ImageSubType.TWW_AnbindungZirkulationR, Res__Preview_Bitmaps.TWW_AnbindungZirkulationR, ResString.X_AnbindungZirkulation);

            // Same slot assignment as the entry above: the L resource in slot 0, R in slot 1, O in
            // slot 2 and U in slot 3.
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWWL_ZirkInlinerAnfang, 0, ResString.X_ZirkInlinerAnfang);
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWWR_ZirkInlinerAnfang, 1, ResString.X_ZirkInlinerAnfang);
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWWO_ZirkInlinerAnfang, 2, ResString.X_ZirkInlinerAnfang);
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWWU_ZirkInlinerAnfang, 3, ResString.X_ZirkInlinerAnfang);

            // EndeDG is drawn separately for each slot in the same L, R, O, U order, and it shows
            // the Kopf display name rather than one of its own.
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWWL_ZirkInlinerEndeDG, 0, ResString.X_ZirkInlinerKopf);
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWWR_ZirkInlinerEndeDG, 1, ResString.X_ZirkInlinerKopf);
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWWO_ZirkInlinerEndeDG, 2, ResString.X_ZirkInlinerKopf);
            CreatePreviewImageText(ImageSubType.TWW_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWWU_ZirkInlinerEndeDG, 3, ResString.X_ZirkInlinerKopf);

            CreatePreviewImage(ImageSubType.TWW_DruckminderVentil, Res__Preview_Bitmaps.TWW_DruckminderVentil, ResString.X_DruckminderVentil);
            CreatePreviewImage(ImageSubType.TWW_Nutzungseinheit, Res__Preview_Bitmaps.TWW_Nutzungseinheit, ResString.X_Nutzungseinheit);
            // Both Ende entries are turned sets and share the Kopf display name with EndeDG.
            CreatePreviewImage(ImageSubType.TWW_ZirkInlinerEnde, Res__Preview_Bitmaps.TWW_ZirkInlinerEnde, ResString.X_ZirkInlinerKopf);
            CreatePreviewImage(ImageSubType.TWW_ZirkInlinerEnde2, Res__Preview_Bitmaps.TWW_ZirkInlinerEnde2, ResString.X_ZirkInlinerKopf);
            CreatePreviewImage(ImageSubType.TWW_ZirkBypass, Res__Preview_Bitmaps.TWW_ZirkBypass, ResString.X_ZirkBypass);

            //Zirkulation
            CreatePreviewImage(ImageSubType.TWZ_BEGIN, Res__Preview_Bitmaps.TWZ_WasWarDasNoch, ResString.X_BEGIN);

            // Circulation subtypes, built the same way with TWZ resources; the entries here are
            // turned sets from one bitmap each.
            CreatePreviewImage(ImageSubType.TWZ_Rohr, Res__Preview_Bitmaps.TWZ_Rohr, ResString.X_Rohr);
            CreatePreviewImage(ImageSubType.TWZ_Winkel, Res__Preview_Bitmaps.TWZ_Winkel, ResString.X_Winkel);
            CreatePreviewImage(ImageSubType.TWZ_Kreuz, Res__Preview_Bitmaps.TWZ_Kreuz, ResString.X_Kreuz);
            CreatePreviewImage(ImageSubType.TWZ_Abzweig, Res__Preview_Bitmaps.TWZ_Abzweig, ResString.X_Abzweig);

            CreatePreviewImage(ImageSubType.TWZ_Ventil, Res__Preview_Bitmaps.TWZ_Ventil, ResString.X_Ventil);
            CreatePreviewImage(ImageSubType.TWZ_Ventil_Entleerung, Res__Preview_Bitmaps.TWZ_Ventil_Entleerung, ResString.X_Ventil_Entleerung);
            CreatePreviewImage(ImageSubType.TWZ_EckVentil, Res__Preview_Bitmaps.TWZ_Eckventil, ResString.X_EckVentil);
            CreatePreviewImage(ImageSubType.TWZ_Schieber, Res__Preview_Bitmaps.TWZ_Schieber, ResString.X_Schieber);
            CreatePreviewImage(ImageSubType.TWZ_KFRVentil, Res__Preview_Bitmaps.TWZ_KFRVentil, ResString.X_KFRVentil);
            CreatePreviewImage(ImageSubType.TWZ_KugelAbsperrVentil, Res__Preview_Bitmaps.TWZ_KugelAbsperrVentil, ResString.X_KugelAbsperrVentil);
            CreatePreviewImage(ImageSubType.TWZ_UPAbsperrarmatur, Res__Preview_Bitmaps.TWZ_UPAbsperrarmatur, ResString.X_UPAbsperrarmatur);

            CreatePreviewImage(ImageSubType.TWZ_KugelAbsperrHahn, Res__Preview_Bitmaps.TWZ_KugelAbsperrHahn, ResString.X_KugelAbsperrHahn);


            //Zirkulation
            CreatePreviewImageText(ImageSubType.TWZ_Zaehler, Res__Preview_Bitmaps.TWZR_Zaehler, 0, ResString.X_Zaehler);
            // The circulation meter goes back to the R, O, L, U resource order across slots 0 to
            // 3.
            CreatePreviewImageText(ImageSubType.TWZ_Zaehler, Res__Preview_Bitmaps.TWZO_Zaehler, 1, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TWZ_Zaehler, Res__Preview_Bitmaps.TWZL_Zaehler, 2, ResString.X_Zaehler);
            CreatePreviewImageText(ImageSubType.TWZ_Zaehler, Res__Preview_Bitmaps.TWZU_Zaehler, 3, ResString.X_Zaehler);

            CreatePreviewImage(ImageSubType.TWZ_RohrUnterbrecher, Res__Preview_Bitmaps.TWZ_RohrUnterbrecher, ResString.X_RohrUnterbrecher);
            CreatePreviewImage(ImageSubType.TWZ_Rueckflussverh, Res__Preview_Bitmaps.TWZ_Rueckflussverh, ResString.X_Rueckflussverh);
            CreatePreviewImage(ImageSubType.TWZ_Unterbrechung, Res__Preview_Bitmaps.TWZ_Unterbrechung, ResString.X_Unterbrechung);

            CreatePreviewImageText(ImageSubType.TWZ_Filter, Res__Preview_Bitmaps.TWZR_Filter, 0, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TWZ_Filter, Res__Preview_Bitmaps.TWZO_Filter, 1, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TWZ_Filter, Res__Preview_Bitmaps.TWZL_Filter, 2, ResString.X_Filter);
            CreatePreviewImageText(ImageSubType.TWZ_Filter, Res__Preview_Bitmaps.TWZU_Filter, 3, ResString.X_Filter);

            //Links
            CreatePreviewImageText(ImageSubType.TWZ_AnbindungZirkulation, Res__Preview_Bitmaps.TWZL_AnbindungZirkulation, 0, ResString.X_AnbindungZirkulation);
            // As in the warm water connection entry, slot 0 takes the L resource here and slot 1
            // the R resource.
            CreatePreviewImageText(ImageSubType.TWZ_AnbindungZirkulation, Res__Preview_Bitmaps.TWZR_AnbindungZirkulation, 1, ResString.X_AnbindungZirkulation);
            CreatePreviewImageText(ImageSubType.TWZ_AnbindungZirkulation, Res__Preview_Bitmaps.TWZO_AnbindungZirkulation, 2, ResString.X_AnbindungZirkulation);
            CreatePreviewImageText(ImageSubType.TWZ_AnbindungZirkulation, Res__Preview_Bitmaps.TWZU_AnbindungZirkulation, 3, ResString.X_AnbindungZirkulation);

            CreatePreviewImage(ImageSubType.TWZ_AnbindungZirkulationL, Res__Preview_Bitmaps.TWZ_AnbindungZirkulationL, ResString.X_AnbindungZirkulation);
            CreatePreviewImage(ImageSubType.TWZ_AnbindungZirkulationR, Res__Preview_Bitmaps.TWZ_AnbindungZirkulationR, ResString.X_AnbindungZirkulation);

            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWZL_ZirkInlinerAnfang, 0, ResString.X_ZirkInlinerAnfang);
            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWZR_ZirkInlinerAnfang, 1, ResString.X_ZirkInlinerAnfang);
            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWZO_ZirkInlinerAnfang, 2, ResString.X_ZirkInlinerAnfang);
            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerAnfang, Res__Preview_Bitmaps.TWZU_ZirkInlinerAnfang, 3, ResString.X_ZirkInlinerAnfang);

            CreatePreviewImage(ImageSubType.TWZ_Entleerung, Res__Preview_Bitmaps.TWZ_Entleerung, ResString.X_Entleerung);

            CreatePreviewImageText(ImageSubType.TWZ_TrinkWErwaermer, Res__Preview_Bitmaps.TWZR_TrinkWErwaermer, 0, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TWZ_TrinkWErwaermer, Res__Preview_Bitmaps.TWZO_TrinkWErwaermer, 1, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TWZ_TrinkWErwaermer, Res__Preview_Bitmaps.TWZL_TrinkWErwaermer, 2, ResString.X_TrinkWErwaermer);
            CreatePreviewImageText(ImageSubType.TWZ_TrinkWErwaermer, Res__Preview_Bitmaps.TWZU_TrinkWErwaermer, 3, ResString.X_TrinkWErwaermer);

            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWZL_ZirkInlinerEndeDG, 0, ResString.X_ZirkInlinerKopf);
            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWZR_ZirkInlinerEndeDG, 1, ResString.X_ZirkInlinerKopf);
            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWZO_ZirkInlinerEndeDG, 2, ResString.X_ZirkInlinerKopf);
            CreatePreviewImageText(ImageSubType.TWZ_ZirkInlinerEndeDG, Res__Preview_Bitmaps.TWZU_ZirkInlinerEndeDG, 3, ResString.X_ZirkInlinerKopf);

            CreatePreviewImage(ImageSubType.TWZ_ZirkEndeTeiler, Res__Preview_Bitmaps.TWZ_ZirkEndeTeiler, ResString.X_Endstueck);
            CreatePreviewImage(ImageSubType.TWZ_StrangRegulationsVentil, Res__Preview_Bitmaps.TWZ_StrangRegulationsVentil, ResString.X_StrangRegulationsVentil);
            // Chooses the display names for two circulation valve entries. String equality here is
            // ordinal and case-sensitive, and a null g_strManufacturer simply compares unequal.
            // The else branch therefore applies unless the field holds exactly this text before
            // the constructor runs.
            if (g_strManufacturer == "GARLENOR")
            {
                // Uses the same bitmaps as the else branch; only the ResString texts differ.
                CreatePreviewImage(ImageSubType.TWZ_StrangRegAutoVentil, Res__Preview_Bitmaps.TWZ_StrangRegAutoVentil, ResString.X_GARLENOR_StrangRegAutoVentil);
                CreatePreviewImage(ImageSubType.TWZ_StrangStockwerksVentil, Res__Preview_Bitmaps.TWZ_StrangStockwerksVentil, ResString.X_GARLENOR_StrangStockwerksVentil);
            }
            else
            {
                CreatePreviewImage(ImageSubType.TWZ_StrangRegAutoVentil, Res__Preview_Bitmaps.TWZ_StrangRegAutoVentil, ResString.X_StrangRegAutoVentil);
                CreatePreviewImage(ImageSubType.TWZ_StrangStockwerksVentil, Res__Preview_Bitmaps.TWZ_StrangStockwerksVentil, ResString.X_StrangStockwerksVentil);
            }

            CreatePreviewImage(ImageSubType.TWZ_ZirkInlinerEnde, Res__Preview_Bitmaps.TWZ_ZirkInlinerEnde, ResString.X_ZirkInlinerKopf);
            CreatePreviewImage(ImageSubType.TWZ_ZirkInlinerEnde2, Res__Preview_Bitmaps.TWZ_ZirkInlinerEnde2, ResString.X_ZirkInlinerKopf);
            CreatePreviewImage(ImageSubType.TWZ_ZirkBypass, Res__Preview_Bitmaps.TWZ_ZirkBypass, ResString.X_ZirkBypass);
            CreatePreviewImage(ImageSubType.TWZ_Pumpe, Res__Preview_Bitmaps.TWZ_Pumpe, ResString.X_Pumpe);
            CreatePreviewImage(ImageSubType.TWZ_Brandschutzmanschette, Res__Preview_Bitmaps.TWZ_Brandschutzmanschette, ResString.X_Brandschutzmanschette);

            //<---    

            //Abwasser

            CreatePreviewImage(ImageSubType.AW_BEGIN, Res__Preview_Bitmaps.AW_WasWarDasNoch, ResString.X_BEGIN);
            // Waste water preview set. Some bitmaps here are reused under different subtypes, so
            // changing one resource can affect more than one subtype.
            CreatePreviewImage(ImageSubType.AW_AnbindungKanal, Res__Preview_Bitmaps.AW_Anbindungskanal, ResString.X_AnbindungKanal);
            CreatePreviewImage(ImageSubType.AW_ObjektAnschluss, Res__Preview_Bitmaps.AW_ObjektAnschluss, ResString.X_ObjektAnschluss);
            CreatePreviewImage(ImageSubType.AW_Anschlussteil, Res__Preview_Bitmaps.AW_Anschlussteil, ResString.X_Anschlussteil);

            // Straight, buried and FL pipe variants, each a separate turned set. RW and MW further
            // down repeat this trio with their own resources.
            CreatePreviewImage(ImageSubType.AW_Rohr, Res__Preview_Bitmaps.AW_Rohr, ResString.X_Rohrgerade);
            CreatePreviewImage(ImageSubType.AW_Rohrerdverlegt, Res__Preview_Bitmaps.AW_Rohrerdverlegt, ResString.X_Rohrerdverlegt);
            CreatePreviewImage(ImageSubType.AW_RohrFL, Res__Preview_Bitmaps.AW_RohrFL, ResString.X_RohrFL);

            CreatePreviewImage(ImageSubType.AW_Brandschutzmanschette, Res__Preview_Bitmaps.AW_Brandschutzmanschette, ResString.X_Brandschutzmanschette);
            CreatePreviewImage(ImageSubType.AW_Kupplung, Res__Preview_Bitmaps.AW_Kupplung, ResString.X_Kupplung);
            CreatePreviewImage(ImageSubType.AW_Uebergang_innen_aussen, Res__Preview_Bitmaps.AW_Uebergang_innen_aussen, ResString.X_Uebergang_innen_aussen);
            CreatePreviewImage(ImageSubType.AW_Schacht, Res__Preview_Bitmaps.AW_Schacht, ResString.X_Schacht);

            CreatePreviewImage(ImageSubType.AW_Winkel2x45, Res__Preview_Bitmaps.AW_Winkel2x45, ResString.X_Winkel2x45);
            CreatePreviewImage(ImageSubType.AW_Bogen, Res__Preview_Bitmaps.AW_Bogen, ResString.X_Bogen);
            CreatePreviewImage(ImageSubType.AW_Winkel, Res__Preview_Bitmaps.AW_Winkel, ResString.X_Bogen);
            CreatePreviewImage(ImageSubType.AW_Winkel45, Res__Preview_Bitmaps.AW_Winkel45, ResString.X_Winkel45);
            // Slot 0 gets the R resource, slot 1 the O resource, slot 2 the L resource and slot 3
            // the U resource, each stored unturned.
            CreatePreviewImageText(ImageSubType.AW_Abzweig45, Res__Preview_Bitmaps.AWR_Abzweig45, 0, ResString.X_Abzweig45);
            CreatePreviewImageText(ImageSubType.AW_Abzweig45, Res__Preview_Bitmaps.AWO_Abzweig45, 1, ResString.X_Abzweig45);
            CreatePreviewImageText(ImageSubType.AW_Abzweig45, Res__Preview_Bitmaps.AWL_Abzweig45, 2, ResString.X_Abzweig45);
            CreatePreviewImageText(ImageSubType.AW_Abzweig45, Res__Preview_Bitmaps.AWU_Abzweig45, 3, ResString.X_Abzweig45);
            // Built from the same AWO resource that fills slot 1 of AW_Abzweig45, but through
            // CreatePreviewImage. Slot 0 is therefore that bitmap as drawn, and slots 1 to 3 are
            // turned copies of it.
            CreatePreviewImage(ImageSubType.AW_AbzweigBogen, Res__Preview_Bitmaps.AWO_Abzweig45, ResString.X_AbzweigBogen);

            CreatePreviewImage(ImageSubType.AW_Abzweig, Res__Preview_Bitmaps.AW_Abzweig, ResString.X_Abzweig);
            CreatePreviewImage(ImageSubType.AW_DoppelDose, Res__Preview_Bitmaps.AW_DoppelDose, ResString.X_DoppelDose);
            CreatePreviewImage(ImageSubType.AW_Kreuz, Res__Preview_Bitmaps.AW_Kreuz, ResString.X_Kreuz);
            CreatePreviewImage(ImageSubType.AW_Hosenrohr, Res__Preview_Bitmaps.AW_Hosenrohr, ResString.X_Hosenrohr);
            CreatePreviewImage(ImageSubType.AW_KreuzFL, Res__Preview_Bitmaps.AW_KreuzFL, ResString.X_KreuzFL);
            CreatePreviewImage(ImageSubType.AW_Unterbrechung, Res__Preview_Bitmaps.AW_Unterbrechung, ResString.X_Unterbrechung);
            CreatePreviewImage(ImageSubType.AW_Reinigungsoeffnung_rund, Res__Preview_Bitmaps.AW_Reinigungsoeffnung_rund, ResString.X_Reinigungsoeffnung_rund);
            CreatePreviewImage(ImageSubType.AW_Reinigungsoeffnung_eckig, Res__Preview_Bitmaps.AW_Reinigungsoeffnung_eckig, ResString.X_Reinigungsoeffnung_eckig);

            // Two entries drawn separately for each of their four slots; the three-way variants
            // below are turned sets instead.
            CreatePreviewImageText(ImageSubType.AW_AnbindungLueftung2, Res__Preview_Bitmaps.AWR_AnbindungLueftung2, 0, ResString.X_AnbindungLueftung2);
            CreatePreviewImageText(ImageSubType.AW_AnbindungLueftung2, Res__Preview_Bitmaps.AWO_AnbindungLueftung2, 1, ResString.X_AnbindungLueftung2);
            CreatePreviewImageText(ImageSubType.AW_AnbindungLueftung2, Res__Preview_Bitmaps.AWL_AnbindungLueftung2, 2, ResString.X_AnbindungLueftung2);
            CreatePreviewImageText(ImageSubType.AW_AnbindungLueftung2, Res__Preview_Bitmaps.AWU_AnbindungLueftung2, 3, ResString.X_AnbindungLueftung2);
            CreatePreviewImageText(ImageSubType.AW_Anbindung90Lueftung2, Res__Preview_Bitmaps.AWR_Anbindung90Lueftung2, 0, ResString.X_Anbindung90Lueftung2);
            CreatePreviewImageText(ImageSubType.AW_Anbindung90Lueftung2, Res__Preview_Bitmaps.AWO_Anbindung90Lueftung2, 1, ResString.X_Anbindung90Lueftung2);
            CreatePreviewImageText(ImageSubType.AW_Anbindung90Lueftung2, Res__Preview_Bitmaps.AWL_Anbindung90Lueftung2, 2, ResString.X_Anbindung90Lueftung2);
            CreatePreviewImageText(ImageSubType.AW_Anbindung90Lueftung2, Res__Preview_Bitmaps.AWU_Anbindung90Lueftung2, 3, ResString.X_Anbindung90Lueftung2);

            CreatePreviewImage(ImageSubType.AW_AnbindungLueftung3, Res__Preview_Bitmaps.AW_AnbindungLueftung3, ResString.X_AnbindungLueftung3);
            CreatePreviewImage(ImageSubType.AW_Anbindung90Lueftung3, Res__Preview_Bitmaps.AW_Anbindung90Lueftung3, ResString.X_Anbindung90Lueftung3);

            //<---
            //Lueftung
            CreatePreviewImage(ImageSubType.L_BEGIN, Res__Preview_Bitmaps.L_WasWarDasNoch, ResString.X_BEGIN);

            // L subtypes, all turned sets. Unlike AW, the AnbindungLueftung2 entries here are
            // built from one bitmap each rather than drawn separately per slot.
            CreatePreviewImage(ImageSubType.L_Rohr, Res__Preview_Bitmaps.L_Rohr, ResString.X_Rohr);
            CreatePreviewImage(ImageSubType.L_HauptLueftung, Res__Preview_Bitmaps.L_HauptLueftung, ResString.X_HauptLueftung);
            CreatePreviewImage(ImageSubType.L_Brandschutzmanschette, Res__Preview_Bitmaps.L_Brandschutzmanschette, ResString.X_Brandschutzmanschette);
            CreatePreviewImage(ImageSubType.L_Kupplung, Res__Preview_Bitmaps.L_Kupplung, ResString.X_Kupplung);
            CreatePreviewImage(ImageSubType.L_Reinigungsoeffnung_rund, Res__Preview_Bitmaps.L_Reinigungsoeffnung_rund, ResString.X_Reinigungsoeffnung_rund);
            CreatePreviewImage(ImageSubType.L_Reinigungsoeffnung_eckig, Res__Preview_Bitmaps.L_Reinigungsoeffnung_eckig, ResString.X_Reinigungsoeffnung_eckig);

            CreatePreviewImage(ImageSubType.L_AnbindungLueftung2, Res__Preview_Bitmaps.L_AnbindungLueftung2, ResString.X_AnbindungLueftung2);
            CreatePreviewImage(ImageSubType.L_Anbindung90Lueftung2, Res__Preview_Bitmaps.L_Anbindung90Lueftung2, ResString.X_Anbindung90Lueftung2);

            CreatePreviewImage(ImageSubType.L_AnbindungLueftung3, Res__Preview_Bitmaps.L_AnbindungLueftung3, ResString.X_AnbindungLueftung3);
            CreatePreviewImage(ImageSubType.L_Anbindung90Lueftung3, Res__Preview_Bitmaps.L_Anbindung90Lueftung3, ResString.X_Anbindung90Lueftung3);
            //<---

            // Regenwasser
            CreatePreviewImage(ImageSubType.RW_BEGIN, Res__Preview_Bitmaps.RW_Rohr, ResString.X_BEGIN);

            // RW_BEGIN above uses this same RW_Rohr resource. Both entries get independent turned
            // copies, so the begin preview looks like the straight pipe.
            CreatePreviewImage(ImageSubType.RW_Rohr, Res__Preview_Bitmaps.RW_Rohr, ResString.X_Rohrgerade);
            CreatePreviewImage(ImageSubType.RW_Rohrerdverlegt, Res__Preview_Bitmaps.RW_Rohrerdverlegt, ResString.X_Rohrerdverlegt);
            CreatePreviewImage(ImageSubType.RW_RohrFL, Res__Preview_Bitmaps.RW_RohrFL, ResString.X_RohrFL);

            // Mischwasser
            CreatePreviewImage(ImageSubType.MW_BEGIN, Res__Preview_Bitmaps.MW_Rohr, ResString.X_BEGIN);

            // MW follows the RW layout; its begin entry also reuses the straight pipe bitmap.
            CreatePreviewImage(ImageSubType.MW_Rohr, Res__Preview_Bitmaps.MW_Rohr, ResString.X_Rohrgerade);
            CreatePreviewImage(ImageSubType.MW_Rohrerdverlegt, Res__Preview_Bitmaps.MW_Rohrerdverlegt, ResString.X_Rohrerdverlegt);
            CreatePreviewImage(ImageSubType.MW_RohrFL, Res__Preview_Bitmaps.MW_RohrFL, ResString.X_RohrFL);

            //Vorlauf
            CreatePreviewImage(ImageSubType.VL_BEGIN, Res__Preview_Bitmaps.VL_WasWarDasNoch, ResString.X_BEGIN);
            // VL subtypes, all turned sets; most have an RL counterpart below built from the
            // matching RL resource.
            CreatePreviewImage(ImageSubType.VL_ObjektAnschluss, Res__Preview_Bitmaps.VL_ObjektAnschluss, ResString.X_Anschlussteil);
            CreatePreviewImage(ImageSubType.VL_Teilprojekt, Res__Preview_Bitmaps.VL_Teilprojekt, ResString.X_Anschlussteil);
            CreatePreviewImage(ImageSubType.VL_Rohr_Verbraucherkreis, Res__Preview_Bitmaps.VL_Rohr_Verbraucherkreis, ResString.X_Rohr_Verbraucherkreis);
            CreatePreviewImage(ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Res__Preview_Bitmaps.VL_Rohr_Erzeuger_Verteilerkreis, ResString.X_Rohr_Erzeuger_Verteilerkreis);
            CreatePreviewImage(ImageSubType.VL_Rohr_Kesselkreis, Res__Preview_Bitmaps.VL_Rohr_Kesselkreis, ResString.X_Rohr_Kesselkreis);
            CreatePreviewImage(ImageSubType.VL_Rohr_Unterbrechung, Res__Preview_Bitmaps.VL_Rohr_Unterbrechung, ResString.X_Rohr_Unterbrechung);

            CreatePreviewImage(ImageSubType.VL_Winkel, Res__Preview_Bitmaps.VL_Winkel, ResString.X_Winkel);
            CreatePreviewImage(ImageSubType.VL_Abzweig, Res__Preview_Bitmaps.VL_Abzweig, ResString.X_Abzweig);
            CreatePreviewImage(ImageSubType.VL_Kreuzstueck, Res__Preview_Bitmaps.VL_Kreuzstueck, ResString.X_Kreuzstueck);
            CreatePreviewImage(ImageSubType.VL_Ruecklaufverschraubung_statisch, Res__Preview_Bitmaps.VL_Ruecklaufverschraubung_statisch, ResString.X_Ruecklaufverschraubung_statisch);

            CreatePreviewImage(ImageSubType.VL_Thermostatventil, Res__Preview_Bitmaps.VL_Thermostatventil, ResString.X_Thermostatventil);
            // Reuses the VL_Thermostatventil bitmap with its own display name, so both entries
            // look identical in previews and differ only in their text.
            CreatePreviewImage(ImageSubType.VL_VVThermostatventil, Res__Preview_Bitmaps.VL_Thermostatventil, ResString.X_VVThermostatventil);

            CreatePreviewImage(ImageSubType.VL_Absperrung, Res__Preview_Bitmaps.VL_Absperrung, ResString.X_Absperrung);

            CreatePreviewImage(ImageSubType.VL_3_Wege_Mischer, Res__Preview_Bitmaps.VL_3_Wege_Mischer, ResString.X_3_Wege_Mischer);

            CreatePreviewImage(ImageSubType.VL_AbsperrungTrennend, Res__Preview_Bitmaps.VL_AbsperrungTrennend, ResString.X_AbsperrungTrennend);
            CreatePreviewImage(ImageSubType.VL_Strangregulierventil, Res__Preview_Bitmaps.VL_Strangregulierventil, ResString.X_StrangRegulationsVentil);
            CreatePreviewImage(ImageSubType.VL_Kessel, Res__Preview_Bitmaps.VL_Kessel, ResString.X_Kessel);
            CreatePreviewImage(ImageSubType.VL_Sicherheitsventil, Res__Preview_Bitmaps.VL_Sicherheitsventil, ResString.X_Sicherheitsventil);
            CreatePreviewImage(ImageSubType.VL_Manometer, Res__Preview_Bitmaps.VL_Manometer, ResString.X_Manometer);
            CreatePreviewImage(ImageSubType.VL_Entleerung, Res__Preview_Bitmaps.VL_Entleerung, ResString.X_Entleerung);
            CreatePreviewImage(ImageSubType.VL_Ausdehnungsgefaess_geschlossen, Res__Preview_Bitmaps.VL_Ausdehnungsgefaess_geschlossen, ResString.X_Ausdehnungsgefaess_geschlossen);
            CreatePreviewImage(ImageSubType.VL_Pumpe, Res__Preview_Bitmaps.VL_Pumpe, ResString.X_Pumpe);
            CreatePreviewImage(ImageSubType.VL_Rueckschlagklappe_Schwerkraftbremse, Res__Preview_Bitmaps.VL_Rueckschlagklappe_Schwerkraftbremse, ResString.X_Rueckschlagklappe_Schwerkraftbremse);
            CreatePreviewImage(ImageSubType.VL_Volumenstromregler, Res__Preview_Bitmaps.VL_Volumenstromregler, ResString.X_Volumenstromregler);
            //Ruecklauf
            CreatePreviewImage(ImageSubType.RL_BEGIN, Res__Preview_Bitmaps.RL_WasWarDasNoch, ResString.X_BEGIN);
            // RL subtypes mirror VL with RL resources. RL_VVThermostatventil has a bitmap of its
            // own, and RL_Differenzdruckventil has no VL counterpart.
            CreatePreviewImage(ImageSubType.RL_ObjektAnschluss, Res__Preview_Bitmaps.RL_ObjektAnschluss, ResString.X_ObjektAnschluss);
            CreatePreviewImage(ImageSubType.RL_Teilprojekt, Res__Preview_Bitmaps.RL_Teilprojekt, ResString.X_Anschlussteil);
            CreatePreviewImage(ImageSubType.RL_Rohr_Verbraucherkreis, Res__Preview_Bitmaps.RL_Rohr_Verbraucherkreis, ResString.X_Rohr_Verbraucherkreis);
            CreatePreviewImage(ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Res__Preview_Bitmaps.RL_Rohr_Erzeuger_Verteilerkreis, ResString.X_Rohr_Erzeuger_Verteilerkreis);
            CreatePreviewImage(ImageSubType.RL_Rohr_Kesselkreis, Res__Preview_Bitmaps.RL_Rohr_Kesselkreis, ResString.X_Rohr_Kesselkreis);
            CreatePreviewImage(ImageSubType.RL_Rohr_Unterbrechung, Res__Preview_Bitmaps.RL_Rohr_Unterbrechung, ResString.X_Rohr_Unterbrechung);
            CreatePreviewImage(ImageSubType.RL_Winkel, Res__Preview_Bitmaps.RL_Winkel, ResString.X_Winkel);
            CreatePreviewImage(ImageSubType.RL_Abzweig, Res__Preview_Bitmaps.RL_Abzweig, ResString.X_Abzweig);
            CreatePreviewImage(ImageSubType.RL_Kreuzstueck, Res__Preview_Bitmaps.RL_Kreuzstueck, ResString.X_Kreuzstueck);
            CreatePreviewImage(ImageSubType.RL_Ruecklaufverschraubung_statisch, Res__Preview_Bitmaps.RL_Ruecklaufverschraubung_statisch, ResString.X_Ruecklaufverschraubung_statisch);

            CreatePreviewImage(ImageSubType.RL_Thermostatventil, Res__Preview_Bitmaps.RL_Thermostatventil, ResString.X_Thermostatventil);
            CreatePreviewImage(ImageSubType.RL_VVThermostatventil, Res__Preview_Bitmaps.RL_VVThermostatventil, ResString.X_VVThermostatventil);

            CreatePreviewImage(ImageSubType.RL_Absperrung, Res__Preview_Bitmaps.RL_Absperrung, ResString.X_Absperrung);
            CreatePreviewImage(ImageSubType.RL_AbsperrungTrennend, Res__Preview_Bitmaps.RL_AbsperrungTrennend, ResString.X_AbsperrungTrennend);
            CreatePreviewImage(ImageSubType.RL_3_Wege_Mischer, Res__Preview_Bitmaps.RL_3_Wege_Mischer, ResString.X_3_Wege_Mischer);

            CreatePreviewImage(ImageSubType.RL_Strangregulierventil, Res__Preview_Bitmaps.RL_Strangregulierventil, ResString.X_StrangRegulationsVentil);
            CreatePreviewImage(ImageSubType.RL_Differenzdruckventil, Res__Preview_Bitmaps.RL_Differenzdruckventil, ResString.X_Differenzdruckventil);
            CreatePreviewImage(ImageSubType.RL_Kessel, Res__Preview_Bitmaps.RL_Kessel, ResString.X_Kessel);
            CreatePreviewImage(ImageSubType.RL_Sicherheitsventil, Res__Preview_Bitmaps.RL_Sicherheitsventil, ResString.X_Sicherheitsventil);
            CreatePreviewImage(ImageSubType.RL_Manometer, Res__Preview_Bitmaps.RL_Manometer, ResString.X_Manometer);
            CreatePreviewImage(ImageSubType.RL_Entleerung, Res__Preview_Bitmaps.RL_Entleerung, ResString.X_Entleerung);
            CreatePreviewImage(ImageSubType.RL_Ausdehnungsgefaess_geschlossen, Res__Preview_Bitmaps.RL_Ausdehnungsgefaess_geschlossen, ResString.X_Ausdehnungsgefaess_geschlossen);
            CreatePreviewImage(ImageSubType.RL_Pumpe, Res__Preview_Bitmaps.RL_Pumpe, ResString.X_Pumpe);
            CreatePreviewImage(ImageSubType.RL_Rueckschlagklappe_Schwerkraftbremse, Res__Preview_Bitmaps.RL_Rueckschlagklappe_Schwerkraftbremse, ResString.X_Rueckschlagklappe_Schwerkraftbremse);

            //Naturgas
 
            CreatePreviewImage(ImageSubType.NG_BEGIN, Res__Preview_Bitmaps.NG_WasWarDasNoch, ResString.X_BEGIN);
            // Gas preview set; every entry is a turned set from a single bitmap.
            CreatePreviewImage(ImageSubType.NG_ObjektAnschluss, Res__Preview_Bitmaps.NG_ObjektAnschluss, ResString.X_ObjektAnschluss);
            CreatePreviewImage(ImageSubType.NG_Anschlussteil, Res__Preview_Bitmaps.NG_Anschlussteil, ResString.X_Anschlussteil);

            CreatePreviewImage(ImageSubType.NG_Rohr, Res__Preview_Bitmaps.NG_Rohr, ResString.X_Rohrgerade);
            CreatePreviewImage(ImageSubType.NG_Hauseinfuehrung, Res__Preview_Bitmaps.NG_Hauseinfuehrung, ResString.X_Hauseinfuehrung);

            CreatePreviewImage(ImageSubType.NG_Unterbrechung, Res__Preview_Bitmaps.NG_Unterbrechung, ResString.X_Unterbrechung);
            CreatePreviewImage(ImageSubType.NG_Winkel, Res__Preview_Bitmaps.NG_Winkel, ResString.X_Winkel);
            CreatePreviewImage(ImageSubType.NG_Abzweig, Res__Preview_Bitmaps.NG_Abzweig, ResString.X_Abzweig);
            CreatePreviewImage(ImageSubType.NG_Kreuz, Res__Preview_Bitmaps.NG_Kreuz, ResString.X_Kreuz);
            CreatePreviewImage(ImageSubType.NG_KugelAbsperrHahn, Res__Preview_Bitmaps.NG_KugelAbsperrHahn, ResString.X_KugelAbsperrHahn);

            CreatePreviewImage(ImageSubType.NG_KegelAbsperrHahnEck, Res__Preview_Bitmaps.NG_KegelAbsperrHahnEck, ResString.X_KegelAbsperrHahnEck);

            CreatePreviewImage(ImageSubType.NG_Gasmangelsicherung, Res__Preview_Bitmaps.NG_Gasmangelsicherung, ResString.X_Gasmangelsicherung);
            // The gas meter is a turned set from one bitmap, while the TW, TWW and TWZ meters
            // above are drawn separately for each slot.
            CreatePreviewImage(ImageSubType.NG_Zaehler, Res__Preview_Bitmaps.NG_Zaehler, ResString.X_Zaehler);

            //Gemeinsame Zeichenelemente
            CreatePreviewImage(ImageSubType.G_BEGIN, Res__Preview_Bitmaps.G_WasWarDasNoch, ResString.X_BEGIN);
            // Common drawing elements not tied to one medium, all built as turned sets.
            CreatePreviewImage(ImageSubType.G_Leer, Res__Preview_Bitmaps.G_Leer, ResString.X_Leer);
            CreatePreviewImage(ImageSubType.G_GeschossLinie, Res__Preview_Bitmaps.G_GeschossLinie, ResString.X_Geschosslinie);
            CreatePreviewImage(ImageSubType.G_Rohdecke_Linie, Res__Preview_Bitmaps.G_Rohdecke_Linie, ResString.X_Rohdecke_Linie);
            CreatePreviewImage(ImageSubType.G_Rohdecke, Res__Preview_Bitmaps.G_Rohdecke, ResString.X_Rohdecke);
            CreatePreviewImage(ImageSubType.HIGHLIGHT, Res__Preview_Bitmaps.Z_HIGHLIGHT, "");
            CreatePreviewImage(ImageSubType.INTERFACE, Res__Preview_Bitmaps.Z_INTERFACE, "");
            CreatePreviewImage(ImageSubType.INTERFACE_IN, Res__Preview_Bitmaps.Z_INTERFACE_IN, "");
            CreatePreviewImage(ImageSubType.INTERFACE_OUT, Res__Preview_Bitmaps.Z_INTERFACE_OUT, "");
            // Heizkörperventile der neueren Version (Quader_Object_HZ)
            CreatePreviewImage(ImageSubType.HB_Ventil_Thermostat_m, Res__Preview_Bitmaps.HB_Ventil_Thermostat_m, ResString.X_Thermostatventil);
            // The HB valve entries are turned sets and share the X_Thermostatventil display name
            // with the VL and RL thermostat valves.
            CreatePreviewImage(ImageSubType.HB_Ventil_Thermostat_m_senkrecht, Res__Preview_Bitmaps.HB_Ventil_Thermostat_m_senkrecht, ResString.X_Thermostatventil);
            CreatePreviewImage(ImageSubType.HB_Ventil_Thermostat_o, Res__Preview_Bitmaps.HB_Ventil_Thermostat_o, ResString.X_Thermostatventil);

            // Symbole

            // TW zu AW
            CreateSymbolData(ImageType.TW01_Waschtisch, ImageType.AW01_Waschtisch, ResString.TW01_Waschtisch + ";3;2;K;0;3;V;0;W;-1;3;V;0");
            // CreateSymbolData splits the string at semicolons. Token 0 is the name, tokens 1 and
            // 2 are left and right spacing, and each further group of five becomes one connection:
            // medium character, position, height, direction character and flag. Here 13 tokens
            // give the name, left 3, right 2, then connection K,0,6,V,0 and connection W,-1,6,V,0.
            // The second argument links this TW type to its AW counterpart.
            CreateSymbolData(ImageType.TW02_WaschtischWand, ImageType.AW02_WaschtischWand, ResString.TW02_WaschtischWand + ";3;2;K;0;6;V;0;W;-1;6;V;0");
            // A single connection group: 8 tokens giving spacing 2 and 2 and one connection
            // K,0,5,V,0.
            CreateSymbolData(ImageType.TW03a_WCNeben, ImageType.AW03a_WCNeben, ResString.TW03a_WCNeben + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW03_WCOben, ImageType.AW03_WCOben, ResString.TW03_WCOben + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW04_StandWCSpuelkasten, ImageType.AW04_StandWCSpuelkasten, ResString.TW04_StandWCSpuelkasten + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW05_StandWCDruckSpueler, ImageType.AW05_StandWCDruckSpueler, ResString.TW05_StandWCDruckSpueler + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW06_DruckWC, ImageType.AW06_DruckWC, ResString.TW06_DruckWC + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW07_SpuelWC, ImageType.AW07_SpuelWC, ResString.TW07_SpuelWC + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW08_Dusche, ImageType.AW08_Dusche, ResString.TW08_Dusche + ";5;2;K;0;5;V;0;W;-1;5;V;0");
            CreateSymbolData(ImageType.TW09_UPDusche, ImageType.AW09_UPDusche, ResString.TW09_UPDusche + ";5;2;K;0;5;V;0;W;-1;5;V;0");
            CreateSymbolData(ImageType.TW10_BadBrause, ImageType.AW10_BadBrause, ResString.TW10_BadBrause + ";3;7;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW11_UPBadBrause, ImageType.AW11_UPBadBrause, ResString.TW11_UPBadBrause + ";3;7;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW12_UPReihenDusche, ImageType.AW12_UPReihenDusche, ResString.TW12_UPReihenDusche + ";3;3;K;0;5;V;0;W;-1;5;V;0");
            CreateSymbolData(ImageType.TW13_SpueleX, ImageType.AW13_SpueleX, ResString.TW13_Spuele + ";3;2;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW14_Spuele_mit_Wandarmatur, ImageType.AW14_Spuele_mit_Wandarmatur, ResString.TW14_Spuele_mit_Wandarmatur + ";4;2;K;0;6;V;0;W;-1;6;V;0");
            CreateSymbolData(ImageType.TW15_KombiSpueleX, ImageType.AW15_KombiSpueleX, ResString.TW15_KombiSpuele + ";3;5;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW16_KombiSpuele_mit_Wandarmatur, ImageType.AW16_KombiSpuele_mit_Wandarmatur, ResString.TW16_KombiSpuele_mit_Wandarmatur + ";4;5;K;0;6;V;0;W;-1;6;V;0");
            CreateSymbolData(ImageType.TW17_Reihenwaschanlage, ImageType.AW17_Reihenwaschanlage, ResString.TW17_Reihenwaschanlage + ";3;2;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW18_Spuelmaschine, ImageType.AW18_Spuelmaschine, ResString.TW18_Spuelmaschine + ";2;2;K;0;4;V;0");
            CreateSymbolData(ImageType.TW19_Waschmaschine, ImageType.AW19_Waschmaschine, ResString.TW19_Waschmaschine + ";2;2;K;0;4;V;0");
            CreateSymbolData(ImageType.TW20_KochendWassergeraet, ImageType.AW20_KochendWassergeraet, ResString.TW20_KochendWassergeraet + ";1;1;K;0;2;V;0");
            CreateSymbolData(ImageType.TW21_Urinal_mit_Radar, ImageType.AW21_Urinal_mit_Radar, ResString.TW21_Urinal_mit_Radar + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW22_Urinal_mit_Druckspueler, ImageType.AW22_Urinal_mit_Druckspueler, ResString.TW22_Urinal_mit_Druckspuele + ";2;2;K;0;5;V;0");
            CreateSymbolData(ImageType.TW23_Bidet, ImageType.AW23_Bidet, ResString.TW23_Bidet + ";2;1;K;0;2;V;0;W;-1;2;V;0");
            // Only the name and two spacing values, 3 tokens in all. The spacing is parsed, but
            // the check for more than three tokens fails, so this symbol gets no connections.
            CreateSymbolData(ImageType.TW24_BodenAblauf_durchflossen, ImageType.AW24_BodenAblauf_durchflossen, ResString.TW24_BodenAblauf_durchflossen + ";1;1");
            // Connection flag 2 instead of 0; the parser stores it unchanged in m_ConFlag.
            CreateSymbolData(ImageType.TW25_VerbraucherBelueftet, ImageType.AW25_VerbraucherBelueftet, ResString.TW25_VerbraucherBelueftet + ";1;1;K;0;4;V;2");
            CreateSymbolData(ImageType.TW26_Auslaufventil, ImageType.AW26_Auslaufventil, ResString.TW26_Auslaufventil + ";1;1;K;0;4;V;0");
            CreateSymbolData(ImageType.TW28_EinzelArmatur, ImageType.AW28_EinzelArmatur, ResString.TW28_EinzelArmatur + ";1;1;K;0;4;V;2");
            CreateSymbolData(ImageType.TW29_MischArmatur, ImageType.AW29_MischArmatur, ResString.TW29_MischArmatur + ";2;1;K;0;4;V;2;W;-1;4;V;2");
            CreateSymbolData(ImageType.TW30_Ausgussbecken, ImageType.AW30_Ausgussbecken, ResString.TW30_Ausgussbecken + ";2;1;K;0;6;V;0;W;-1;6;V;0");
            CreateSymbolData(ImageType.TW31_MReihenDusche, ImageType.AW31_MReihenDusche, ResString.TW31_MReihenDusche + ";3;3;K;0;5;V;0;W;-1;5;V;0");
            CreateSymbolData(ImageType.TW32_NotDusche, ImageType.AW32_NotDusche, ResString.TW32_NotDusche + ";3;4;K;0;5;V;0");
            CreateSymbolData(ImageType.TW33_Fusswaschbecken, ImageType.AW33_Fusswaschbecken, ResString.TW33_Fusswaschbecken + ";3;2;K;0;2;V;0;W;-1;2;V;0");
            CreateSymbolData(ImageType.TW34_Pflegekombi_Rein_DesinX, ImageType.AW34_Pflegekombi_Rein_DesinX, ResString.TW34_Pflegekombi_Rein_Desin + ";3;5;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW35_Pflegekombi_WaschmaschineX, ImageType.AW35_Pflegekombi_WaschmaschineX, ResString.TW35_Pflegekombi_Waschmaschine + ";3;5;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW36_InstrumentenspueltischX, ImageType.AW36_InstrumentenspueltischX, ResString.TW36_Instrumentenspueltisch + ";3;2;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW37_Armbadeplatz, ImageType.AW37_Armbadeplatz, ResString.TW37_Armbadeplatz + ";3;2;K;0;4;V;0;W;-1;4;V;0");
            // Spacing values may exceed single digits. 38 uses 9 and 1, and 40 below uses 10 and
            // 2; both are parsed like any other integer.
            CreateSymbolData(ImageType.TW38_Hubbadewanne, ImageType.AW38_Hubbadewanne, ResString.TW38_Hubbadewanne + ";9;1;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW39_Sitzbadewanne, ImageType.AW39_Sitzbadewanne, ResString.TW39_Sitzbadewanne + ";3;3;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW40_Medizinische_Badewanne, ImageType.AW40_Medizinische_Badewanne, ResString.TW40_Medizinische_Badewanne + ";10;2;K;0;4;V;0;W;-1;4;V;0");
            CreateSymbolData(ImageType.TW41_Dusche_gefliest, ImageType.AW41_Dusche_gefliest, ResString.TW41_Dusche_gefliest + ";4;3;K;0;5;V;0;W;-1;5;V;0");
            CreateSymbolData(ImageType.TW42_Gipsbeckenanlage, ImageType.AW42_Gipsbeckenanlage, ResString.TW42_Gipsbeckenanlage + ";5;2;K;0;2;V;0;W;-1;2;V;0");
            CreateSymbolData(ImageType.TW43_SpuelEinheit, ImageType.AW43_SpuelEinheit, ResString.TW43_SpuelEinheit + ";1;1;K;0;4;V;0");
            CreateSymbolData(ImageType.TW44_SpuelVentil, ImageType.AW44_SpuelVentil, ResString.TW44_SpuelVentil + ";1;1;K;0;4;V;0");
            CreateSymbolData(ImageType.TW45_SpuelVentilmitBegr, ImageType.AW45_SpuelVentilmitBegr, ResString.TW45_SpuelVentilmitBegr + ";1;1;K;0;4;V;0");

            // CreateSimpleSymbolData sets only the name and the transfer target, so spacing and
            // connections keep whatever SymbolData's constructor gives them. The names here are
            // fixed literals, except for the empty element, which takes a ResString text.
            CreateSimpleSymbolData(ImageType.TW_GO_ANGLE_USER_LEFT, ImageType.AW_GO_ANGLE_USER_LEFT, "Winkel Rechts");
            CreateSimpleSymbolData(ImageType.TW_GO_ANGLE_USER_RIGHT, ImageType.AW_GO_ANGLE_USER_RIGHT, "Winkel Links");
            CreateSimpleSymbolData(ImageType.TW_GO_KNOT_USER, ImageType.AW_GO_KNOT_USER, "T-Stück");
            CreateSimpleSymbolData(ImageType.TW_GO_EMPTY, ImageType.AW_GO_EMPTY, ResString.ZMB_Empty);
            CreateSimpleSymbolData(ImageType.TW_GO_STRAND_FILL, ImageType.AW_GO_STRAND_FILL, "Strang");
            CreateSimpleSymbolData(ImageType.TW_GO_STRAND_MID, ImageType.AW_GO_STRAND_MID, "Strang");

            // AW zu TW
            CreateSymbolData(ImageType.AW01_Waschtisch, ImageType.TW01_Waschtisch, ResString.AW01_Waschtisch + ";2;2;S;0;3;V;0");
            // Reverse direction: each AW symbol names its TW type as transfer target, so going
            // from TW to AW and back lands on the starting type. AW strings carry at most one
            // connection group, always with medium S.
            CreateSymbolData(ImageType.AW02_WaschtischWand, ImageType.TW02_WaschtischWand, ResString.AW02_WaschtischWand + ";2;2;S;0;3;V;0");
            CreateSymbolData(ImageType.AW03a_WCNeben, ImageType.TW03a_WCNeben, ResString.AW03a_WCNeben + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW03_WCOben, ImageType.TW03_WCOben, ResString.AW03_WCOben + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW04_StandWCSpuelkasten, ImageType.TW04_StandWCSpuelkasten, ResString.AW04_StandWCSpuelkasten + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW05_StandWCDruckSpueler, ImageType.TW05_StandWCDruckSpueler, ResString.AW05_StandWCDruckSpueler + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW06_DruckWC, ImageType.TW06_DruckWC, ResString.AW06_DruckWC + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW07_SpuelWC, ImageType.TW07_SpuelWC, ResString.AW07_SpuelWC + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW08_Dusche, ImageType.TW08_Dusche, ResString.AW08_Dusche + ";5;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW09_UPDusche, ImageType.TW09_UPDusche, ResString.AW09_UPDusche + ";5;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW10_BadBrause, ImageType.TW10_BadBrause, ResString.AW10_BadBrause + ";2;9;S;0;1;V;0");
            CreateSymbolData(ImageType.AW11_UPBadBrause, ImageType.TW11_UPBadBrause, ResString.AW11_UPBadBrause + ";2;9;S;0;1;V;0");
            CreateSymbolData(ImageType.AW12_UPReihenDusche, ImageType.TW12_UPReihenDusche, ResString.AW12_UPReihenDusche + ";5;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW13_SpueleX, ImageType.TW13_SpueleX, ResString.AW13_Spuele + ";5;5;S;0;2;V;0");
            CreateSymbolData(ImageType.AW14_Spuele_mit_Wandarmatur, ImageType.TW14_Spuele_mit_Wandarmatur, ResString.AW14_Spuele_mit_Wandarmatur + ";3;3;S;0;2;V;0");
            CreateSymbolData(ImageType.AW15_KombiSpueleX, ImageType.TW15_KombiSpueleX, ResString.AW15_KombiSpuele + ";3;6;S;0;2;V;0");
            CreateSymbolData(ImageType.AW16_KombiSpuele_mit_Wandarmatur, ImageType.TW16_KombiSpuele_mit_Wandarmatur, ResString.AW16_KombiSpuele_mit_Wandarmatur + ";3;6;S;0;2;V;0");
            CreateSymbolData(ImageType.AW17_Reihenwaschanlage, ImageType.TW17_Reihenwaschanlage, ResString.AW17_Reihenwaschanlage + ";3;3;S;0;2;V;0");
            CreateSymbolData(ImageType.AW18_Spuelmaschine, ImageType.TW18_Spuelmaschine, ResString.AW18_Spuelmaschine + ";2;2;S;0;4;V;0");
            CreateSymbolData(ImageType.AW19_Waschmaschine, ImageType.TW19_Waschmaschine, ResString.AW19_Waschmaschine + ";2;2;S;0;4;V;0");
            // Has no connection group, only spacing 1 and 1, while the matching TW20 entry has one
            // K connection. The connection lists are set independently for each direction.
            CreateSymbolData(ImageType.AW20_KochendWassergeraet, ImageType.TW20_KochendWassergeraet, ResString.AW20_KochendWassergeraet + ";1;1");
            CreateSymbolData(ImageType.AW21_Urinal_mit_Radar, ImageType.TW21_Urinal_mit_Radar, ResString.AW21_Urinal_mit_Radar + ";2;2;S;0;2;V;0");
            CreateSymbolData(ImageType.AW22_Urinal_mit_Druckspueler, ImageType.TW22_Urinal_mit_Druckspueler, ResString.AW22_Urinal_mit_Druckspueler + ";2;2;S;0;2;V;0");
            CreateSymbolData(ImageType.AW23_Bidet, ImageType.TW23_Bidet, ResString.AW23_Bidet + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW24_BodenAblauf_durchflossen, ImageType.TW24_BodenAblauf_durchflossen, ResString.AW24_BodenAblauf_durchflossen + ";1;1;S;0;1;V;0");
            CreateSymbolData(ImageType.AW25_VerbraucherBelueftet, ImageType.TW25_VerbraucherBelueftet, ResString.AW25_VerbraucherBelueftet + ";1;1");
            CreateSymbolData(ImageType.AW26_Auslaufventil, ImageType.TW26_Auslaufventil, ResString.AW26_Auslaufventil + ";1;1;S;0;4;V;0");
            CreateSymbolData(ImageType.AW28_EinzelArmatur, ImageType.TW28_EinzelArmatur, ResString.AW28_EinzelArmatur + ";1;1;S;0;4;V;0");
            CreateSymbolData(ImageType.AW29_MischArmatur, ImageType.TW29_MischArmatur, ResString.AW29_MischArmatur + ";1;1;S;0;4;V;0");
            CreateSymbolData(ImageType.AW30_Ausgussbecken, ImageType.TW30_Ausgussbecken, ResString.AW30_Ausgussbecken + ";2;2;S;0;2;V;0");
            CreateSymbolData(ImageType.AW31_MReihenDusche, ImageType.TW31_MReihenDusche, ResString.AW31_MReihenDusche + ";5;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW32_NotDusche, ImageType.TW32_NotDusche, ResString.AW32_NotDusche + ";3;4;S;0;1;V;0");
            CreateSymbolData(ImageType.AW33_Fusswaschbecken, ImageType.TW33_Fusswaschbecken, ResString.AW33_Fusswaschbecken + ";2;2;S;0;1;V;0");
            CreateSymbolData(ImageType.AW34_Pflegekombi_Rein_DesinX, ImageType.TW34_Pflegekombi_Rein_DesinX, ResString.AW34_Pflegekombi_Rein_Desin + ";3;6;S;0;2;V;0");
            CreateSymbolData(ImageType.AW35_Pflegekombi_WaschmaschineX, ImageType.TW35_Pflegekombi_WaschmaschineX, ResString.AW35_Pflegekombi_Waschmaschine + ";3;6;S;0;2;V;0");
            CreateSymbolData(ImageType.AW36_InstrumentenspueltischX, ImageType.TW36_InstrumentenspueltischX, ResString.AW36_Instrumentenspueltisch + ";3;3;S;0;2;V;0");
            CreateSymbolData(ImageType.AW37_Armbadeplatz, ImageType.TW37_Armbadeplatz, ResString.AW37_Armbadeplatz + ";3;3;S;0;4;V;0");
            CreateSymbolData(ImageType.AW38_Hubbadewanne, ImageType.TW38_Hubbadewanne, ResString.AW38_Hubbadewanne + ";7;3;S;0;2;V;0");
            CreateSymbolData(ImageType.AW39_Sitzbadewanne, ImageType.TW39_Sitzbadewanne, ResString.AW39_Sitzbadewanne + ";2;3;S;0;1;V;0");
            CreateSymbolData(ImageType.AW40_Medizinische_Badewanne, ImageType.TW40_Medizinische_Badewanne, ResString.AW40_Medizinische_Badewanne + ";10;2;S;0;2;V;0");
            CreateSymbolData(ImageType.AW41_Dusche_gefliest, ImageType.TW41_Dusche_gefliest, ResString.AW41_Dusche_gefliest + ";3;4;S;0;1;V;0");
            CreateSymbolData(ImageType.AW42_Gipsbeckenanlage, ImageType.TW42_Gipsbeckenanlage, ResString.AW42_Gipsbeckenanlage + ";6;2;S;0;2;V;0");
            CreateSymbolData(ImageType.AW43_SpuelEinheit, ImageType.TW43_SpuelEinheit, ResString.AW43_SpuelEinheit + ";1;1");
            CreateSymbolData(ImageType.AW44_SpuelVentil, ImageType.TW44_SpuelVentil, ResString.AW44_SpuelVentil + ";1;1");
            CreateSymbolData(ImageType.AW45_SpuelVentilmitBegr, ImageType.TW45_SpuelVentilmitBegr, ResString.AW45_SpuelVentilmitBegr + ";1;1");

            // Simple AW elements point back to their TW counterparts, mirroring the six TW lines
            // above.
            CreateSimpleSymbolData(ImageType.AW_GO_ANGLE_USER_LEFT, ImageType.TW_GO_ANGLE_USER_LEFT, "Winkel Rechts");
            CreateSimpleSymbolData(ImageType.AW_GO_ANGLE_USER_RIGHT, ImageType.TW_GO_ANGLE_USER_RIGHT, "Winkel Links");
            CreateSimpleSymbolData(ImageType.AW_GO_KNOT_USER, ImageType.TW_GO_KNOT_USER, "T-Stück");
            CreateSimpleSymbolData(ImageType.AW_GO_EMPTY, ImageType.TW_GO_EMPTY, ResString.ZMB_Empty);
            CreateSimpleSymbolData(ImageType.AW_GO_STRAND_FILL, ImageType.TW_GO_STRAND_FILL, "Strang");
            CreateSimpleSymbolData(ImageType.AW_GO_STRAND_MID, ImageType.TW_GO_STRAND_MID, "Strang");

            //HZ
            CreateSymbolData(ImageType.HZ01_Plattenheizkoerper, ImageType.HZ01_Plattenheizkoerper, ResString.HZ01_Plattenheizkoerper + ";5;4;V;0;4;R;1;R;0;2;R;1");
            // HZ symbols name themselves as transfer target. Tracing this string gives left 8,
            // right 3, then connection V,0,4,R,1 and connection R,-5,2,L,1. The letter R appears
            // both as a medium (first field) and as a direction (fourth field); the parser tells
            // them apart only by their position within the group of five.
            CreateSymbolData(ImageType.HZ02_Plattenheizkoerper_RT_OU, ImageType.HZ02_Plattenheizkoerper_RT_OU, ResString.HZ02_Plattenheizkoerper_RT_OU + ";8;3;V;0;4;R;1;R;-5;2;L;1");
            CreateSymbolData(ImageType.HZ03_Plattenheizkoerper_RT_UU, ImageType.HZ03_Plattenheizkoerper_RT_UU, ResString.HZ03_Plattenheizkoerper_RT_UU + ";8;3;V;0;2;R;1;R;-5;2;L;1");
            CreateSymbolData(ImageType.HZ04_Radiator, ImageType.HZ04_Radiator, ResString.HZ04_Radiator + ";5;4;V;0;4;R;1;R;0;2;R;1");
            CreateSymbolData(ImageType.HZ05_Konvektor, ImageType.HZ05_Konvektor, ResString.HZ05_Konvektor + ";8;3;V;0;2;R;1;R;-5;2;L;1");
            // Direction U appears here. CreateSymbolData stores the direction character as given,
            // so any letter passes through unchanged.
            CreateSymbolData(ImageType.HZ06_Kompaktheizkoerper, ImageType.HZ06_Kompaktheizkoerper, ResString.HZ06_Kompaktheizkoerper + ";4;2;V;0;2;U;0;R;1;2;U;0");
            CreateSymbolData(ImageType.HZ07_T6Heizkoerper, ImageType.HZ07_T6Heizkoerper, ResString.HZ07_T6Heizkoerper + ";2;4;V;0;2;U;0;R;1;2;U;0");
            CreateSymbolData(ImageType.HZ08_Badheizkoerper, ImageType.HZ08_Badheizkoerper, ResString.HZ08_Badheizkoerper + ";3;1;V;0;3;U;1;R;-2;3;U;1");
            CreateSymbolData(ImageType.HZ09_Fussboden_meander, ImageType.HZ09_Fussboden_meander, ResString.HZ09_Fussboden_meander + ";1;1;V;0;3;R;0;R;0;2;R;0");
            CreateSymbolData(ImageType.HZ10_Fussboden_bifilar, ImageType.HZ10_Fussboden_bifilar, ResString.HZ10_Fussboden_bifilar + ";1;1;V;0;3;R;0;R;0;2;R;0");
            CreateSymbolData(ImageType.HZ11_Fussboden_Meander_mit_rand, ImageType.HZ11_Fussboden_Meander_mit_rand, ResString.HZ11_Fussboden_Meander_mit_rand + ";1;1;V;0;3;R;0;R;0;2;R;0");
            CreateSymbolData(ImageType.HZ12_Fussboden_bifilar_mit_rand, ImageType.HZ12_Fussboden_bifilar_mit_rand, ResString.HZ12_Fussboden_bifilar_mit_rand + ";1;1;V;0;3;R;0;R;0;2;R;0");
            // Simple HZ elements map to themselves, so transferring them keeps their type
            // unchanged.
            CreateSimpleSymbolData(ImageType.HZ_GO_ANGLE_USER_LEFT, ImageType.HZ_GO_ANGLE_USER_LEFT, "Winkel Rechts");
            CreateSimpleSymbolData(ImageType.HZ_GO_ANGLE_USER_RIGHT, ImageType.HZ_GO_ANGLE_USER_RIGHT, "Winkel Links");
            CreateSimpleSymbolData(ImageType.HZ_GO_KNOT_USER, ImageType.HZ_GO_KNOT_USER, "T-Stück");
            CreateSimpleSymbolData(ImageType.HZ_GO_EMPTY, ImageType.HZ_GO_EMPTY, ResString.ZMB_Empty);
            CreateSimpleSymbolData(ImageType.HZ_GO_STRAND_FILL, ImageType.HZ_GO_STRAND_FILL, "Strang");
            CreateSimpleSymbolData(ImageType.HZ_GO_STRAND_MID, ImageType.HZ_GO_STRAND_MID, "Strang");

            //NG
            CreateSymbolData(ImageType.NG02_GasHerdH, ImageType.NG02_GasHerdH, ResString.NG02_GasHerdH + ";2;2;G;0;3;V;0");
            // Gas symbols map to themselves and carry one connection group each, with medium G.
            CreateSymbolData(ImageType.NG03_GasHeizHerdHH, ImageType.NG03_GasHeizHerdHH, ResString.NG03_GasHeizHerdHH + ";2;2;G;0;3;V;0");
            CreateSymbolData(ImageType.NG04_GasKuehlSchrank, ImageType.NG04_GasKuehlSchrank, ResString.NG04_GasKuehlSchrank + ";1;1;G;0;3;V;0");
            CreateSymbolData(ImageType.NG05_GasSteckdose, ImageType.NG05_GasSteckdose, ResString.NG05_GasSteckdose + ";1;1;G;0;3;V;0");
            CreateSymbolData(ImageType.NG06_DurchlaufWasserheizer, ImageType.NG06_DurchlaufWasserheizer, ResString.NG06_DurchlaufWasserheizer + ";1;1;G;0;3;V;0");
            CreateSymbolData(ImageType.NG07_UmlaufWasserheizerUWH, ImageType.NG07_UmlaufWasserheizerUWH, ResString.NG07_UmlaufWasserheizerUWH + ";1;1;G;0;3;V;0");
            CreateSymbolData(ImageType.NG08_VorratsWasserheizerVWH, ImageType.NG08_VorratsWasserheizerVWH, ResString.NG08_VorratsWasserheizerVWH + ";1;1;G;0;3;V;0");
            CreateSymbolData(ImageType.NG09_KombiWasserheizer, ImageType.NG09_KombiWasserheizer, ResString.NG09_KombiWasserheizer + ";1;1;G;0;3;V;0");
            CreateSymbolData(ImageType.NG10_GasRaumheizerRH, ImageType.NG10_GasRaumheizerRH, ResString.NG10_GasRaumheizerRH + ";2;2;G;0;2;V;0");
            CreateSymbolData(ImageType.NG11_AussenwandGasRaumheizer, ImageType.NG11_AussenwandGasRaumheizer, ResString.NG11_AussenwandGasRaumheizer + ";2;2;G;0;3;V;0");
            CreateSymbolData(ImageType.NG12_Heizkessel, ImageType.NG12_Heizkessel, ResString.NG12_Heizkessel + ";2;2;G;0;3;V;0");
            CreateSymbolData(ImageType.NG13_GasTherme, ImageType.NG13_GasTherme, ResString.NG13_GasTherme + ";2;2;G;0;3;V;0");
            
            //gerade Zeichenelemente
            CreateSimpleSymbolData(ImageType.NG_GO_ANGLE_USER_LEFT, ImageType.NG_GO_ANGLE_USER_LEFT, "Winkel Rechts");
            // Simple gas elements map to themselves, like the HZ ones.
            CreateSimpleSymbolData(ImageType.NG_GO_ANGLE_USER_RIGHT, ImageType.NG_GO_ANGLE_USER_RIGHT, "Winkel Links");
            CreateSimpleSymbolData(ImageType.NG_GO_KNOT_USER, ImageType.NG_GO_KNOT_USER, "T-Stück");
            CreateSimpleSymbolData(ImageType.NG_GO_EMPTY, ImageType.NG_GO_EMPTY, ResString.ZMB_Empty);
            CreateSimpleSymbolData(ImageType.NG_GO_STRAND_FILL, ImageType.NG_GO_STRAND_FILL, "Strang");
            CreateSimpleSymbolData(ImageType.NG_GO_STRAND_MID, ImageType.NG_GO_STRAND_MID, "Strang");
        }
        #endregion
        #region private Methoden
        /// <summary>
        /// Always creates a fresh entry with four turned slots and overwrites the array slot. This
        /// discards any earlier entry for that subtype, including one built up slot by slot through
        /// CreatePreviewImageText.
        /// </summary>
        private void CreatePreviewImage(ImageSubType imgIndex, Bitmap bmpResource, string strRealName)
        {
            g_PreviewImage[(int)imgIndex] = new PreviewImage((int)imgIndex, bmpResource, strRealName);
        }

        /// <summary>
        /// Builds an entry slot by slot for artwork drawn per direction. The first call for a
        /// subtype creates the entry empty; later calls only add or replace the slot named by
        /// nRotIndex.
        /// </summary>
        private void CreatePreviewImageText(ImageSubType imgIndex, Bitmap bmpResource, int nRotIndex, string strRealName)
        {
            // Only the first call for an index creates the entry, so that call's strRealName is
            // the one kept and names passed in later calls are ignored. If the index already holds
            // a turned entry from CreatePreviewImage, that entry is reused and only one of its
            // slots is replaced.
            if (g_PreviewImage[(int)imgIndex] == null)
            {
                g_PreviewImage[(int)imgIndex] = new PreviewImage((int)imgIndex, strRealName);
            }
            // The bitmap is stored as drawn, because setRotation does no turning. Each resource
            // must therefore already show the orientation its slot stands for.
            g_PreviewImage[(int)imgIndex].setRotation(nRotIndex, bmpResource);
        }
        /// <summary>
        /// Composes one icon into up to four banks of g_Bitmap. The plain image is always written;
        /// the selected and fourth banks follow bCreateSelectedImage, and the modified bank follows
        /// bCreateModifiedImage.
        /// </summary>
        private void CreateImage(ImageType imgType, Bitmap bitmap, byte nBackGroundType, bool bCreateSelectedImage, bool bCreateModifiedImage)
        {
            // imgType converted to int is the position in the first bank; the other banks add
            // multiples of m_nImageCount to it.
            int nIndex = (int)imgType;
            Color colorBackGround;
            Graphics gr;
            int nOffSet;
            byte nBack = nBackGroundType;
            // Maps the background code to a colour: 0 gives the system control colour, 1 white, 2
            // cyan and anything else black. Example: the device calls pass 1, so their plain image
            // has a white background. The constructor never passes 2 or higher.
            switch (nBack)
            {
                case 0:
                    colorBackGround = SystemColors.Control;
                    break;
                case 1:
                    colorBackGround = Color.White;
                    break;
                case 2:
                    colorBackGround = Color.Cyan;
                    break;
                default:
                    colorBackGround = Color.Black;
                    break;
            }

            //Normales Bild erstellen
            g_Bitmap[nIndex] = new Bitmap(bitmap.Width, bitmap.Height);
            // The icon is drawn onto a new blank bitmap of the source size that is first cleared
            // to the background colour. Transparent icon pixels therefore show that colour, and
            // the stored image keeps none of the icon's transparency.
            gr = Graphics.FromImage(g_Bitmap[nIndex]);
            gr.Clear(colorBackGround);
            gr.DrawImage((Bitmap)bitmap, 0, 0);
            // The Graphics object is released before gr is reused; each bank gets its own Graphics
            // created from its own bitmap.
            gr.Dispose();

            //markiertes Bild erstellen
            if (bCreateSelectedImage)
            {
                // Selected bank: the same icon over cyan, at index + 190.
                nOffSet = nIndex + m_nImageCount;
                g_Bitmap[nOffSet] = new Bitmap(bitmap.Width, bitmap.Height);
                gr = Graphics.FromImage(g_Bitmap[nOffSet]);
                gr.Clear(Color.Cyan);
                gr.DrawImage((Bitmap)bitmap, 0, 0);
                gr.Dispose();
            }

            //modifiziertes Bild erstellen
            if (bCreateModifiedImage)
            {
                // Modified bank over light pink, at index + 380. When the flag is false this slot
                // is left alone, so that a separate CreateModifiedImage call can supply a
                // different icon.
                nOffSet = nIndex + 2 * m_nImageCount;
                g_Bitmap[nOffSet] = new Bitmap(bitmap.Width, bitmap.Height);
                gr = Graphics.FromImage(g_Bitmap[nOffSet]);
                gr.Clear(Color.LightPink);
                gr.DrawImage((Bitmap)bitmap, 0, 0);
                gr.Dispose();
            }

            //markiertes unleserliches Bild erstellen
            if (bCreateSelectedImage)
            {
                // Fourth bank at index + 570, written under the same flag as the selected bank and
                // with the same cyan background, so both banks hold identical pictures. Example:
                // type value 7 with bCreateSelectedImage true writes slots 197 and 577.
                nOffSet = nIndex + 3 * m_nImageCount;
                g_Bitmap[nOffSet] = new Bitmap(bitmap.Width, bitmap.Height);
                gr = Graphics.FromImage(g_Bitmap[nOffSet]);
                gr.Clear(Color.Cyan);
                gr.DrawImage((Bitmap)bitmap, 0, 0);
                gr.Dispose();
            }
        }

        /// <summary>
        /// Modifiziertes Bild erstellen
        /// </summary>
        private void CreateModifiedImage(ImageType imgType, Bitmap bitmap, byte nBackGroundType)
        {
            // Writes only the modified bank. CreateImage always puts its modified image on light
            // pink, but here the background comes from nBackGroundType. The constructor passes 0,
            // so these modified icons sit on the system control colour.
            Color colorBackGround;
            int nIndex = (int)imgType;
            Graphics gr;
            int nOffSet;
            byte nBack = nBackGroundType;
            // Uses the same colour mapping as CreateImage: 0 control colour, 1 white, 2 cyan,
            // otherwise black.
            switch (nBack)
            {
                case 0:
                    colorBackGround = SystemColors.Control;
                    break;
                case 1:
                    colorBackGround = Color.White;
                    break;
                case 2:
                    colorBackGround = Color.Cyan;
                    break;
                default:
                    colorBackGround = Color.Black;
                    break;
            }

            //modifiziertes Bild erstellen
            nOffSet = nIndex + 2 * m_nImageCount;
            // Writes slot index + 380, while the plain, selected and fourth banks keep what
            // CreateImage wrote. A later CreateImage call for the same type with the modified flag
            // true would overwrite this image.
            g_Bitmap[nOffSet] = new Bitmap(bitmap.Width, bitmap.Height);
            gr = Graphics.FromImage(g_Bitmap[nOffSet]);
            gr.Clear(colorBackGround);
            gr.DrawImage((Bitmap)bitmap, 0, 0);
            gr.Dispose();
        }

        /// <summary>
        /// Builds a minimal entry with only the name and the transfer target, without spacing or
        /// connection parsing. Replaces any earlier entry at the same index.
        /// </summary>
        private void CreateSimpleSymbolData(ImageType ImageType, ImageType TransferedImageType, string strSymbolName)
        {
            int nIndex = (int)ImageType;

            g_SymbolData[nIndex] = new SymbolData();
            g_SymbolData[nIndex].m_strObjName = strSymbolName;
            g_SymbolData[nIndex].m_TransferedImage = TransferedImageType;
        }

        /// <summary>
        /// Parses a semicolon-separated description into a new SymbolData at the ImageType's index,
        /// replacing any earlier entry. Expected layout: the name, then optionally left and right
        /// spacing, then zero or more groups of five connection fields.
        /// </summary>
        private void CreateSymbolData(ImageType ImageType, ImageType TransferedImageType, string strParseText)
        {
            // The name is token 0, so it must not contain a semicolon itself. One would shift
            // every following token, making the integer parsing fail or read the wrong fields.
            string[] tokens = strParseText.Split(new char[] { ';' });
            int nIndex = (int)ImageType;
            int i = 0;
            g_SymbolData[nIndex] = new SymbolData();
            // The post-increment leaves i at 1, the position of the first spacing token.
            g_SymbolData[nIndex].m_strObjName = tokens[i++];
            g_SymbolData[nIndex].m_TransferedImage = TransferedImageType;

            // GetLength(0) is simply the token count for this one-dimensional array. A name alone,
            // one token, leaves spacing and connections at SymbolData's defaults. Once a second
            // token exists, tokens[2] is read as well, so both spacing values must be present.
            if (tokens.GetLength(0) > 1)
            {
                // int.Parse accepts negative values but throws FormatException for text that is
                // not a whole number, such as the empty token left by a doubled semicolon.
                g_SymbolData[nIndex].m_nSpaceLeft = int.Parse(tokens[i++]);
                g_SymbolData[nIndex].m_nSpaceRight = int.Parse(tokens[i++]);
                // More than three tokens means at least one field beyond the name and spacing, so
                // connection parsing starts at i = 3.
                if (tokens.GetLength(0) > 3)
                {
                    // Each pass consumes exactly five tokens, so the number of tokens after the
                    // spacing must be a multiple of five. A partial group runs past the end and
                    // throws IndexOutOfRangeException. Example: 13 tokens give passes at i = 3 and
                    // i = 8, ending with i = 13.
                    while (i < tokens.GetLength(0))
                    {
                        // A new connection object is constructed for every group, so each one
                        // starts from the constructor's defaults and no field set in one group
                        // carries over to the next.
                        SymbolData.SymbolConnection sc = new SymbolData.SymbolConnection();
                        // Only the first character of the medium token is used, so "K" and "Kx"
                        // give the same result, and an empty token throws
                        // IndexOutOfRangeException.
                        sc.setMedium(tokens[i++][0]);
                        // Position goes through setPosition rather than a direct field write,
                        // unlike height, direction and flag below.
                        sc.setPosition(int.Parse(tokens[i++]));
                        sc.m_Height = int.Parse(tokens[i++]);
                        // The direction is stored as its first character without being compared
                        // against any fixed set.
                        sc.m_Dir = tokens[i++][0];
                        sc.m_ConFlag = int.Parse(tokens[i++]);
                        // Passed by ref. The next pass assigns a newly constructed connection to
                        // sc, so the one just added is not changed by later groups.
                        g_SymbolData[nIndex].AddSymbolConnection(ref sc);
                    }
                }
            }
        }
        #endregion
    }


}
