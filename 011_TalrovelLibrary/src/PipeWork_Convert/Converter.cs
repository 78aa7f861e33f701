/*
 * Turns a grid-based CPWDocument into a UPWDocument of trades, layers and positioned objects with
 * connection points. The constructor reads an embedded ConvertOptions.xml into lookup lists and
 * loads a symbol library. Convert then works through each trade in order: it maps ids through the
 * options, builds pipe runs from horizontal and vertical scans of each layer, removes symbols
 * named by kill rules from the input layers, and places text, library symbols and fixed pipe
 * pieces. Grid cells are 0.2 units wide with centres at index*0.2+0.1, and y is negated when
 * objects are written out.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Talrovel.Symbols;
using Talrovel.Symbols.Elements;
using Talrovel.UniversalPipeWork;
using System.Globalization;

namespace Talrovel.ClassicPipeWork
{
	/// <summary>
	/// The options, both lists and the library are filled once in the constructor and only read
	/// afterwards. Each Convert call builds a new result, but it also removes killed symbols from
	/// the document passed in.
	/// </summary>
	public class Converter
	{
		/// <summary>
		/// Filled from symbolpath in the constructor; ConvertSymbols looks up each configured
		/// output symbol id here.
		/// </summary>
		SymbolLib library = new SymbolLib();
		/// <summary>
		/// Parsed options XML. Trade and layer ids and the start, stop and continue id groups are
		/// queried from it by XPath on every lookup. Symbol and kill rules are copied once into the
		/// two lists below.
		/// </summary>
		XmlDocument options = new XmlDocument();
		
		/// <summary>
		/// One entry per convertoptions/symbols/cpwsymbol node, with ids upper-cased;
		/// FindSymbolInfo returns the first entry whose id matches.
		/// </summary>
		List<SymbolInfo> SymbolInfos = new List<SymbolInfo>();
		/// <summary>
		/// One entry per convertoptions/killing_symbols/symbol node, applied by KillSymbols.
		/// </summary>
		List<KillInfo> KillInfos = new List<KillInfo>();

		/// <summary>
		/// One upwsymbol node. Layer is "ALL" or an upper-cased layer id, and direction -1 matches
		/// every cell direction. x and y are offsets from the cell centre, and rot is added to the
		/// cell's rotation before placing.
		/// </summary>
		class UPWSymbolInfo
		{
			public string ID;
			public string Layer;
			public int direction;
			public double x;
			public double y;
			public double rot;
			/// <summary>
			/// If the node has several connections children, the last one read is kept; it stays
			/// null when there are none.
			/// </summary>
			public ConnectionInfo Connections;
		}

		/// <summary>
		/// One pipes node. A direction of -1 matches every cell direction, and its pipes are also
		/// rotated by the cell rotation in ConvertSymbols; pipes with a specific direction are used
		/// as written.
		/// </summary>
		class UPWPipeInfo
		{
			public int direction;
			public ConnectionInfo Connections;
			public List<UPWPipe> pipes = new List<UPWPipe>();
		}

		/// <summary>
		/// Endpoints are relative to the cell centre. An empty Layer means the layer being
		/// converted; otherwise it is an upper-cased id looked up in the trade's layers.
		/// </summary>
		class UPWPipe
		{
			public double x1, y1, x2, y2;
			public string Layer;
		}	

		/// <summary>
		/// Sides of the unrotated symbol where a pipe attaches; HasConnection maps them through the
		/// cell's rotation.
		/// </summary>
		class ConnectionInfo
		{
			public string Layer;
			public bool Top;
			public bool Bottom;
			public bool Left;
			public bool Right;
		}

		/// <summary>
		/// dir0 to dir3 give the rotation in degrees for CPW directions 0 to 3 (defaults 0, 90,
		/// 180, 270). When middleconnect is set, pipes end or start at the cell centre instead of
		/// at its edge.
		/// </summary>
		class SymbolInfo
		{
			public string ID;
			public int dir0;
			public int dir1;
			public int dir2;
			public int dir3;
			public bool middleconnect;
			public List<UPWSymbolInfo> UPWSymbols = new List<UPWSymbolInfo>();
			public List<UPWPipeInfo> UPWPipes = new List<UPWPipeInfo>();
		}

		/// <summary>
		/// Rule: where symbol ID sits on layer LayerID, a symbol KillID at offset (x, y) on layer
		/// KillLayerID is removed.
		/// </summary>
		class KillInfo
		{
			public string ID;
			public string LayerID;
			public string KillID;
			public string KillLayerID;
			public int x;
			public int y;
		}

		public Converter(string symbolpath)
		{
			LoadOptions();
			library.Load(symbolpath);
		}

		/// <summary>
		/// Builds an XPath such as convertoptions/pipes/horizontal/stopids/symbol[...] from the
		/// group, the symbol id and its direction as text. It is true when any node matches. The id
		/// match is exact and case-sensitive, unlike FindSymbolInfo.
		/// </summary>
		private bool IsInSymbols(CPWSymbol sym, string group)
		{
			string tmp = String.Format("convertoptions/{0}/symbol[attribute::id=\"{1}\" and attribute::direction=\"{2}\"]", group, sym.ID, sym.Direction);
			XmlNode n = options.SelectSingleNode(tmp);
		
			if (n == null)
				return false;
			else
				return true;
		}

		public UPWDocument Convert(CPWDocument cpw)
		{
            UPWDocument result = new UPWDocument();

			foreach (CPWTrade cpwtrade in cpw.Trades)
			{
				// A trade with no mapping gets an empty id but is still added to the result.
				string TradeID = GetTradeID(cpwtrade.ID);

				UPWTrade trade = new UPWTrade(TradeID);
				result.Trades.Add(trade);

                // Receives every placed symbol not flagged insert_to_current_layer, for all layers
                // of this trade.
                UPWLayer objects = new UPWLayer(TradeID + "OBJ");
				trade.Layers.Add(objects);

				foreach (CPWLayer cpwlayer in cpwtrade.Layers)
				{
					string LayerID = GetLayerID(TradeID, cpwlayer.ID);
					UPWLayer layer = new UPWLayer(LayerID);

					// Layers with no mapping are skipped here, and the second loop skips them too.
					if (LayerID != string.Empty)
					{
						// Layer 0 gets two pipe passes with the floor1 and floor2 option groups
						// and two output symbol ids; every other layer uses the pipes group.
						if (cpwlayer.ID == 0)
						{
							ConvertPipes(cpw, cpwlayer, layer, "floor1", "GeschossLinie");
							ConvertPipes(cpw, cpwlayer, layer, "floor2", "Rohdecke_Linie");
						}
						else
						{
							ConvertPipes(cpw, cpwlayer, layer, "pipes", "Rohr");
						}

						trade.Layers.Add(layer);
					}
				}


				// Runs after the pipe passes and before symbol placement. Killed cells have
				// already shaped the pipe runs but are not placed as objects. This step changes
				// the caller's CPW layers.
				KillSymbols(cpw, cpwtrade);

				foreach (CPWLayer cpwlayer in cpwtrade.Layers)
				{
					string LayerID = GetLayerID(TradeID, cpwlayer.ID);

					if (LayerID != string.Empty)
					{
						// The layer built in the first loop, found again through the same id
						// mapping.
						UPWLayer layer = trade.Layers[LayerID];

						if (cpwlayer.ID == 0)
						{
							ConvertText(cpw, cpwlayer, layer);
						}

						// Fixed pipe pieces can go to any layer of the trade through their layer
						// attribute, which is why every layer is created before this loop.
						ConvertSymbols(cpw, cpwlayer, objects, layer, trade);
						ClearLayer(layer);
					}
				}


				// The shared objects layer is cleared once, after every layer has added to it.
				ClearLayer(objects);
			}
			return result;
		}


		/// <summary>
		/// Removes entries that compare equal with == to another entry. The outer pass at index 0
		/// removes every later copy of the first item, so the first occurrence of each object
		/// stays. ctr2-- rechecks the index that slid into place after RemoveAt.
		/// </summary>
		private void ClearLayer(UPWLayer layer)
		{
			for (int ctr = 0; ctr < layer.Objects.Count; ctr++)
			{
				for (int ctr2 = 0; ctr2 < layer.Objects.Count; ctr2++)
				{
					if (ctr != ctr2)
					{
						if (layer.Objects[ctr] == layer.Objects[ctr2])
						{
							layer.Objects.RemoveAt(ctr2);
							ctr2--;
						}
					}
				}
			}
		}

		private void LoadOptions()
		{
			System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream("Talrovel.ClassicPipeWork.ConvertOptions.xml");
			options.Load(s);
			s.Close();

			// Options numbers are parsed with EN-us rules, so decimals must use a dot regardless
			// of the machine's culture.
			CultureInfo info = new CultureInfo("EN-us");

			SymbolInfos.Clear();
			foreach (XmlNode symnode in options.SelectNodes("convertoptions/symbols/cpwsymbol"))
			{
				SymbolInfo info2 = new SymbolInfo();
				// Upper-cased so FindSymbolInfo, which upper-cases its argument, matches
				// case-insensitively.
				info2.ID = symnode.Attributes["id"].Value.ToUpper();
				
				if (symnode.Attributes["dir0"] != null)
					info2.dir0 = int.Parse(symnode.Attributes["dir0"].Value, info);
				else
					info2.dir0 = 0;

				if (symnode.Attributes["dir1"] != null)
					info2.dir1 = int.Parse(symnode.Attributes["dir1"].Value, info);
				else
					info2.dir1 = 90;

				if (symnode.Attributes["dir2"] != null)
					info2.dir2 = int.Parse(symnode.Attributes["dir2"].Value, info);
				else
					info2.dir2 = 180;

				if (symnode.Attributes["dir3"] != null)
					info2.dir3 = int.Parse(symnode.Attributes["dir3"].Value, info);
				else
					info2.dir3 = 270;


				// Only the text "true", in any case, turns it on; any other value means false.
				if (symnode.Attributes["middleconnect"] != null)
					info2.middleconnect = (symnode.Attributes["middleconnect"].Value.ToUpper() == "TRUE");
				else
					info2.middleconnect = false;
 

				foreach (XmlNode upwnode in symnode.SelectNodes("upwsymbol"))
				{
					UPWSymbolInfo info3 = new UPWSymbolInfo();

					// Kept as written because it is passed unchanged to library.GetSymbol.
					info3.ID = upwnode.Attributes["id"].Value;

					if (upwnode.Attributes["layer"] != null)
						info3.Layer = upwnode.Attributes["layer"].Value.ToUpper();
					else
						info3.Layer = "ALL";

					if (upwnode.Attributes["direction"] != null)
						info3.direction = int.Parse(upwnode.Attributes["direction"].Value, info);
					else
						info3.direction = -1;

					if (upwnode.Attributes["x"] != null)
						info3.x = double.Parse(upwnode.Attributes["x"].Value, info);
					else
						info3.x = 0;

					if (upwnode.Attributes["y"] != null)
						info3.y = double.Parse(upwnode.Attributes["y"].Value, info);
					else
						info3.y = 0;

					if (upwnode.Attributes["rot"] != null)
						info3.rot = double.Parse(upwnode.Attributes["rot"].Value, info);
					else
						info3.rot = 0;


					// Each connections child overwrites the previous one, so the last one wins.
					foreach (XmlNode connectionnode in upwnode.SelectNodes("connections"))
					{
						ConnectionInfo info4 = new ConnectionInfo();

						info4.Layer = "ALL";
						if (connectionnode.Attributes["layer"] != null)
							info4.Layer = connectionnode.Attributes["layer"].Value.ToUpper();

						info4.Top = (connectionnode.Attributes["top"] != null && connectionnode.Attributes["top"].Value.ToUpper() == "TRUE");
						info4.Bottom = (connectionnode.Attributes["bottom"] != null && connectionnode.Attributes["bottom"].Value.ToUpper() == "TRUE");
						info4.Left = (connectionnode.Attributes["left"] != null && connectionnode.Attributes["left"].Value.ToUpper() == "TRUE");
						info4.Right = (connectionnode.Attributes["right"] != null && connectionnode.Attributes["right"].Value.ToUpper() == "TRUE");

						info3.Connections = info4;
					}

					info2.UPWSymbols.Add(info3);
				}


				foreach (XmlNode pipenode in symnode.SelectNodes("pipes"))
				{
					UPWPipeInfo info3 = new UPWPipeInfo();

					if (pipenode.Attributes["direction"] != null)
						info3.direction = int.Parse(pipenode.Attributes["direction"].Value, info);
					else
						info3.direction = -1;

					foreach (XmlNode connectionnode in pipenode.SelectNodes("connections"))
					{
						ConnectionInfo info4 = new ConnectionInfo();

						info4.Layer = "ALL";
						if (connectionnode.Attributes["layer"] != null)
							info4.Layer = connectionnode.Attributes["layer"].Value.ToUpper();

						info4.Top = (connectionnode.Attributes["top"] != null && connectionnode.Attributes["top"].Value.ToUpper() == "TRUE");
						info4.Bottom = (connectionnode.Attributes["bottom"] != null && connectionnode.Attributes["bottom"].Value.ToUpper() == "TRUE");
						info4.Left = (connectionnode.Attributes["left"] != null && connectionnode.Attributes["left"].Value.ToUpper() == "TRUE");
						info4.Right = (connectionnode.Attributes["right"] != null && connectionnode.Attributes["right"].Value.ToUpper() == "TRUE");

						info3.Connections = info4;
					}

					foreach (XmlNode pnode in pipenode.SelectNodes("pipe"))
					{
						UPWPipe p = new UPWPipe();
						if (pnode.Attributes["x1"] != null)
							p.x1 = double.Parse(pnode.Attributes["x1"].Value, info);
						else
							p.x1 = 0;

						if (pnode.Attributes["y1"] != null)
							p.y1 = double.Parse(pnode.Attributes["y1"].Value, info);
						else
							p.y1 = 0;

						if (pnode.Attributes["x2"] != null)
							p.x2 = double.Parse(pnode.Attributes["x2"].Value, info);
						else
							p.x2 = 0;

						if (pnode.Attributes["y2"] != null)
							p.y2 = double.Parse(pnode.Attributes["y2"].Value, info);
						else
							p.y2 = 0;


						// Upper-cased because ConvertSymbols uses it directly as a key into
						// trade.Layers.
						if (pnode.Attributes["layer"] != null)
							p.Layer = pnode.Attributes["layer"].Value.ToUpper();
						else
							p.Layer = string.Empty;


						info3.pipes.Add( p);
					}

					info2.UPWPipes.Add(info3);
				}

				SymbolInfos.Add(info2);
			}



			KillInfos.Clear();
			// The id, kill, klayer, x and y attributes are dereferenced unchecked, so a rule
			// missing any of them throws NullReferenceException.
			foreach (XmlNode killnode in options.SelectNodes("convertoptions/killing_symbols/symbol"))
			{
				KillInfo killinfo = new KillInfo();
				killinfo.ID = killnode.Attributes["id"].Value.ToUpper();

				if (killnode.Attributes["layer"] != null)
					killinfo.LayerID = killnode.Attributes["layer"].Value.ToUpper();
				else
					killinfo.LayerID = "ALL";

				killinfo.KillID = killnode.Attributes["kill"].Value.ToUpper();
				killinfo.KillLayerID = killnode.Attributes["klayer"].Value.ToUpper();

				killinfo.x = int.Parse(killnode.Attributes["x"].Value, info);
				killinfo.y = int.Parse(killnode.Attributes["y"].Value, info);

				KillInfos.Add(killinfo);
			}
		}

		/// <summary>
		/// Maps a numeric CPW trade id to the upwid string of the matching trade node, or to the
		/// empty string when there is none.
		/// </summary>
		private string GetTradeID(int trade)
		{
            XmlNode tradenode = options.SelectSingleNode(String.Format("convertoptions/trades/trade[attribute::cpwid=\"{0}\"]", trade));
            if (tradenode != null)
				return tradenode.Attributes["upwid"].Value;
            
            return string.Empty;
		}

		/// <summary>
		/// Two-step lookup: finds the trade by its upwid, then the layer inside it by cpwid. It
		/// returns the empty string if either step fails. KillSymbols calls it inside its innermost
		/// loops.
		/// </summary>
		private string GetLayerID(string trade, int layer)
		{
			XmlNode layernode;
			XmlNode tradenode = options.SelectSingleNode(String.Format("convertoptions/trades/trade[attribute::upwid=\"{0}\"]", trade));

			if (tradenode != null)
			{
				layernode = tradenode.SelectSingleNode(String.Format("layers/layer[attribute::cpwid=\"{0}\"]", layer));
				if (layernode != null)
					return layernode.Attributes["upwid"].Value;
			}
			return string.Empty;
		}
		/// <summary>
		/// Takes grid coordinates with y pointing down. Length, angle45 and angle90 use -1 to mean
		/// not set.
		/// </summary>
		private void CreateUPWPipe(UPWLayer layer, double x1, double y1, double x2, double y2, double length, int angle45, int angle90, string symID)
		{
			// Converting to decimal keeps at most 15 significant digits, so float noise does not
			// stop the zero-length check. For example, 3*0.1 (0.30000000000000004) and 0.3 both
			// become 0.3m and count as equal.
			decimal x1c = (decimal)x1;
			decimal y1c = (decimal)y1;
			decimal x2c = (decimal)x2;
			decimal y2c = (decimal)y2;
			
			if (x1c == x2c && y1c == y2c)
				return;

			UPWObjectDataType type = UPWObjectDataType.STRING;//0x0002

			// Without a length the object becomes VOID with all three values zeroed. If only one
			// angle is -1, just that angle is zeroed below.
			if (length == -1)
			{
				type = UPWObjectDataType.VOID;
				angle45 = 0;
				angle90 = 0;
				length = 0;
			}
			
			if (angle45 == -1)
				angle45 = 0;

			if (angle90 == -1)
				angle90 = 0;
			
			// The floor2 line is moved 0.1 further down the grid, which is 0.1 lower in output
			// after negation.
			if (symID == "Rohdecke_Linie")
			{
				y1 += 0.1;
				y2 += 0.1;
			}


			// Placed at the segment midpoint with y negated. The two endpoints become NEUTRAL/SELF
			// connections.
			UPWObject obj = new UPWObject(layer, Guid.NewGuid().ToString(), symID, symID, (x1 + x2) / 2, (-y1 - y2) / 2, 0, 0, 0, 0, 0, 0, 0, type, length, angle45, angle90, string.Empty);
			obj.ConnectionList.Add(new UPWConnection(obj, x1, -y1, 0, "NEUTRAL", "SELF", 0));
			obj.ConnectionList.Add(new UPWConnection(obj, x2, -y2, 0, "NEUTRAL", "SELF", 0));

			layer.Objects.Add(obj);
		}


		enum ConnectionType { top, bottom, right, left };

		/// <summary>
		/// Picks the ConnectionInfo of the last upwsymbol whose layer matches, then lets the last
		/// pipes entry matching the direction override it. The cell direction is mapped through
		/// dir0 to dir3 to degrees; a direction outside 0 to 3 gives 0. The requested side is then
		/// checked against the unrotated side that the rotation brings there. Example: at 90
		/// degrees, asking for left tests Top. Angles other than 0, 90, 180 and 270 never connect.
		/// </summary>
		private bool HasConnection(SymbolInfo info, ConnectionType type, string layer, int direction)
		{
			if (info == null)
				return false;

			ConnectionInfo connectioninfo = null;


			foreach (UPWSymbolInfo syminfo in info.UPWSymbols)
			{
				if (syminfo.Layer == "ALL" || syminfo.Layer == layer.ToUpper())
				{
					connectioninfo = syminfo.Connections;
				}
			}

			int pipedir = -1;

			foreach (UPWPipeInfo pipeinfo in info.UPWPipes)
			{
				if (pipeinfo.direction == -1 || pipeinfo.direction == direction)
				{
					connectioninfo = pipeinfo.Connections;
					pipedir = pipeinfo.direction;
				}
			}

			if (pipedir != -1)
				direction = pipedir;

			if (connectioninfo == null)
				return false;

			
			int dir = 0;

			switch (direction)
			{
				case 0: dir = info.dir0; break;
				case 1: dir = info.dir1; break;
				case 2: dir = info.dir2; break;
				case 3: dir = info.dir3; break;
			}

			switch (type)
			{
				case ConnectionType.top:
					if (connectioninfo.Top && dir == 0) return true;
					if (connectioninfo.Left && dir == 270) return true;
					if (connectioninfo.Bottom && dir == 180) return true;
					return (connectioninfo.Right && dir == 90);

				case ConnectionType.bottom:
					if (connectioninfo.Bottom && dir == 0) return true;
					if (connectioninfo.Right && dir == 270) return true;
					if (connectioninfo.Top && dir == 180) return true;
					return (connectioninfo.Left && dir == 90);


				case ConnectionType.left:
					if (connectioninfo.Left && dir == 0) return true;
					if (connectioninfo.Bottom && dir == 270) return true;
					if (connectioninfo.Right && dir == 180) return true;
					return (connectioninfo.Top && dir == 90);
	

				case ConnectionType.right:
					if (connectioninfo.Right && dir == 0) return true;
					if (connectioninfo.Top && dir == 270) return true;
					if (connectioninfo.Left && dir == 180) return true;
					return (connectioninfo.Bottom && dir == 90);

				default:
					return false;
			}
		}

		/// <summary>
		/// Horizontal pass first, then vertical. SingleConnect means a run is open from (xstart,
		/// ystart), and the run accumulates Length, Angle45 and Angle90 from the cells it crosses.
		/// A run closes on an empty cell, a stop id, a left or top connection, or any symbol not in
		/// continueids. Right or bottom connections and start ids open a new run. A continue id
		/// with a symid attribute closes the run and reopens it under that output id.
		/// </summary>
		private void ConvertPipes(CPWDocument cpw, CPWLayer cpwlayer, UPWLayer upwlayer, string convertnode, string symID)
		{
			double xstart =0;
			double ystart =0;
			double xend =0;
			double yend =0;
			bool  SingleConnect = false;
			
			for (int y = 0; y < cpw.YSize; y++)
			{
				// Reset for each row: the output id, the accumulators and the previous cell's
				// info.
				string tmpsymID = symID;
				double length = -1;
				int angle45 = -1;
				int angle90 = -1;

				SymbolInfo lastinfo2 = null;

				if (SingleConnect)
				{
					xend = (cpw.XSize - 1) * 0.2;
					yend = (y - 1) * 0.2 + 0.1;
					CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
					SingleConnect = false;
					length = -1;
					angle45 = -1;
					angle90 = -1;
				}

				for (int x = 0; x < cpw.XSize; x++)
				{
					CPWSymbol sym = cpwlayer.GetSymbol(x, y);
					SymbolInfo info2 = null;

					// An empty cell closes the open run at the cell's left edge (x*0.2).
					if (SingleConnect && sym == null)
					{
						xend = x * 0.2;
						yend = y * 0.2 + 0.1;
						CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
						SingleConnect = false;
						length = -1;
						angle45 = -1;
						angle90 = -1;
					}

					if (sym != null)
					{
						// The first value replaces the -1 marker and later ones are added: lengths
						// 2 then 3 give -1, 2, 5. These are added before any close below, so the
						// cell that ends a run counts toward it.
						if (sym.Length != -1)
						{
							if (length == -1)
								length = sym.Length;
							else
								length += sym.Length;
						}
						if (sym.Angle45 != -1)
						{
							if (angle45 == -1)
								angle45 = sym.Angle45;
							else
								angle45 += sym.Angle45;
						}
						if (sym.Angle90 != -1)
						{
							if (angle90 == -1)
								angle90 = sym.Angle90;
							else
								angle90 += sym.Angle90;
						}

						
						info2 = FindSymbolInfo(sym.ID);

						if (IsInSymbols(sym, convertnode + "/horizontal/continueids"))
						{
							string newSymID = tmpsymID;
							string tmp = String.Format("convertoptions/{0}/horizontal/continueids/symbol[attribute::id=\"{1}\" and attribute::direction=\"{2}\"]", convertnode, sym.ID, sym.Direction);
							XmlNode n = options.SelectSingleNode(tmp);
							if (n != null)
								if (n.Attributes["symid"] != null)
									newSymID = n.Attributes["symid"].Value;

							// Only a different symid changes anything. The current run ends at
							// this cell's left edge, or its centre with middleconnect, and a new
							// run starts here under the new id.
							if (newSymID != tmpsymID)
							{
								if (SingleConnect)
								{
									xend = x * 0.2;
									yend = y * 0.2 + 0.1;

									info2 = FindSymbolInfo(sym.ID);
									if (info2 != null && info2.middleconnect)
										xend += 0.1;

									CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
									length = -1;
									angle45 = -1;
									angle90 = -1;
								}

								xstart = x * 0.2;
								ystart = y * 0.2 + 0.1;

								// If the previous cell is middleconnect, the start moves back 0.1
								// to that cell's centre.
								if (lastinfo2 != null && lastinfo2.middleconnect)
									xstart -= 0.1;

								SingleConnect = true;
								tmpsymID = newSymID;
							}

							
						}

						// Ends at the cell centre. With no run open, a run starts at this cell's
						// left edge, so a lone stop at x=3 gives a pipe from 0.6 to 0.7.
						if (IsInSymbols(sym, convertnode + "/horizontal/stopids"))
						{
							xend = x * 0.2 + 0.1;
							yend = y * 0.2 + 0.1;

							if (!SingleConnect)
							{
								xstart = x * 0.2;
								ystart = y * 0.2 + 0.1;

								if (lastinfo2 != null && lastinfo2.middleconnect)
									xstart -= 0.1;
							}

							CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
							SingleConnect = false;
							length = -1;
							angle45 = -1;
							angle90 = -1;
						}
						

						// The pipe enters the symbol from the left and ends at its left edge, or
						// at its centre with middleconnect. The same start rule as for stop ids
						// applies when no run is open.
						if (HasConnection(info2, ConnectionType.left, upwlayer.ID, sym.Direction))
						{
							xend = x * 0.2;
							yend = y * 0.2 + 0.1;

							if (info2.middleconnect)
								xend += 0.1;

							if (!SingleConnect)
							{
								xstart = x * 0.2;
								ystart = y * 0.2 + 0.1;

								if (lastinfo2 != null && lastinfo2.middleconnect)
									xstart -= 0.1;
							}

							CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
							SingleConnect = false;
							length = -1;
							angle45 = -1;
							angle90 = -1;
						}
						

						// Any open run ends at the left edge. A new run then starts at the right
						// edge (x*0.2+0.2), or at the centre with middleconnect. A symbol with
						// both left and right connections is first closed and then reopened.
						if (HasConnection(info2, ConnectionType.right, upwlayer.ID, sym.Direction))
						{
							if (SingleConnect)
							{
								xend = x * 0.2;
								yend = y * 0.2 + 0.1;

								CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
								SingleConnect = false;
								length = -1;
								angle45 = -1;
								angle90 = -1;
							}

							xstart = x * 0.2;
							ystart = y * 0.2 + 0.1;

							if (info2.middleconnect)
								xstart += 0.1;
							else
								xstart += 0.2;

							SingleConnect = true;
							

							// Like the start-id case, continue skips the lastinfo2 update and the
							// accumulator reset at the end of the loop.
							continue;
						}
						
						if (IsInSymbols(sym, convertnode + "/horizontal/startids"))
						{
							if (SingleConnect)
							{
								xend = x * 0.2;
								yend = y * 0.2 + 0.1;
								CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
								SingleConnect = false;
								length = -1;
								angle45 = -1;
								angle90 = -1;
							}

							// Start ids open a run at the cell centre, after closing any run
							// already open.
							xstart = x * 0.2 + 0.1;
							ystart = y * 0.2 + 0.1;
							SingleConnect = true;
							continue;
						}

						// Any other symbol ends the run at its left edge, or its centre with
						// middleconnect.
						if (SingleConnect && !IsInSymbols(sym, convertnode + "/horizontal/continueids"))
						{
							xend = x * 0.2;
							yend = y * 0.2 + 0.1;

							info2 = FindSymbolInfo(sym.ID);
							if (info2 != null && info2.middleconnect)
								xend += 0.1;
							
							CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
							SingleConnect = false;
							length = -1;
							angle45 = -1;
							angle90 = -1;
						}
						
						// A continue symbol with no open run starts one at its left edge.
						if (!SingleConnect && IsInSymbols(sym, convertnode + "/horizontal/continueids"))
						{
							xstart = x * 0.2;
							ystart = y * 0.2 + 0.1;

							if (lastinfo2 != null && lastinfo2.middleconnect)
								xstart -= 0.1;

							SingleConnect = true;
						}
					}


					lastinfo2 = info2;
					
					
					
					// With no run open, the accumulated values are dropped so the next run starts
					// fresh.
					if (!SingleConnect)
					{
						length = -1;
						angle45 = -1;
						angle90 = -1;
					}
				}
				// ein bis zum rechten Rand reichendes Rohr endet am Zeilenende
				if (SingleConnect)
					CreateUPWPipe(upwlayer, xstart, ystart, cpw.XSize * 0.2, y * 0.2 + 0.1, length, angle45, angle90, tmpsymID);
				// Every row starts with no run open.
				SingleConnect = false;
			}

			// Mirror of the row pass for columns. x stays at the column centre x*0.2+0.1, y edges
			// are at y*0.2, and top and bottom connections with the vertical option groups take
			// the place of left and right.
			xstart = 0;
			ystart = 0;
			xend = 0;
			yend = 0;
			SingleConnect = false;

			for (int x = 0; x < cpw.XSize; x++)
			{
				string tmpsymID = symID;
				double length = -1;
				int angle45 = -1;
				int angle90 = -1;


				SymbolInfo lastinfo2 = null;

				if (SingleConnect)
				{
					xend = (x - 1) * 0.2 + 0.1;
					yend = (cpw.YSize - 1) * 0.2;
					CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
					SingleConnect = false;
					length = -1;
					angle45 = -1;
					angle90 = -1;
				}

				for (int y = 0; y < cpw.YSize; y++)
				{
					CPWSymbol sym = cpwlayer.GetSymbol(x, y);
					SymbolInfo info2 = null;

					if (SingleConnect && sym == null)
					{
						xend = x * 0.2 + 0.1;
						yend = y * 0.2;
						CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
						SingleConnect = false;
						length = -1;
						angle45 = -1;
						angle90 = -1;
					}
					
					if (sym != null)
					{
						if (sym.Length != -1)
						{
							if (length == -1)
								length = sym.Length;
							else
								length += sym.Length;
						}
						if (sym.Angle45 != -1)
						{
							if (angle45 == -1)
								angle45 = sym.Angle45;
							else
								angle45 += sym.Angle45;
						}
						if (sym.Angle90 != -1)
						{
							if (angle90 == -1)
								angle90 = sym.Angle90;
							else
								angle90 += sym.Angle90;
						}

						info2 = FindSymbolInfo(sym.ID);

						if (IsInSymbols(sym, convertnode + "/vertical/continueids"))
						{
							string newSymID = tmpsymID;
							string tmp = String.Format("convertoptions/{0}/vertical/continueids/symbol[attribute::id=\"{1}\" and attribute::direction=\"{2}\"]", convertnode, sym.ID, sym.Direction);
							XmlNode n = options.SelectSingleNode(tmp);
							if (n != null)
								if (n.Attributes["symid"] != null)
									newSymID = n.Attributes["symid"].Value;

							if (newSymID != tmpsymID)
							{
								if (SingleConnect)
								{
									xend = x * 0.2 + 0.1;
									yend = y * 0.2;

									info2 = FindSymbolInfo(sym.ID);
									if (info2 != null && info2.middleconnect)
										yend += 0.1;

									
									CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
									length = -1;
									angle45 = -1;
									angle90 = -1;
								}

								xstart = x * 0.2 + 0.1;
								ystart = y * 0.2;

								if (lastinfo2 != null && lastinfo2.middleconnect)
									ystart -= 0.1;

								SingleConnect = true;
								tmpsymID = newSymID;
							}
						}

						if (IsInSymbols(sym, convertnode + "/vertical/stopids"))
						{
							xend = x * 0.2 + 0.1;
							yend = y * 0.2 + 0.1;

							if (!SingleConnect)
							{
								xstart = x * 0.2 + 0.1;
								ystart = y * 0.2;

								if (lastinfo2 != null && lastinfo2.middleconnect)
									ystart -= 0.1;
							}

							CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
							SingleConnect = false;
							length = -1;
							angle45 = -1;
							angle90 = -1;
						}
						
						// The pipe enters from above and ends at the cell's top edge, or at its
						// centre with middleconnect.
						if (HasConnection(info2, ConnectionType.top, upwlayer.ID, sym.Direction))
						{
							xend = x * 0.2 + 0.1;
							yend = y * 0.2;

							if (info2.middleconnect)
								yend += 0.1;

							if (!SingleConnect)
							{
								xstart = x * 0.2 + 0.1;
								ystart = y * 0.2;

								if (lastinfo2 != null && lastinfo2.middleconnect)
									ystart -= 0.1;
							}


							CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
							SingleConnect = false;
							length = -1;
							angle45 = -1;
							angle90 = -1;
						}
						
						// Any open run ends at the top edge. A new one starts at the bottom edge
						// (y*0.2+0.2), or at the centre with middleconnect.
						if (HasConnection(info2, ConnectionType.bottom, upwlayer.ID, sym.Direction))
						{
							if (SingleConnect)
							{
								xend = x * 0.2 + 0.1;
								yend = y * 0.2;

								CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
								SingleConnect = false;
								length = -1;
								angle45 = -1;
								angle90 = -1;
							}

							xstart = x * 0.2 + 0.1;
							ystart = y * 0.2;

							if (info2.middleconnect)
								ystart += 0.1;
							else
								ystart += 0.2;

							SingleConnect = true;

							continue;
						}

						if (IsInSymbols(sym, convertnode + "/vertical/startids"))
						{
							if (SingleConnect)
							{
								xend = x * 0.2 + 0.1;
								yend = y * 0.2;
								CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
								SingleConnect = false;
								length = -1;
								angle45 = -1;
								angle90 = -1;
							}

							xstart = x * 0.2 + 0.1;
							ystart =  y * 0.2 + 0.1;
							SingleConnect = true;
							continue;
						}
						
						if (SingleConnect && !IsInSymbols(sym, convertnode + "/vertical/continueids"))
						{
							xend = x * 0.2 + 0.1;
							yend = y * 0.2;
							
							if (info2 != null && info2.middleconnect)
								yend += 0.1;

							CreateUPWPipe(upwlayer, xstart, ystart, xend, yend, length, angle45, angle90, tmpsymID);
							SingleConnect = false;
							length = -1;
							angle45 = -1;
							angle90 = -1;
						}

						if (!SingleConnect && IsInSymbols(sym, convertnode + "/vertical/continueids"))
						{
							xstart = x * 0.2 + 0.1;
							ystart =  y * 0.2;

							if (lastinfo2 != null && lastinfo2.middleconnect)
								ystart -= 0.1;

							SingleConnect = true;
						}
					}

					lastinfo2 = info2;
					
					if (!SingleConnect)
					{
						length = -1;
						angle45 = -1;
						angle90 = -1;
					}
				}
				// ein bis zum unteren Rand reichendes Rohr endet am Spaltenende
				if (SingleConnect)
					CreateUPWPipe(upwlayer, xstart, ystart, x * 0.2 + 0.1, cpw.YSize * 0.2, length, angle45, angle90, tmpsymID);
				SingleConnect = false;
			}		
		}

		/// <summary>
		/// Linear search, case-insensitive through upper-casing; returns null when no rule exists.
		/// </summary>
		private SymbolInfo FindSymbolInfo(string id)
		{
			foreach (SymbolInfo info2 in SymbolInfos)
			{
				if (info2.ID == id.ToUpper())
					return info2;
			}
			return null;
		}
		/// <summary>
		/// For every cell whose symbol has a rule, places each upwsymbol that matches the layer and
		/// direction. The library symbol is put at a rotated offset, and the connections of its
		/// schema graphic are copied. The rule's fixed pipe pieces are then emitted as Rohr pipes.
		/// </summary>
		private void ConvertSymbols(CPWDocument cpw, CPWLayer cpwlayer, UPWLayer upwobjlayer, UPWLayer upwlayer, UPWTrade trade)
		{
			for (int y = 0; y < cpw.YSize; y++)
			{
				for (int x = 0; x < cpw.XSize; x++)
				{
					CPWSymbol sym = cpwlayer.GetSymbol(x, y);
					SymbolInfo info2 = null;
					if (sym != null)
					{
						info2 = FindSymbolInfo(sym.ID);
						if (info2 != null)
						{
							double xco = x * 0.2 + 0.1;
							double yco = y * 0.2 + 0.1;

							int rot = 0;

							switch (sym.Direction)
							{
								case 0: rot = info2.dir0; break;
								case 1: rot = info2.dir1; break;
								case 2: rot = info2.dir2; break;
								case 3: rot = info2.dir3; break;
							}
								
								
							

							foreach (UPWSymbolInfo info3 in info2.UPWSymbols)
							{
								if (info3.Layer == "ALL" || info3.Layer == upwlayer.ID.ToUpper())
								{
									if (info3.direction == -1 || info3.direction == sym.Direction)
									{
										double x2 = xco;
										double y2 = yco;

										// Example: dir3=270 with rot 180 gives 450 % 360 = 90. Any
										// result other than 0, 90, 180 or 270 leaves the offset
										// unrotated.
										int rot2 = (rot + (int)info3.rot) % 360;

										// Offsets are applied in the y-down grid with info3.y
										// measured upward. At 90 degrees, an offset of (x=0.1,
										// y=0) moves the point 0.1 up the grid.
										switch (rot2)
										{
											case 0: x2 += info3.x; y2 -= info3.y; break;
											case 90: x2 -= info3.y; y2 -= info3.x; break;
											case 180: x2 -= info3.x; y2 += info3.y; break;
											case 270: x2 += info3.y; y2 += info3.x; break;
										}

										// Ids missing from the library are skipped without placing
										// anything.
										Symbol symbol = library.GetSymbol(info3.ID);

										if (symbol != null)
										{
											UPWLayer lyr = upwobjlayer;

											if (symbol.Flag("insert_to_current_layer"))
												lyr = upwlayer;

											// STRING when the cell carries a length, VOID
											// otherwise.
											UPWObjectDataType type = UPWObjectDataType.VOID;//0x0000
											if (sym.Length != -1)
												type = UPWObjectDataType.STRING;//0x0002

											UPWObject obj = new UPWObject(lyr, Guid.NewGuid().ToString(), symbol.Class, symbol.ID, x2, -y2, 0, 0, 0, rot2, 0, 0, 0, type, sym.Length, sym.Angle45, sym.Angle90, string.Empty);

											lyr.Objects.Add(obj);


											Graphic schema = symbol.Graphics.FindGraphic("schema");

											foreach (ISymbolElement element in schema.Elements)
											{
												// The exact type test means subclasses of Connection
												// are not copied.
												if (typeof(Connection) == element.GetType())
												{
													Connection conn = (Connection)element;
													double x3 = conn.X;
													double y3 = conn.Y;
													// Rotates the connection offset. With y2 negated and
													// y3 subtracted, at rotation 0 the output point is
													// (x2 + X, -y2 + Y).
													switch (rot2)
													{
														case 0: x3 = conn.X; y3 = -conn.Y; break;
														case 90: x3 = -conn.Y; y3 = -conn.X; break;
														case 180: x3 = -conn.X; y3 = conn.Y; break;
														case 270: x3 = conn.Y; y3 = conn.X; break;
													}
													UPWConnection connection = new UPWConnection(obj, x2 + x3, -y2 - y3, conn.Z, conn.TypeString, conn.LayerString, conn.Geodetic_Height);
													obj.ConnectionList.Add(connection);
												}
											}
										}
									}
								}
							}
							foreach (UPWPipeInfo info3 in info2.UPWPipes)
							{
								if (info3.direction == -1 || info3.direction == sym.Direction)
								{
									foreach (UPWPipe p in info3.pipes)
									{
										double x1 = p.x1;
										double y1 = p.y1;
										double x2 = p.x2;
										double y2 = p.y2;

										// Only direction -1 pieces are rotated, by the cell
										// rotation without info3.rot. At 90 degrees, (0.1, 0)
										// becomes (0, -0.1).
										if (info3.direction == -1)
										{
											double tmp;
											switch (rot)
											{
												case 0: break;
												case 90: tmp = x1; x1 = y1; y1 = -tmp; tmp = x2; x2 = y2; y2 = -tmp; break;
												case 180: x1 = -x1; y1 = -y1; x2 = -x2; y2 = -y2; break;
												case 270: tmp = x1; x1 = -y1; y1 = tmp; tmp = x2; x2 = -y2; y2 = tmp; break;
											}
										}
										
										UPWLayer l = upwlayer;

										// Other layers are found by the upper-cased id, which must
										// exist in the trade.
										if (p.Layer != string.Empty)
											l = trade.Layers[p.Layer];


										// Passing -1 as the length makes the piece VOID, and
										// CreateUPWPipe drops zero-length pieces.
										CreateUPWPipe(l, xco + x1, yco + y1, xco + x2, yco + y2, -1, 0, 0, "Rohr");
									}
								}
							}
						}
					}

				}
			}
		}


		/// <summary>
		/// Called only for layer 0. Each text goes at its cell centre with y negated. The text
		/// string takes the argument position that ConvertSymbols fills with the library symbol id.
		/// </summary>
		private void ConvertText(CPWDocument cpw, CPWLayer cpwlayer, UPWLayer upwlayer)
		{
			foreach (CPWText sym in cpwlayer.TextList)
			{
				double x = sym.XPos * 0.2 + 0.1;
				double y = sym.YPos * 0.2 + 0.1;

				UPWObject obj = new UPWObject(upwlayer, Guid.NewGuid().ToString(), "text", sym.Text, x, -y, 0, 0, 0, 0, 0, 0, 0, UPWObjectDataType.VOID, -1, 0, 0, string.Empty);

				upwlayer.Objects.Add(obj);
			}
		}

		/// <summary>
		/// For each cell whose symbol matches a rule's id, case-insensitively, on the rule's layer
		/// or "ALL": the target cell at (x+ki.x, y+ki.y) is checked in every layer mapped to
		/// KillLayerID. It is cleared if it holds KillID. Removals happen during the scan, so a
		/// symbol removed earlier no longer triggers its own rules later.
		/// </summary>
		private void KillSymbols(CPWDocument cpw, CPWTrade trade)
		{
			foreach (CPWLayer cpwlayer in trade.Layers)
			{
				for (int x = 0; x < cpw.XSize; x++)
				{
					for (int y = 0; y < cpw.YSize; y++)
					{
						CPWSymbol sym = cpwlayer.GetSymbol(x, y);
						if (sym != null)
						{
							foreach (KillInfo ki in KillInfos)
							{
								if (ki.ID.ToLower() == sym.ID.ToLower())
								{
									if (ki.LayerID == "ALL" ||
										ki.LayerID == GetLayerID(GetTradeID(trade.ID), cpwlayer.ID))
									{
										int nx = x + ki.x;
										int ny = y + ki.y;

										foreach (CPWLayer cpwlayertochange in trade.Layers)
										{
											if (GetLayerID(GetTradeID(trade.ID), cpwlayertochange.ID).ToLower() == ki.KillLayerID.ToLower())
											{
												CPWSymbol syminlayer = cpwlayertochange.GetSymbol(nx, ny);
												if (syminlayer != null)
												{
													if (syminlayer.ID.ToLower() == ki.KillID.ToLower())
														cpwlayertochange.SetSymbol(nx, ny, null);
												}
											}
										}
									}
								}
							}
						}

					}
				}
			}
		}

	}
}
