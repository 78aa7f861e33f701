/*
 * Reads and writes the pipedata XML format behind a list of trades. Load walks trade, layer,
 * object and connection elements, building UPWTrade, UPWLayer, UPWObject and UPWConnection
 * instances and linking each child to its parent. Save walks the same tree in list order and
 * rebuilds the elements. Numbers are parsed and written with the en-US culture, so the decimal
 * separator is a point on any machine. The attribute names in Load and Save must stay in step for
 * a saved file to load again.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Text;

namespace Talrovel.UniversalPipeWork
{
	public class UPWDocument
	{		
		public UPWDocument()
		{
		}
		/// <summary>
		/// A missing file leaves the document empty, since Load then just returns.
		/// </summary>
		public UPWDocument(string filename)
		{
			Load(filename);
		}

        public UPWTradeList Trades { get { return this.tradeList; } }

        private readonly UPWTradeList tradeList = new UPWTradeList();


        /// <summary>
        /// Reads an optional number: a missing attribute gives 0, and a non-numeric one makes
        /// double.Parse throw FormatException. So an object without sx loads with scale 0, not 1.
        /// </summary>
        static double GetDoubleAttribute(XmlNode node, string atrname)
		{
            CultureInfo culture = new CultureInfo("EN-us");
            if (node.Attributes[atrname] != null)
            {
                return double.Parse(node.Attributes[atrname].Value, culture);
            }

            return 0;
        }

		/// <summary>
		/// A missing file returns before the clear, so any trades already in the list stay.
		/// </summary>
		protected void Load(string filename)
		{
			if (!System.IO.File.Exists(filename))
				return;

            // Clearing first makes loading replace the trades rather than append to them. Each
            // trade, layer and object is added before its children are read, so an exception part
            // way through leaves a partial tree.
            this.tradeList.Clear();


			XmlDocument document = new XmlDocument();
			document.Load(filename);

			CultureInfo culture = new CultureInfo("EN-us");
			foreach (XmlNode tradeNode in document.SelectNodes("pipedata/trade"))
			{
				UPWTrade trade = new UPWTrade(tradeNode.Attributes["id"].Value);
				this.tradeList.Add(trade);


				foreach (XmlNode layerNode in tradeNode.SelectNodes("layer"))
				{
					UPWLayer layer = new UPWLayer(layerNode.Attributes["type"].Value);
					trade.Layers.Add(layer);


					foreach (XmlNode objectNode in layerNode.SelectNodes("object"))
					{
						// id, class and symid are required: when one is missing, .Value on the
						// null attribute throws NullReferenceException.
						string id				= objectNode.Attributes["id"].Value;
						string cls				= objectNode.Attributes["class"].Value;
						string symid			= objectNode.Attributes["symid"].Value;

                        double x                = GetDoubleAttribute(objectNode, "x");
                        double y                = GetDoubleAttribute(objectNode, "y");
                        double z                = GetDoubleAttribute(objectNode, "z");
						double rx				= GetDoubleAttribute(objectNode, "rx");
						double ry				= GetDoubleAttribute(objectNode, "ry");
						double rz				= GetDoubleAttribute(objectNode, "rz");
						double sx				= GetDoubleAttribute(objectNode, "sx");
						double sy				= GetDoubleAttribute(objectNode, "sy");
						double sz				= GetDoubleAttribute(objectNode, "sz");


						// length, angle45 and angle90 are required as well. The angles go through
						// int.Parse, so a value such as 45.0 throws.
						double length	= double.Parse(objectNode.Attributes["length"].Value, culture);
						int angle45		= int.Parse(objectNode.Attributes["angle45"].Value, culture);
						int angle90		= int.Parse(objectNode.Attributes["angle90"].Value, culture);

						UPWObjectDataType dataType;
						if (objectNode.Attributes["datatype"] != null)
						{
							// The match ignores case, so 'elementdata' gives ElementData. An
							// unknown name throws ArgumentException, and a missing attribute
							// defaults to AutoMeasuring.
							dataType = (UPWObjectDataType)Enum.Parse(typeof(UPWObjectDataType), objectNode.Attributes["datatype"].Value, true);
						}
						else
						{
							dataType = UPWObjectDataType.AutoMeasuring;
						}

						string technicalData;
						if (objectNode.Attributes["technicaldata"] != null)
						{
							technicalData = objectNode.Attributes["technicaldata"].Value;
						}
						else
						{
							// Save omits this empty string again, so an absent attribute stays
							// absent after a round trip.
							technicalData = string.Empty;
						}

						UPWObject obj = new UPWObject(layer, id, cls, symid, x, y, z, rx, ry, rz, sx, sy, sz, dataType, length, angle45, angle90, technicalData);
						layer.Objects.Add(obj);


                        foreach (XmlNode connectionNode in objectNode.SelectNodes("connection"))
                        {
                            // Every connection attribute is required and parsed strictly, unlike
                            // the object's optional coordinates.
                            double cx = double.Parse(connectionNode.Attributes["x"].Value, culture);
                            double cy = double.Parse(connectionNode.Attributes["y"].Value, culture);
                            double cz = double.Parse(connectionNode.Attributes["z"].Value, culture);
                            string ctype = connectionNode.Attributes["type"].Value;
                            string clayertypes = connectionNode.Attributes["layertypes"].Value;
                            double cgeoheight = double.Parse(connectionNode.Attributes["geoheight"].Value, culture);

                            UPWConnection connection = new UPWConnection(obj, cx, cy, cz, ctype, clayertypes, cgeoheight);
                            obj.ConnectionList.Add(connection);
                        }
					}
				}
			}
		}
		/// <summary>
		/// The node must already have an owner document. Appending a name the node already carries
		/// replaces that attribute.
		/// </summary>
		static void AppendAttribute(XmlNode node, string name, string value)
		{
			XmlDocument doc					= node.OwnerDocument;
			XmlAttribute attribute			= doc.CreateAttribute(name);
			attribute.Value					= value;
			node.Attributes.Append(attribute);
		}
		public void Save(string filename)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<?xml version=\"1.0\" ?><pipedata/>");
			XmlNode pipedataNode = document.DocumentElement;

			foreach (UPWTrade trade in this.tradeList)
			{
				XmlNode tradeNode			= document.CreateElement("trade");
				XmlAttribute tradeIdAtr		= document.CreateAttribute("id");
				tradeIdAtr.Value = trade.ID;
				tradeNode.Attributes.Append(tradeIdAtr);
				pipedataNode.AppendChild(tradeNode);

				foreach (UPWLayer layer in trade.Layers)
				{
					XmlNode layerNode				= document.CreateElement("layer");
					// The layer ID goes into the type attribute, which Load passes back to the
					// UPWLayer constructor.
					XmlAttribute layerTypeAtr		= document.CreateAttribute("type");
					layerTypeAtr.Value = layer.ID;
					layerNode.Attributes.Append(layerTypeAtr);
					tradeNode.AppendChild(layerNode);


					foreach (UPWObject obj in layer.Objects)
					{
						// Selected is not written, so selection does not survive a save and
						// reload.
						XmlNode objectNode						= document.CreateElement("object");
						// Three-decimal output matches the rounding done by the position, rotation
						// and scale setters. For example, 12.5 is written as 12.500 and reloads
						// unchanged.
						CultureInfo culture					= new CultureInfo("EN-us");

						// id, class and symid are trimmed, so ' A1 ' is saved as 'A1'. Connection
						// type and layertypes are written untrimmed.
						AppendAttribute(objectNode, "id", obj.ID.Trim());
						AppendAttribute(objectNode, "class", obj.Class.Trim());
						AppendAttribute(objectNode, "symid", obj.SymID.Trim());
						AppendAttribute(objectNode, "x", string.Format(culture, "{0:0.000}", obj.Position.X));
						AppendAttribute(objectNode, "y", string.Format(culture, "{0:0.000}", obj.Position.Y));
						AppendAttribute(objectNode, "z", string.Format(culture, "{0:0.000}", obj.Position.Z));
						AppendAttribute(objectNode, "rx", string.Format(culture, "{0:0.000}", obj.Rotation.X));
						AppendAttribute(objectNode, "ry", string.Format(culture, "{0:0.000}", obj.Rotation.Y));
						AppendAttribute(objectNode, "rz", string.Format(culture, "{0:0.000}", obj.Rotation.Z));
						AppendAttribute(objectNode, "sx", string.Format(culture, "{0:0.000}", obj.Scale.X));
						AppendAttribute(objectNode, "sy", string.Format(culture, "{0:0.000}", obj.Scale.Y));
						AppendAttribute(objectNode, "sz", string.Format(culture, "{0:0.000}", obj.Scale.Z));
						// datatype is always written, as the enum member's name, even for the
						// default value.
						AppendAttribute(objectNode, "datatype", obj.DataType.ToString());
						AppendAttribute(objectNode, "length", string.Format(culture, "{0:0.000}", obj.Length));
						AppendAttribute(objectNode, "angle45", string.Format(culture, "{0:0}", obj.Angle45));
						AppendAttribute(objectNode, "angle90", string.Format(culture, "{0:0}", obj.Angle90));

						if (!string.IsNullOrEmpty(obj.TechnicalData))
						{
							AppendAttribute(objectNode, "technicaldata", obj.TechnicalData.Trim());
						}


                        foreach (UPWConnection connection in obj.ConnectionList)
                        {
                            XmlNode connectionNode = document.CreateElement("connection");
                            AppendAttribute(connectionNode, "x", string.Format(culture, "{0:0.000}", connection.Position.X));
                            AppendAttribute(connectionNode, "y", string.Format(culture, "{0:0.000}", connection.Position.Y));
                            AppendAttribute(connectionNode, "z", string.Format(culture, "{0:0.000}", connection.Position.Z));
                            AppendAttribute(connectionNode, "type", connection.Type);
                            AppendAttribute(connectionNode, "layertypes", connection.Layertypes);
                            AppendAttribute(connectionNode, "geoheight", string.Format(culture, "{0:0.000}", connection.Geoheight));
                            objectNode.AppendChild(connectionNode);
                        }

                        layerNode.AppendChild(objectNode);
					}
				}
			}


            // Disposing the writer at the end of the using block flushes and closes the file. The
            // output is encoded as ISO-8859-1.
            using (XmlWriter writer = XmlWriter.Create(filename, new XmlWriterSettings { Encoding = Encoding.GetEncoding("ISO-8859-1") }))
            {
			    document.Save(writer);
            }
		}
	}
}
