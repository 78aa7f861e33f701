// Stand-in for the DWG/DXF reader and writer of VectorDraw Professional (not served by any registry). The stand-in
// cannot read or write DWG/DXF; it reads and writes this plain text form of a document instead (UTF-8, one record a
// line, fields separated by tabs, each field "key=value"; in keys and values a backslash, tab, line feed, carriage
// return and "=" are written as \\, \t, \n, \r and \e):
//   VDSTANDIN<tab>1                                             first line of every file
//   format<tab>type=vdDrawingDwg<tab>version=VectorDrawR15Dwg   what SaveAs was given
//   document<tab>insunits=Mm<tab>active=Model                   drawing units, the document's active layout
//   linetype<tab>name=Continuous                                one line a line type
//   layer<tab>name=0<tab>color=#FFFFFF                          one line a layer (color "Layer" or "#RRGGBB")
//   block<tab>name=B1                                           a block; the figure lines after it are its figures
//   model                                                       model space; the figure lines after it are its figures
//   layout<tab>name=Layout1<tab>active=TRUE                     a paper space layout (active: Layouts.ActiveLayOut)
//   figure<tab>type=vdInsert<tab>layer=0<tab>...                a figure of the block or layout above it
//   attribute<tab>type=vdText<tab>...                           an attribute of the block reference above it
// Figure fields: type (class name), layer, linetype, lineweight (hundredths of mm), color, field (one per field of
// the properties table), ud.<key> (user data), and by type: text, default (vdText, vdAttdef), position (vdPoint),
// block, blockedcolor, insertion (vdInsert), blockedcolor (vdDimension); points are "x,y,z".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>
    /// Reads and writes a document in the stand-in's text form.
    /// </summary>
    internal static class DocumentTextForm
    {
        private const string Header = "VDSTANDIN\t1";

        private static readonly Encoding FileEncoding = new UTF8Encoding(false);

        #region Writing

        public static void Write(vdDocument document, string fileName, enumDrawingType drawingType, vdConstants.vdWriteDrawingTypes version)
        {
            var lines = new List<string> { Header };
            lines.Add(new Record("format").Add("type", drawingType.ToString()).Add("version", version.ToString()).ToLine());
            lines.Add(new Record("document").Add("insunits", document.InsUnits.ToString()).Add("active", document.ActiveLayOut == null ? null : document.ActiveLayOut.Name).ToLine());
            lines.AddRange(document.Linetypes.Select(lineType => new Record("linetype").Add("name", lineType.Name).ToLine()));
            lines.AddRange(document.Layers.Select(layer => new Record("layer").Add("name", layer.Name).Add("color", layer.Color.ToString()).ToLine()));
            foreach (vdBlock block in document.Blocks)
            {
                lines.Add(new Record("block").Add("name", block.Name).ToLine());
                WriteFigures(lines, block.Entities, "figure");
            }

            lines.Add(new Record("model").ToLine());
            WriteFigures(lines, document.Model.Entities, "figure");
            foreach (vdLayout layout in document.Layouts)
            {
                lines.Add(new Record("layout").Add("name", layout.Name).Add("active", layout == document.Layouts.ActiveLayOut ? FormatBoolean(true) : null).ToLine());
                WriteFigures(lines, layout.Entities, "figure");
            }

            File.WriteAllLines(fileName, lines, FileEncoding);
        }

        private static void WriteFigures(List<string> lines, vdEntities figures, string kind)
        {
            foreach (vdFigure figure in figures)
            {
                var record = new Record(kind).Add("type", figure.GetType().Name);
                figure.WriteProperties(record);
                lines.Add(record.ToLine());
                var insert = figure as vdInsert;
                if (insert != null)
                {
                    WriteFigures(lines, insert.AttributeEntities, "attribute");
                }
            }
        }

        #endregion

        #region Reading

        public static void Read(vdDocument document, string fileName)
        {
            string[] lines = File.ReadAllLines(fileName, FileEncoding);
            if (lines.Length == 0 || lines[0] != Header)
            {
                throw new NotSupportedException(string.Format(
                    "'{0}' is not a drawing in the text form of the VectorDraw stand-in; the stand-in cannot read DWG or DXF files.", fileName));
            }

            document.Clear();
            string activeLayoutName = null;
            vdEntities figures = null;
            vdInsert lastInsert = null;
            for (int lineNumber = 1; lineNumber < lines.Length; lineNumber++)
            {
                if (lines[lineNumber].Length == 0)
                {
                    continue;
                }

                var record = Record.Parse(lines[lineNumber]);
                switch (record.Kind)
                {
                    case "format":
                        break;
                    case "document":
                        document.InsUnits = (vdDocument.InsUnitsEnum)Enum.Parse(typeof(vdDocument.InsUnitsEnum), record["insunits"]);
                        activeLayoutName = record["active"];
                        break;
                    case "linetype":
                        document.LineTypeNamed(record["name"]);
                        break;
                    case "layer":
                        document.LayerNamed(record["name"]).Color = vdColor.Parse(record["color"]);
                        break;
                    case "block":
                        figures = document.BlockNamed(record["name"]).Entities;
                        break;
                    case "model":
                        figures = document.Model.Entities;
                        break;
                    case "layout":
                        vdLayout layout = document.Layouts.FindOrAdd(record["name"], name => new vdLayout(name));
                        if (record["active"] != null && ParseBoolean(record["active"]))
                        {
                            document.Layouts.ActiveLayOut = layout;
                        }

                        figures = layout.Entities;
                        break;
                    case "figure" when figures != null:
                        vdFigure figure = ReadFigure(record, document, fileName, lineNumber);
                        figures.AddItem(figure);
                        lastInsert = figure as vdInsert;
                        break;
                    case "attribute" when lastInsert != null:
                        lastInsert.AttributeEntities.AddItem(ReadFigure(record, document, fileName, lineNumber));
                        break;
                    default:
                        throw new InvalidDataException(string.Format("{0}, line {1}: unexpected record '{2}'.", fileName, lineNumber + 1, record.Kind));
                }
            }

            document.ActiveLayOut = activeLayoutName == null || activeLayoutName == document.Model.Name
                ? document.Model
                : document.Layouts.FindName(activeLayoutName);
            document.AddDefaults();
        }

        private static vdFigure ReadFigure(Record record, vdDocument document, string fileName, int lineNumber)
        {
            Type figureType = typeof(vdFigure).Assembly.GetType(typeof(vdFigure).Namespace + "." + record["type"]);
            if (figureType == null || figureType.IsAbstract || !typeof(vdFigure).IsAssignableFrom(figureType))
            {
                throw new InvalidDataException(string.Format("{0}, line {1}: unknown figure type '{2}'.", fileName, lineNumber + 1, record["type"]));
            }

            var figure = (vdFigure)Activator.CreateInstance(figureType);
            foreach (KeyValuePair<string, string> property in record.Properties.Where(property => property.Key != "type"))
            {
                if (!figure.ReadProperty(property.Key, property.Value, document))
                {
                    throw new InvalidDataException(string.Format("{0}, line {1}: a {2} has no property '{3}'.", fileName, lineNumber + 1, figureType.Name, property.Key));
                }
            }

            figure.Layer = figure.Layer ?? document.LayerNamed(vdDocument.DefaultLayerName);
            figure.Linetype = figure.Linetype ?? document.LineTypeNamed(vdDocument.ByLayerLineTypeName);
            return figure;
        }

        #endregion

        #region Values

        public static string FormatPoint(gPoint point)
        {
            return string.Join(",", new[] { point.x, point.y, point.z }.Select(coordinate => coordinate.ToString("R", CultureInfo.InvariantCulture)));
        }

        public static gPoint ParsePoint(string text)
        {
            double[] coordinates = text.Split(',').Select(coordinate => double.Parse(coordinate, CultureInfo.InvariantCulture)).ToArray();
            return new gPoint(coordinates[0], coordinates[1], coordinates[2]);
        }

        public static string FormatBoolean(bool value)
        {
            return value ? "TRUE" : "FALSE";
        }

        public static bool ParseBoolean(string text)
        {
            return text == "TRUE";
        }

        #endregion

        /// <summary>
        /// A property of a figure in the text form: its key, its text, and how to set it from text.
        /// </summary>
        internal class Property
        {
            public Property(string key, Func<string> get, Action<string> set)
            {
                Key = key;
                Get = get;
                Set = set;
            }

            public string Key { get; private set; }

            public Func<string> Get { get; private set; }

            public Action<string> Set { get; private set; }
        }

        /// <summary>
        /// One line of the text form: its kind and its fields in order (a key may occur more than once).
        /// </summary>
        internal class Record
        {
            public Record(string kind)
            {
                Kind = kind;
                Properties = new List<KeyValuePair<string, string>>();
            }

            public string Kind { get; private set; }

            public List<KeyValuePair<string, string>> Properties { get; private set; }

            /// <summary>
            /// The first value of the key, or null.
            /// </summary>
            public string this[string key]
            {
                get { return Properties.Where(property => property.Key == key).Select(property => property.Value).FirstOrDefault(); }
            }

            /// <summary>
            /// Adds the field; a null value is left out.
            /// </summary>
            public Record Add(string key, string value)
            {
                if (value != null)
                {
                    Properties.Add(new KeyValuePair<string, string>(key, value));
                }

                return this;
            }

            public string ToLine()
            {
                return string.Join("\t", new[] { Kind }.Concat(Properties.Select(property => Escape(property.Key) + "=" + Escape(property.Value))));
            }

            public static Record Parse(string line)
            {
                string[] fields = line.Split('\t');
                var record = new Record(fields[0]);
                foreach (string field in fields.Skip(1))
                {
                    int separator = field.IndexOf('=');
                    record.Add(Unescape(field.Substring(0, separator)), Unescape(field.Substring(separator + 1)));
                }

                return record;
            }

            private static string Escape(string text)
            {
                return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e");
            }

            private static string Unescape(string text)
            {
                var result = new StringBuilder(text.Length);
                for (int index = 0; index < text.Length; index++)
                {
                    if (text[index] != '\\' || index + 1 == text.Length)
                    {
                        result.Append(text[index]);
                        continue;
                    }

                    index++;
                    switch (text[index])
                    {
                        case 't': result.Append('\t'); break;
                        case 'n': result.Append('\n'); break;
                        case 'r': result.Append('\r'); break;
                        case 'e': result.Append('='); break;
                        default: result.Append(text[index]); break;
                    }
                }

                return result.ToString();
            }
        }
    }
}
