/*
 * Reads and writes a drawing as XML, with a root holding integer xsize and ysize attributes, trade
 * elements, layer elements inside those, and symbol elements inside layers. LoadFromFile parses
 * the grid size first, because every layer it builds takes its grid dimensions from it. It then
 * places each symbol in its layer's grid, or adds it to the layer's text list when its id is
 * "text". SaveToFile walks the same hierarchy back out. It writes only occupied grid cells, and it
 * leaves out optional attributes whose value is -1.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Talrovel.ClassicPipeWork
{
	/// <summary>
	/// Class for a document
	/// </summary>
	public class CPWDocument
	{
		private int xsize;
		private int ysize;

		public int XSize
		{
			get{return xsize;}
			set{xsize = value;}
		}

		public int YSize
		{
			get{return ysize;}
			set{ysize = value;}
		}

		private CPWTradeList trades = new CPWTradeList();
		public CPWTradeList Trades
		{
			get{return trades;}
		}

		public void LoadFromFile(string filename)
		{
			// A fixed culture makes numbers parse the same on any machine, so a length of "2.5"
			// always reads as two and a half.
			CultureInfo enu = new CultureInfo( "EN-us" );

			XmlDocument xdoc = new XmlDocument();
			// With no resolver, XmlDocument does not fetch external DTDs or entities while
			// loading.
			xdoc.XmlResolver = null;
			xdoc.Load(filename);

			// A missing attribute throws NullReferenceException, and a non-numeric one throws
			// FormatException.
			xsize = Int32.Parse(xdoc.DocumentElement.Attributes["xsize"].Value,enu);
			ysize = Int32.Parse(xdoc.DocumentElement.Attributes["ysize"].Value,enu);

			// Trades are appended to the existing list without clearing it, so loading twice keeps
			// the earlier trades as well.
			foreach(XmlNode xnodeTrade in xdoc.DocumentElement.SelectNodes("trade"))
			{
				CPWTrade trade = new CPWTrade(Int32.Parse(xnodeTrade.Attributes["id"].Value,enu));
				foreach(XmlNode xnodeLayer in xnodeTrade.SelectNodes("layer"))
				{
					int tradeID = Int32.Parse(xnodeLayer.Attributes["id"].Value,enu);
					// Each layer grid uses the document size read above; symbols outside it are
					// silently dropped by SetSymbol.
					CPWLayer layer = new CPWLayer(tradeID,xsize,ysize);
					foreach(XmlNode xnodeSymbol in xnodeLayer.SelectNodes("symbol"))
					{
						string id = xnodeSymbol.Attributes["id"].Value;
						int xpos = Int32.Parse(xnodeSymbol.Attributes["xpos"].Value,enu);
						int ypos = Int32.Parse(xnodeSymbol.Attributes["ypos"].Value,enu);
						// Missing optional attributes get defaults: direction is 0, while length
						// and the angles are -1, the value SaveToFile treats as absent.
						int direction = 0;
						if(xnodeSymbol.Attributes["direction"] != null)
							direction = Int32.Parse(xnodeSymbol.Attributes["direction"].Value,enu);

						double length = -1;
						if(xnodeSymbol.Attributes["length"] != null)
							length = Double.Parse(xnodeSymbol.Attributes["length"].Value,enu);

						int angle45 = -1;
						if(xnodeSymbol.Attributes["angle45"] != null)
							angle45 = Int32.Parse(xnodeSymbol.Attributes["angle45"].Value,enu);
						
						int angle90 = -1;
						if(xnodeSymbol.Attributes["angle90"] != null)
							angle90 = Int32.Parse(xnodeSymbol.Attributes["angle90"].Value,enu);

						// The comparison ignores case, so "Text" also becomes a text entry whose
						// content is the element's inner text. Its direction, length and angles
						// are still parsed but then discarded.
						if(id.ToLower() == "text")
						{
							CPWText text = new CPWText(xpos,ypos,xnodeSymbol.InnerText);
							layer.TextList.Add(text);
						}
						else
						{
							// A later symbol at the same cell replaces an earlier one.
							layer.SetSymbol(xpos,ypos,new CPWSymbol(id,direction,length,angle45,angle90));
						}
					}
					trade.Layers.Add(layer);
				}
			trades.Add(trade);
			}
		}

		private void AddAttribute(XmlNode node, string name, string value)
		{
			// The attribute is created through the node's own document, since XmlDocument only
			// accepts nodes it created.
			XmlAttribute xa = node.OwnerDocument.CreateAttribute(name);
			xa.Value = value;
			node.Attributes.Append(xa);
		}

		public void SaveToFile(string filename)
		{
			CultureInfo enu = new CultureInfo( "EN-us" );

			XmlDocument xdoc = new XmlDocument();
			// The declaration fixes the encoding that xdoc.Save uses when writing the file.
			xdoc.LoadXml("<?xml version=\"1.0\" encoding=\"iso-8859-2\"?><cpw/>");

			XmlNode docElem = xdoc.DocumentElement;

			AddAttribute(docElem,"xsize",xsize.ToString(enu));
			AddAttribute(docElem,"ysize",ysize.ToString(enu));

			foreach(CPWTrade trade in trades)
			{
				XmlNode xnodeTrade = xdoc.CreateElement("trade");
				AddAttribute(xnodeTrade,"id",trade.ID.ToString(enu));
				foreach(CPWLayer layer in trade.Layers)
				{
					XmlNode xnodeLayer = xdoc.CreateElement("layer");
					AddAttribute(xnodeLayer,"id",layer.ID.ToString(enu));
					// Cells are scanned column by column; on a 2x2 grid the order is (0,0), (0,1),
					// (1,0), (1,1), and empty cells are skipped.
					for(int x = 0; x < xsize; x++)
						for(int y = 0; y < ysize; y++)
						{
							CPWSymbol symbol = layer.GetSymbol(x,y);
							if(symbol != null)
							{
								XmlNode xnodeSymbol = xdoc.CreateElement("symbol");
								AddAttribute(xnodeSymbol,"id",symbol.ID);
								// Direction is always written for grid symbols, but text entries
								// below get none and reload with 0.
								AddAttribute(xnodeSymbol,"direction",symbol.Direction.ToString(enu));
								AddAttribute(xnodeSymbol,"xpos",x.ToString(enu));
								AddAttribute(xnodeSymbol,"ypos",y.ToString(enu));
								if(symbol.Length != -1)
								{
									AddAttribute(xnodeSymbol,"length",symbol.Length.ToString(enu));
								}
								if(symbol.Angle45 != -1)
								{
									AddAttribute(xnodeSymbol,"angle45",symbol.Angle45.ToString(enu));
								}
								if(symbol.Angle90 != -1)
								{
									AddAttribute(xnodeSymbol,"angle90",symbol.Angle90.ToString(enu));
								}
								xnodeLayer.AppendChild(xnodeSymbol);
							}
						}

					foreach(CPWText text in layer.TextList)
					{
						XmlNode xnodeSymbol = xdoc.CreateElement("symbol");
						AddAttribute(xnodeSymbol,"id","text");
						AddAttribute(xnodeSymbol,"xpos",text.XPos.ToString(enu));
						AddAttribute(xnodeSymbol,"ypos",text.YPos.ToString(enu));
						xnodeSymbol.InnerText = text.Text;
						xnodeLayer.AppendChild(xnodeSymbol);
					}

					xnodeTrade.AppendChild(xnodeLayer);
				}
				docElem.AppendChild(xnodeTrade);
			}
			xdoc.Save(filename);
		}
	}
}
