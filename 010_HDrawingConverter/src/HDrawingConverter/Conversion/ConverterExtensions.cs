/*
 * Extension methods and key constants for reading and writing string-keyed user data on VectorDraw
 * figures and for finding Talrovel blocks in a document. The typed readers all pass FALSE_Key as
 * the fallback value to the lookup, so a missing key reads as "FALSE" and converts to false or 0.
 * AssignTeilstreckenDaten writes a pipe network entity's properties onto a figure under these
 * keys. The document helpers pick out blocks and block references by the $DEN name prefix, read
 * the drawing type from a generic info block, and read the scale from user data attached to the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Layer = VectorDraw.Professional.vdObjects.vdLayer;
using vdDocument = VectorDraw.Professional.vdObjects.vdDocument;

namespace ZalroZo.Haustechnik.DrawingConverter
{
    public static class ConverterExtensions
    {
        public const string Angle45_Key = "ANG45";
        public const string Angle90_Key = "ANG90";
        public const string ClassId_Key = "CLASSID";
        public const string ConnectionHeight_Key = "CONHIGHT";
        public const string Connection_Key = "CONNECTION";
        /// <summary>
        /// Matched with StartsWith in the block helpers: a block named "$DEN..." qualifies, one
        /// named "DEN..." does not.
        /// </summary>
        public const string TalrovelBlockPrefix = "$DEN";
        public const string FALSE_Key = "FALSE";
        public const string FesteTeilstreckenLaenge_Key = "TSLEN";
        public const string FloorNr_Key = "FLOORNR";
        public const string GeschossLayerName = "DEND_GESCHOSS";
        public const string Length_Key = "LENGTH";
        public const string Name_Key = "NAME";
        public const string RohrErdreich_Class = "ROHRERDVERLEGT";
        public const string Rohr_Class = "ROHR";
        public const string StrangNr_Key = "STRGNR";
        public const string Type_Key = "TYPE";

        /// <summary>
        /// Every property is stored as user data under a fixed key. Some keys are written more than
        /// once with the same value: Length_Key is "LENGTH", which is set again as a literal, and
        /// TSLEN and CONHIGHT both appear twice.
        /// </summary>
        public static void AssignTeilstreckenDaten(this vdFigure symbol, RohrnetzBaseEntity entity)
        {
            symbol.SetUserData(ClassId_Key, entity.Class);
            symbol.SetUserData(FloorNr_Key, entity.FloorNr);
            symbol.SetUserData(ConnectionHeight_Key, entity.Connectionheight);
            symbol.SetUserData(Length_Key, entity.Length);
            symbol.SetUserData(StrangNr_Key, entity.Strangnr);

            symbol.SetUserData("DIAMETER", entity.Diameter);
            symbol.SetUserData("DIAMETER_TYP", entity.DiameterType);
            symbol.SetUserData("DIAMETER_GRP", entity.DiameterGroup);
            symbol.SetUserData("LENGTH", entity.Length);
            symbol.SetUserData("LENGTH_GRP", entity.LengthGroup);
            symbol.SetUserData("LENGTH_SUM", entity.LengthGroup);
            symbol.SetUserData("WIDTH", entity.Width);
            symbol.SetUserData("MATERIAL", entity.Material);
            symbol.SetUserData("MATERIAL_TYP", entity.MaterialTyp);
            symbol.SetUserData("SUPPORT_RADIUS", entity.SupportRadius);
            symbol.SetUserData("ARBEITSDRUCK", entity.Arbeitsdruck);
            symbol.SetUserData("DEF_ARBEITSDRUCK", entity.DefaultArbeitsdruck);
            symbol.SetUserData("SERVICE", entity.Service);
            symbol.SetUserData("GEFAELLE", entity.Gefaelle);
            symbol.SetUserData("FIX_GEFAELLE", entity.FixGefaelle);
            symbol.SetUserData("REF_ID", entity.ReferenceId);
            symbol.SetUserData("ANGLE_ADDON", entity.AngleAddon);
            symbol.SetUserData("OFFSET", entity.StartOffset);
            symbol.SetUserData("ANC_OFFSET", entity.AncestorsOffset);
            symbol.SetUserData("INS_POINT", entity.AediInsPoint);
            symbol.SetUserData("STRANGIDENTIFIER", entity.Strangidentifier);
            symbol.SetUserData("BEZEICHNUNG", entity.Bezeichnung);
            symbol.SetUserData("TEXT_MPOS", entity.TextMPosition);
            symbol.SetUserData("ANNO_STR", entity.Anno);
            symbol.SetUserData("ANNOTAG", entity.Anno1);
            symbol.SetUserData("LAYER", entity.LayerName);

            symbol.SetUserData("TSLEN", entity.Tslen);
            symbol.SetUserData("CONHIGHT", entity.Conhight);

            symbol.SetUserData("ANGLETO", entity.AngleTo);
            symbol.SetUserData("ANGLE45", entity.Angle45);
            symbol.SetUserData("ANGLE90", entity.Angle90);

            symbol.SetUserData("LAENGENABSCHLAGLINKS", entity.LaengenabschlagLinks);
            symbol.SetUserData("LAENGENABSCHLAGRECHTS", entity.LaengenabschlagRechts);
            symbol.SetUserData("VORWAENDUNG", entity.Vorwaendung);
            symbol.SetUserData("DEF_GEFAELLE", entity.DefaultGefaelle);
            symbol.SetUserData("GEFAELLE_HZ", entity.GefaelleHz);
            symbol.SetUserData("DEF_GEFAELLE_HZ", entity.DefaultGefaelleHz);
            symbol.SetUserData("LENGTH_SPAN", entity.Length_Span);
            symbol.SetUserData("GEFAELLE_HZ_INFO", entity.GefaelleHzInfo);
            symbol.SetUserData("GEFAELLE_INFO", entity.GefaelleInfo);
            symbol.SetUserData("MJC", entity.Mjc);
            symbol.SetUserData("MJC2", entity.Mjc2);
            symbol.SetUserData("FPINS", entity.Fpins);
            symbol.SetUserData("TSLEN", entity.Tslen);
            symbol.SetUserData("CONHIGHT", entity.Conhight);
            symbol.SetUserData("CONDIAMETER", entity.Condiameter);
            symbol.SetUserData("TSNO", entity.Tsno);
            symbol.SetUserData("ROT_ANGLE", entity.Rotangle);

        }

        /// <summary>
        /// True only when the stored text is exactly "TRUE"; "true", any other text, or a missing
        /// key, which reads as "FALSE", all give false.
        /// </summary>
        public static bool GetBoolean(this vdFigure figure, string key)
        {
            return figure.GetUserDataValue(key, FALSE_Key) == "TRUE";
        }

        public static IEnumerable<vdInsert> GetTalrovelBlockReferences(this vdDocument doc)
        {
            // Scans only the model entities, keeping the references whose block name begins with
            // the Talrovel prefix.
            return doc.Model.GetEntities<vdInsert>().Where(a => a.Block.BlockName.StartsWith(TalrovelBlockPrefix));
        }

        public static IEnumerable<vdBlock> GetTalrovelBlocks(this vdDocument doc)
        {
            return doc.Blocks.Where(b => b.Name.StartsWith(TalrovelBlockPrefix));
        }

        public static double GetDouble(this vdFigure figure, string key)
        {
            // A missing key returns "FALSE", which fails TryParse, so the result is 0. Parsing
            // uses the current culture, so whether "2.5" or "2,5" is read as 2.5 depends on that
            // culture.
            string val = figure.GetStringValue(key, FALSE_Key);

            double retVal;

            return Double.TryParse(val, out retVal) ? retVal : 0;
        }

        public static string GetDrawingType(this vdDocument doc)
        {
            // Drawings without the generic info block have no drawing type and return null.
            var genericInfoBlock = doc.GetBlock("$TALROVEL_GENERIC_INFO");

            if (genericInfoBlock == null)
                return null;

            var genericEntities = genericInfoBlock.Entities;

            // The type is the DefaultString of the first attribute definition whose TextString
            // contains "AbstractType"; if there is no such definition, the result is null.
            var infoBlockAttDef = (vdAttdef) genericEntities.FirstOrDefault(a => a is vdAttdef && ((vdAttdef) a).TextString.Contains("AbstractType"));

            return infoBlockAttDef != null ? ((vdAttdef) infoBlockAttDef).DefaultString : null;
        }

        public static int GetInt(this vdFigure figure, string key)
        {
            // Works like GetDouble: "12" gives 12, while "12.0", "FALSE" or an unparsable value
            // gives 0.
            var val = figure.GetStringValue(key, FALSE_Key);

            int retVal;

            return Int32.TryParse(val, out retVal) ? retVal : 0;
        }

        public static double GetScaleFactor(this vdDocument doc)
        {
            // Without user data of this type the scale is 1; when the user data exists but its
            // Scale is null, GetValueOrDefault gives 0, not 1.
            var userData = doc.GetUserData<was.business.entities.BaseEntity>();

            return userData != null ? userData.Scale.GetValueOrDefault() : 1;
        }

        public static string GetValue(this vdFigure figure, string key)
        {
            // FALSE_Key is the fallback argument that ValueExists treats as the missing marker;
            // since "FALSE" is non-empty, the properties-table lookup below is reached only when
            // this first lookup yields null or an empty string.
            var val = figure.GetStringValue(key, FALSE_Key);

            if (!String.IsNullOrEmpty(val))
            {
                return val;
            }

            // With no properties table the result is an empty string; otherwise the table's field
            // name for the key is passed as the second argument.
            return figure.PropertiesTable == null ? string.Empty : figure.GetStringValue(key, figure.PropertiesTable.FieldName(key));
        }

        public static string ToID(this string str)
        {
            // Normalizes an identifier for comparison: " ab " becomes "AB", and null stays null.
            return str == null ? null : str.Trim().ToUpperInvariant();
        }

        public static bool ValueExists(this vdFigure figure, string key)
        {
            // Any value other than "FALSE" counts as present, so a key whose stored value is
            // literally "FALSE" is reported as missing.
            return figure.GetStringValue(key, FALSE_Key) != FALSE_Key;
        }
    }
}
