/*
 * Converts a drawing, one floor at a time, by remapping its entities from one layer scheme to
 * another, using a layer-mapping XML file found through the symbol library and, optionally, a
 * heating-surface BOQ file. ConvertDocument loads both files and then runs a fixed sequence of
 * per-floor passes: frame conversion, scaling of block references and blocks, then, for each
 * mapping in file order, symbol conversion, layer moves and text deletion. Every pass reads the
 * current floor from _geschoss and the shared fields set in ConvertDocument, so those must be set
 * before any helper runs. ErmittleHeizflaechenDaten and ConvertConnections fill heating-surface
 * entities and connection BOQ records from the loaded heating-surface data.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.ViewModels;
using Talrovel.Symbols;

namespace ZalroZo.Haustechnik.DrawingConverter
{
	public partial class Converter
	{
		/// <summary>
		/// Toolbar view model of the current document; ConvertDocument sets it, and it supplies the
		/// data folder, drawing scale and layer list.
		/// </summary>
		private Haustechnik.ViewModels.HaustechnikToolbarViewModel _haustechnik;
		/// <summary>
		/// Uniform factor applied by SkaliereBloecke; ConvertDocument recomputes it for every floor
		/// before the scaling passes.
		/// </summary>
		private double _scaleFactor;
		/// <summary>
		/// Drawing sub-type, compared in KonvertiereGeschossRahmen to decide whether
		/// heating-surface entities are initialised.
		/// </summary>
		private string _drawingType;
		/// <summary>
		/// Deserialised mapping rows; each pairs a TalrovelLayer with a StudioLayer and an
		/// Erdreichverlegt flag.
		/// </summary>
		private layermappings _layerMappings;
		/// <summary>
		/// Heating-surface BOQ data; stays null when ConvertDocument gets no file, and
		/// ErmittleHeizflaechenDaten then returns without changes.
		/// </summary>
		private surfaces _heizflaechen;

		private VectorDrawDocument _cadDocument;
		/// <summary>
		/// Floor currently being converted; every helper reads its WaendeAfl or BlockReferences
		/// from here.
		/// </summary>
		private FloorBase _geschoss;

		[Unity.Dependency]
		public Talrovel.Services.UserInterface.IProgressIndicator ProgressIndicator { get; set; }

		/// <summary>
		/// Entry point. The optional heizflaechenDatei path enables the heating-surface lookups;
		/// without it only the layer and scale passes run.
		/// </summary>
		public void ConvertDocument(VectorDrawDocument cadDocument, string heizflaechenDatei = null)
		{
			_cadDocument = cadDocument;
			_haustechnik = cadDocument.Haustechnik;
			_drawingType = _haustechnik.VerfahrenssymboleDrawingSubType1;


			var symbolsLibrary = System.IO.Path.Combine(_haustechnik.DatenOrdner, "Symbollisten", "verfahrenssymbole", "verfahrenssymbole.xml");

			var symbolManager = Symbol.Load(symbolsLibrary);
			// First() throws InvalidOperationException when no symbol has the path "Layout", so
			// the symbol list must contain that entry.
			var layerMappingsFile = symbolManager.Symbols.Where(item => item.Path == "Layout").First().Source;
			// DTD processing is prohibited and no resolver is set, so the mapping file cannot pull
			// in external entities.
			using (var reader = XmlReader.Create(System.IO.Path.Combine(_haustechnik.DatenOrdner, layerMappingsFile), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				_layerMappings = (layermappings)new XmlSerializer(typeof(layermappings)).Deserialize(reader);
			}

			if (heizflaechenDatei != null)
			{
				_heizflaechen = surfaces.Load(heizflaechenDatei);
			}
			
			// Each floor is processed in turn; _geschoss is assigned first because every pass
			// below reads it.
			foreach (var geschoss in _cadDocument.Geschosse)
			{
				_geschoss = geschoss;
				(geschoss as CadSpace).UpdateEntity();

				// Example: a scale of 1:100 gives 100 / 1 = 100. With a surveying unit of 0.01 the
				// check below fires and the factor becomes 100 * 100 = 10000; with a unit of 0.001
				// it stays 100.
				_scaleFactor = (double)_haustechnik.DrawingScaleDenominator / (double)_haustechnik.DrawingScaleNumerator;
				// A unit within 0.0001 of 0.001 counts as the base unit and leaves the factor
				// unchanged.
				if (Math.Abs(_haustechnik.DrawingSurveyingUnit - 0.001) > 0.0001)
				{
					_scaleFactor *= 1/_haustechnik.DrawingSurveyingUnit;
				}

				// Frames go first, so heating-surface entities are set up and their nested inserts
				// moved before the general scaling and layer passes run.
				KonvertiereGeschossRahmen();
				SkaliereBlockReferenzen();
				SkaliereBloecke();

				// The four steps run once per mapping row.
				// VerschiebeElementeDerBloeckeAufStudioLayer takes no row and checks every mapping
				// itself, so it is repeated once per row.
				foreach (var layermapping in _layerMappings.layermapping)
				{
					KonvertiereSymbole(layermapping);
					VerschiebeElementeDerBloeckeAufStudioLayer();
					VerschiebeSymboleAufStudioLayer(layermapping);
					// Text is deleted only after symbols have left the source layer, so only
					// labels remaining on it are removed.
					LoescheBeschriftungen(layermapping.TalrovelLayer);
				}

				// Auf jeden Fall auf dem Layer idLayerDBKBauwerkAllgemein die Beschriftungen auch löschen
				LoescheBeschriftungen("idLayerDBKBauwerkAllgemein");
			}
		}

		/// <summary>
		/// For each near or far supply in the entity's layout elements, builds a Systemboq, fills
		/// its supply data from matching heating-surface BOQ items, sets position, height and
		/// angle, and draws it with DrawSingleConnection.
		/// </summary>
		private void ConvertConnections(VectorDraw.Professional.vdFigures.vdInsert blockRef, RohrnetzBaseEntity entity)
		{
			foreach (var constructiveElement in entity.ConstructiveElementsLayout)
			{
				if ((constructiveElement == Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.KonstruktiveElemente.AnschlussferneSupply) || 
				    (constructiveElement == Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.KonstruktiveElemente.AnschlussnaheSupply))
				{
					var newConnection = new Rohrnetz.BoqModel.Systemboq(false);
					surfacesBoqitem propert = null;
					surfacesBoqitemArticleSupply supply = null;
					
					var anschlussTeil = "AnschlussTeil";
					var heizkeorperAnschlussId = 0;
					// Symbol base 951424 changes the layout element id searched below and sets the
					// id 35, which later enables the control copy branch.
					if (entity.SymbolBase == 951424)
					{
						anschlussTeil = "Plattenheizkoerper";
						heizkeorperAnschlussId = 35;
					}
					
					foreach(var propertyItem in _heizflaechen.BOQItems)
					{
						// A BOQ item matches on block name, pipe kind and construction text, on
						// SubIDBase within 0.01 of the block layer's pen color, and on da within
						// 0.1.
						if (propertyItem.SymbolBase == blockRef.Name 
						    && propertyItem.pipekind == entity.PipeKind.ToString()
						    && propertyItem.construction == entity.Construction.ToString()
						    && Math.Abs(propertyItem.SubIDBase - blockRef.Block.Layer.PenColor ) < 0.01
						    && Math.Abs( propertyItem.da -  entity.Da) < 0.1)
						{	
							// Schreibe die relevanten Heizfläche-Informationen in eine Boq-Datensatz aktuell-Variable
							var boqItemForHeizflaeche = new surfaces
														{	
															BOQItems = new[]{propertyItem}
														};

							// Index 0 picks the supply for the near connection and 1 the supply
							// for the far one.
							var supplyIndex = 0;
							if (constructiveElement == Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.KonstruktiveElemente.AnschlussferneSupply)
							{
								supplyIndex = 1;
							}
							
							supply = propertyItem.article[0].supply[supplyIndex];
							
							// Hole nach der Position (ohne Z-Koordinate) und dem Layoutelement-Namen den entsprechenden Datensatz aus der Heizfläche-Boq-Datei
							var layoutelementBoqItem = boqItemForHeizflaeche.LayoutelementBOQItems.Where(item => item.Id == anschlussTeil && Math.Abs(item.positionx - blockRef.Position.x) < 0.01 && Math.Abs(item.positiony - blockRef.Position.y) < 0.01).FirstOrDefault();
							// No layout element with this id within 0.01 of the block's x and y:
							// this BOQ item is skipped and the search continues.
							if (layoutelementBoqItem == null)
							{
								continue;
							}
							propert = layoutelementBoqItem;
							
							// Hole das Boq-Objekt mit demselben SubID-Wert wie das Heizfläche-Kabel-Symbol aus der BOQItems-Liste des zug. Layoutelement-Boq-Objektes
							var attachedSymbol = layoutelementBoqItem.LayoutelementBOQItems.Where(item => item.SubIDBase == PipeService.LayerIdToDn(blockRef.Block.Layer.Id)).FirstOrDefault();
							// The attached symbol is found by comparing SubIDBase with the DN
							// derived from the block layer id; without one the item is skipped.
							if (attachedSymbol == null)
							{
								continue;
							}

							var articleItem = (surfacesBoqitemArticle)newConnection.CostGroups.First().ManifoldBOQs.First().BOQItems.First();

							// An existing first BOQ item supplies its first non-null manifold
							// supply; otherwise a new article with one empty supply is added and
							// the supply picked earlier is kept.
							if (articleItem != null)
							{
								supply = articleItem.manifoldsupply.Where(item => item!=null).First();
							}
							else
							{
								articleItem = new surfacesBoqitemArticle();
								articleItem.manifoldsupply = new[]{new surfacesBoqitemArticleSupply()};
								newConnection.CostGroups.First().ManifoldBOQs.First().BOQItems.Add(articleItem);
							}

							supply.dn = attachedSymbol.dn;
							supply.dnvirtual = attachedSymbol.dnvirtual;
							supply.da = attachedSymbol.da;
							// The XmlSerializer writes da only when daSpecified is true, so the
							// diameter copied above would otherwise be left out of the output.
							supply.daSpecified = true;
							supply.pipekind = attachedSymbol.pipekind.ToString();

							// Only the near supply writes connection count and maximum DN back
							// into the layout element's first article; the DNs pass through
							// Convert.ToInt32, which throws on text that is not an integer.
							if (constructiveElement == Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.KonstruktiveElemente.AnschlussnaheSupply)
							{
								// Schreibe Boq-Daten des anschlussnahen Anschlusses noch in die Anschlussteil-Boq-Berechnungsgrundlage-Datenstruktur
								var anschlussTeilManifold = newConnection.CostGroups.First().ManifoldBOQs.First().BOQItems.First();

								propert.article[0].maconnectioncount = anschlussTeilManifold.count.ToString();
								
								propert.article[0].maconnectionmaxdn = Convert.ToInt32(attachedSymbol.dn).ToString();
								propert.article[0].maconnectionmaxdnvirtual = Convert.ToInt32(attachedSymbol.dnvirtual).ToString();
							}

							// Reached only for symbol base 951424: the control value is copied
							// into the layout element's record.
							if (heizkeorperAnschlussId == 35)
							{
								propert.control = propertyItem.control;
								if (constructiveElement == Rohrnetz.Entities.RohrnetzBaseEntity.KonstruktiveElemente.AnschlussnaheSupply && entity.PipeKind == Haustechnik.Rohrnetz.Parts.PipeParts.PipeKinds.sdrVpvpL)
								{
									var articleBoq = newConnection.CostGroups.First().ManifoldBOQs.First().BOQItems.First();
									
									var heizkoerperManifoldBoq = (Rohrnetz.BoqModel.ArticleHeizkoerpermehrfachanschluss)articleBoq;
									
									// A count above 1 resets the first two manifold supplies to DN
									// 15, da 16 and pipe kind "10". Each pass also copies the
									// first BOQ item's values into the layout element and sets
									// that same item to count 1 with the same fixed values.
									if (heizkoerperManifoldBoq.count > 1)
									{
										for (var id = 0; id < 2; id++)
										{
											var supplyBoq = heizkoerperManifoldBoq.manifoldsupply[id];
											supplyBoq.dn = "15";
											supplyBoq.dnvirtual = "15";
											supplyBoq.da = 16d;
											supplyBoq.daSpecified = true;
											supplyBoq.pipekind = "10";
											supplyBoq.pipekindSpecified = true;

											var propert1 = propert;
											
											if (propert1 != null)
											{
												propert1.dn = articleBoq.dn;
												propert1.dnvirtual = articleBoq.dnvirtual;
												propert1.da = articleBoq.da;
												propert1.pipekind = articleBoq.pipekind;
											}
											
											var newArticle = newConnection.CostGroups.First().ManifoldBOQs.First();
											
											var newHeizkoerperMfAnschluss = (Rohrnetz.BoqModel.ArticleHeizkoerpermehrfachanschluss)newArticle.BOQItems.First();

											newHeizkoerperMfAnschluss.count = 1;
											newHeizkoerperMfAnschluss.dn = "15";
											newHeizkoerperMfAnschluss.dnvirtual = "15";
											newHeizkoerperMfAnschluss.da = 16d;
											newHeizkoerperMfAnschluss.daSpecified = true;
											newHeizkoerperMfAnschluss.pipekind = "10";
											newHeizkoerperMfAnschluss.pipekindSpecified = true;
										}
									}
								}
							}
						}
					}

					newConnection.PositionX = blockRef.Position.x;
					newConnection.PositionY = blockRef.Position.y;

					double connectionZValue;
					// Example for the far supply: a last DBK studio reference at z 2.0 and an
					// entity Height of 600 give 2.0 - 600 * 0.001 = 1.4. The near supply takes its
					// layout z unchanged.
					if (constructiveElement == Rohrnetz.Entities.RohrnetzBaseEntity.KonstruktiveElemente.AnschlussferneSupply)
					{
						// When DBK studio references exist, the last one fixes the height;
						// otherwise the far layout data does.
						if (entity.AnschlussferneBlockReferenzenDbkStudio.Count > 0)
						{
							connectionZValue = entity.AnschlussferneBlockReferenzenDbkStudio.Last().Position.z;
						}
						else
						{
							connectionZValue = entity.Anschlussferneanschlussdaten.Layout.Position.z;
						}
					}
					else
					{
						connectionZValue = entity.Anschlussnaheanschlussdaten.Layout.Position.z;
					}

					if (constructiveElement == Rohrnetz.Entities.RohrnetzBaseEntity.KonstruktiveElemente.AnschlussferneSupply)
					{
						connectionZValue -= entity.Height * 0.001;
					}
					newConnection.PositionZ = connectionZValue;

					// Only the far supply assigns an angle (90) to newConnection; for the near
					// supply the 180 stays in this local and the connection's own Angle is not set
					// here.
					var anschlussferneSupplyConnectionAngle = 180;
					if (constructiveElement == Rohrnetz.Entities.RohrnetzBaseEntity.KonstruktiveElemente.AnschlussferneSupply)
					{
						anschlussferneSupplyConnectionAngle = 90;
						newConnection.Angle = anschlussferneSupplyConnectionAngle;
					}

					var componentHighLevelColumnBaseClass = new Heizlast.ComponentHighLevelColumnBase()
					{
						LayoutColumnBase = false, 
						NewConnection = newConnection
					};

					// Drawing happens inside DrawSingleConnection with the prepared newConnection;
					// the returned block reference is not used further here.
					var connectionsBlockReference = componentHighLevelColumnBaseClass.DrawSingleConnection(_cadDocument, entity, blockRef, constructiveElement, entity.PipeKind, null);
				}
			}
		}

		/// <summary>
		/// Copies da, pipe kind and construction from the first BOQ item whose absolute SubIDBase
		/// equals symbolId read as a number, and sets the plate-radiator layout elements.
		/// </summary>
		private void ErmittleHeizflaechenDaten(string symbolId, Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity heizflaechenEntity)
		{
			if (_heizflaechen == null)
			{
				return;
			}

			// Ermittle das Heizfläche-Symbol zu dem entsprechenden Layout-Symbol
			var heizflaechenBoqItem = _heizflaechen.BOQItems.Where(item => Math.Abs(item.SubIDBase) == Convert.ToDouble(symbolId)).FirstOrDefault();
			if (heizflaechenBoqItem != null)
			{
				heizflaechenEntity.Da = heizflaechenBoqItem.da;
				// Enum.Parse accepts a member name or its numeric text and throws
				// ArgumentException for anything else.
				heizflaechenEntity.PipeKind = (Haustechnik.Rohrnetz.Parts.PipeParts.PipeKinds)Enum.Parse(typeof(Haustechnik.Rohrnetz.Parts.PipeParts.PipeKinds), heizflaechenBoqItem.pipekind);
				heizflaechenEntity.Construction = (Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.ConstructionTypes)Enum.Parse(typeof(Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.ConstructionTypes), heizflaechenBoqItem.construction);
				heizflaechenEntity.ConstructiveElementsLayout = Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.KonstruktiveElemente.PlattenheizkoerperLayout;
			}
		}

		/// <summary>
		/// Works on inserts of blocks 850111 and 850121 on the floor frame layer. Under drawing
		/// sub-type 1 it sets up heating-surface entities for four symbol bases, then moves
		/// qualifying nested inserts and adds connection labels. A second loop moves every insert
		/// of the floor onto the Grundlagestruktur layer.
		/// </summary>
		private void KonvertiereGeschossRahmen()
		{
			var geschoss = _geschoss as FloorBase;
			var rahmenliste = geschoss.WaendeAfl.ToList().Where(f => !(f is CadArea) && f as vdBlockSetting == null && f.Layer.Name == ((CadLayer)_cadDocument.GeschossLayerDic[Haustechnik.TalrovelLayerId.GeschossRahmenGsw]).Name).ToList();
			foreach (var rahmen in rahmenliste)
			{
				// Beschränkung auf die Geschossrahmen-Blöcke 850111 und 850121
				if ((rahmen as vdInsert) != null && ((rahmen as vdInsert).Block.Name == "850111" || (rahmen as vdInsert).Block.Name == "850121"))
				{
					Haustechnik.Rohrnetz.Entities.RohrnetzBaseEntity rohrnetzEntity = null;

					if (_drawingType == HaustechnikToolbarViewModel.Verfahrenssymboletyp1_DawingType && rahmen.ExtendedEntity.Parent != null && rahmen.ExtendedEntity.Parent.GetType().IsSubclassOf(typeof(Haustechnik.Rohrnetz.Entities.RohrnetzBaseEntity)))
					{
						rohrnetzEntity = rahmen.ExtendedEntity.Parent as Haustechnik.Rohrnetz.Entities.RohrnetzBaseEntity;

						// Symbol bases are doubles, so each of the four values is matched within
						// 0.01, not with ==.
						if (Math.Abs(rohrnetzEntity.SymbolBase - 951422) < 0.01 || Math.Abs(rohrnetzEntity.SymbolBase - 951423) < 0.01 || Math.Abs(rohrnetzEntity.SymbolBase - 951424) < 0.01
						    || Math.Abs(rohrnetzEntity.SymbolBase - 951425) < 0.01)
						{
							var heizflaechenEntity = rohrnetzEntity as Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity;
							var subId = (rahmen as vdInsert).Block.Layer.PenColor.ToString();
							ErmittleHeizflaechenDaten(subId, heizflaechenEntity);

							heizflaechenEntity.BlockLayout = (rahmen as vdInsert);
							// The block's z plus Height / 1000 gives the entity height; example: z
							// 0 and Height 500 give 0.5.
							heizflaechenEntity.Position = new Position((heizflaechenEntity.BlockLayout as vdInsert).Position.x, (heizflaechenEntity.BlockLayout as vdInsert).Position.y, (heizflaechenEntity.BlockLayout as vdInsert).Position.z + heizflaechenEntity.Height/1000);
							heizflaechenEntity.NotifyNameChanged();
							heizflaechenEntity.NotifyRestorationChanged();

							// Fresh BOQ records and two-element height arrays are set before
							// InitLayout, which runs with this block as the layout.
							heizflaechenEntity.LayoutAnschlussnaheSupply = new Rohrnetz.BoqModel.Systemboq(false);
							heizflaechenEntity.LayoutAnschlussferneSupply = new Rohrnetz.BoqModel.Systemboq(false);
							heizflaechenEntity.Anschlussfernena = new double[2];
							heizflaechenEntity.Anschlussnahena = new double[2];
							
							heizflaechenEntity.InitLayout((rahmen as vdInsert));
						}
					}

					foreach (var blockLayout in (rahmen as vdInsert)?.Block.Entities)
					{
						Heizlast.Entities.Elementlast.ElementLast heizkoerperEntity = null;
						if (rohrnetzEntity != null)
						{
							heizkoerperEntity = rohrnetzEntity.Heizelement as Heizlast.Entities.Elementlast.ElementLast;
						}

						if (blockLayout is vdInsert)
						{
							var elementInsert = blockLayout as vdInsert;

							// Entweder der Block ist schon auf dem Ziellayer oder auf dem richtigen Texttusch
							if (elementInsert.Layer.Name == HaustechnikToolbarViewModel.idCadLayerBauwerkAllgemeinSymbole || Math.Abs(elementInsert.Layer.PenColor) > 1)
							{
								var newLayer = _cadDocument.Haustechnik.Layer.Where(l => l.Id == HaustechnikToolbarViewModel.idCadLayerBauwerkAllgemeinSymbole).First() as CadLayer;
								var layerPenColor = newLayer.PenColor;
								// In the pen-color case the layer name is read as an integer, and
								// the layer carrying that pen color becomes the target; a
								// non-numeric name makes Convert.ToInt32 throw.
								if (Math.Abs(elementInsert.Layer.PenColor) > 1)
								{
									var newColorValue = Convert.ToInt32(elementInsert.Layer.Name);
									newLayer = _haustechnik.Layer.Where(l => l.PenColor == newColorValue).FirstOrDefault() as CadLayer;

									layerPenColor = newColorValue;
								}

								CadLayer.SetVectorDrawLayer(elementInsert.Block.Layer, newLayer.PenColor, 0, layerPenColor);

								// The null-conditional calls register the insert with the entity
								// only when the frame had a piping parent.
								rohrnetzEntity?.AddBlockReference(elementInsert);
								rohrnetzEntity?.AddBlockReferenceEntity(elementInsert);

								if (heizkoerperEntity != null && elementInsert.Layer.Name.IndexOf("dbkSymbol") > -1 && rohrnetzEntity != null)
								{
									// First() requires a mapping row for
									// "idLayerDBKHeizung2D"-style lookup here of
									// "idLayerDBKBauwerkHeizkoerper" and throws if the file has
									// none.
									KonvertiereSymbole(_layerMappings.layermapping.Where(l => l.TalrovelLayer == "idLayerDBKBauwerkHeizkoerper").First());
								}

								if (heizkoerperEntity != null && elementInsert.Layer.Name.IndexOf("dbkSymbol") > -1 && elementInsert.ExtendedEntity != null)
								{
									var thermostat = heizkoerperEntity.Controltype;

									foreach (var entity in heizkoerperEntity.ConstructiveElementsLayout)
									{
										if (entity == Heizlast.Entities.Heizflaechen.HeizflaechenBasisEntity.KonstruktiveElemente.AnschlussnaheSupply)
										{
											var description = "Anschlussnahe Kupplung";
											// The near coupling keeps the near label only for
											// control type HeizkoerperAnlageOderAnlageR; any other
											// type gets the far label.
											if (thermostat != Rohrnetz.Entities.RohrnetzBaseEntity.HeizkoerperAnlageOderAnlageR)
											{
												description = "Anschlussfernere Kupplung";
											}

											var column = new Heizlast.ComponentHighLevelColumnHeizkoerperPlattenheizkoerper
											{
												LayoutAnnotation = heizkoerperEntity.LayoutAnschlussnaheBeschriftung,
												SignalHeight = 0.19,
												JunctionHeight = 0.4,
												Text = description,
												ButtJunctionHeight = heizkoerperEntity.Anschlussnahena[0],
												HeightUnits = "Meter",
												AngleUnits = "Grad",
												Position = heizkoerperEntity.Position,
												Angle = heizkoerperEntity.Angle - 90
											};

											{
												// Example: a near connection height of 250 at entity
												// z 1.0 gives 0.25 + 1.0 = 1.25.
												column.InitLayout((heizkoerperEntity.Anschlussnahena[0])/1000 + heizkoerperEntity.Position.z);
											}
											{
												column.InitLayout();
											}
										}
										else if (entity == Haustechnik.Rohrnetz.Entities.RohrnetzBaseEntity.KonstruktiveElemente.AnschlussferneSupply)
										{
											var description = "Anschlussfernere Kupplung";
											// The far coupling switches to the near label only for
											// control type HeizkoerperAnlageR.
											if (thermostat == Haustechnik.Rohrnetz.Entities.RohrnetzBaseEntity.HeizkoerperAnlageR)
											{
												description = "Anschlussnahe Kupplung";
											}

											var column = new Heizlast.ComponentHighLevelColumnHeizkoerperPlattenheizkoerper
											{
												LayoutAnnotation = heizkoerperEntity.LayoutAnschlussferneBeschriftung,
												SignalHeight = 0.19,
												JunctionHeight = 0.4,
												Text = description,
												ButtJunctionHeight = heizkoerperEntity.Anschlussfernena[0],
												HeightUnits = "Meter",
												AngleUnits = "Grad",
												Position = heizkoerperEntity.Position,
												Angle = heizkoerperEntity.Angle + 90
											};

											{
												column.InitLayout((heizkoerperEntity.Anschlussfernena[0])/1000 + heizkoerperEntity.Position.z);
											}
											{
												column.InitLayout();
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Every insert of the floor, frames included, is selected here, not only those on the
			// frame layer.
			var fremdblockBlockreferenzenListe = geschoss.WaendeAfl.ToList().Where(f => (f as vdInsert) != null).ToList();
			foreach (var rahmen in fremdblockBlockreferenzenListe)
			{
				try
				{
					var newLayer = _cadDocument.Haustechnik.Layer.Where(l => l.Id == HaustechnikToolbarViewModel.idCadLayerBauwerkAllgemeinGrundlagestruktur).First();

					var fremdblockBlockreferenz = (rahmen as vdInsert);
					fremdblockBlockreferenz?.SetUnRegisterAllDocuments(false);

					// Block layers with pen color below 99 get only the new layer; the others also
					// pass the insert's own color to Set.
					if (fremdblockBlockreferenz.Block.Layer.PenColor < 99)
					{
						fremdblockBlockreferenz?.SetUnRegisterAllDocuments(false);
						fremdblockBlockreferenz?.Set(newLayer as vdLayer);
						fremdblockBlockreferenz?.SetUnRegisterAllDocuments(true);
					}
					else
					{
						// Exceptions are caught and ignored, so a failing insert leaves the loop
						// running for the rest.
						try
						{
							fremdblockBlockreferenz?.SetUnRegisterAllDocuments(false);
							fremdblockBlockreferenz?.Set(newLayer as vdLayer, fremdblockBlockreferenz?.Color);
							fremdblockBlockreferenz?.SetUnRegisterAllDocuments(true);
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Moves entities on the mapping's source layer, whose parent relationship id is non-zero,
		/// to the target layer picked from the layer name, the Heizung2D flag and the entity's
		/// SubId.
		/// </summary>
		private void KonvertiereSymbole(layermappingsLayermapping layermapping)
		{
			var geschoss = _geschoss as FloorBase;
			var symbole = geschoss.WaendeAfl.ToList().Where(f => !(f is CadArea) && f as vdBlockSetting == null && f.Layer.Name == HaustechnikToolbarViewModel.Aai1LayerBezeichnung(layermapping.TalrovelLayer, null) && f.ExtendedEntity.ParentsRelationshipType.Id != 0).ToList();
			foreach (var symbol in symbole)
			{
				var newLayer = _cadDocument.Haustechnik.Layer.Where(l => l.Id == HaustechnikToolbarViewModel.Aai2LayerBezeichnung(layermapping.TalrovelLayer, layermapping.TalrovelLayer == "idLayerDBKHeizung2D", symbol.SubId)).First();

				// SubId is overwritten with the target pen color; the check below compares against
				// this new value.
				symbol.SubId = ((CadLayer)newLayer).PenColor;

				// An OKAParentPenColor below 1 in absolute value, or one differing from the new
				// SubId by more than 0.01, is replaced by the old layer's pen color. This must run
				// before Set changes the layer.
				if (Math.Abs(symbol.OKAParentPenColor) < 1 || Math.Abs(symbol.OKAParentPenColor - symbol.SubId) > 0.01)
				{
					symbol.OKAParentPenColor = symbol.Layer.PenColor;
				}

				// Set is bracketed by SetUnRegisterAllDocuments(false) and (true), the same order
				// used for layer changes elsewhere in this class.
				symbol.SetUnRegisterAllDocuments(false);
				symbol.Set((vdLayer)newLayer);
				symbol.SetUnRegisterAllDocuments(true);
			}
		}

		/// <summary>
		/// Erases texts on the given layer, and texts inside the blocks of nested inserts of block
		/// references on that layer whose names do not contain "dbk".
		/// </summary>
		private void LoescheBeschriftungen(string layerID)
		{
			var geschoss = _geschoss as FloorBase;
			var texte = geschoss.WaendeAfl.ToList().Where(f => f is vdText && f.Layer.Name == HaustechnikToolbarViewModel.Aai1LayerBezeichnung(layerID, null)).ToList();
			foreach (var text in texte)
			{
				text.Erase();
			}

			var bloecke = geschoss.BlockReferences.Where(l => l.Layer.Name == HaustechnikToolbarViewModel.Aai1LayerBezeichnung(layerID, null)).ToList();
			foreach (var block in bloecke)
			{
				// IndexOf is case-sensitive, so only nested inserts with lowercase "dbk" in their
				// names keep their texts.
				var blockReferences = block.Block.Entities.Where(l => l is vdInsert && l.Name.IndexOf("dbk") == -1).Cast<vdInsert>().ToList();
				foreach (var blockReference in blockReferences)
				{
					foreach (var entity in blockReference.Block.Entities)
					{
						if (entity is vdText)
						{
							entity.Erase();
						}
					}
				}
			}
		}

		/// <summary>
		/// Re-applies each insert's own scale rather than a new one: values become absolute and are
		/// cut to three decimals, e.g. -1.23456 becomes 1.234.
		/// </summary>
		private void SkaliereBlockReferenzen()
		{
			var geschoss = _geschoss as FloorBase;
			// StartsWith("DBK") is case-sensitive, so only uppercase DBK names are left out.
			var rahmenliste = geschoss.WaendeAfl.ToList().Where(f => !(f is CadArea) && f as vdBlockSetting == null).OfType<vdInsert>().Where(ptn => !ptn.Name.StartsWith("DBK")).ToList();
			foreach (var rahmen in rahmenliste)
			{
				var block = rahmen?[HaustechnikToolbarViewModel.BlockZeichnungsebene];
				if (block != null)
				{
					// An insert whose drawing-level value lies within 0.1 of the scale denominator
					// is treated as already scaled and skipped.
					if (Math.Abs(block.Value - _haustechnik.DrawingScaleDenominator) < 0.1)
					{
						continue;
					}

					if (rahmen.Name.StartsWith("DBK"))
					{
						continue;
					}

					var schalter = rahmen.ExtendedEntity.GetTypedTransformationManager();
					if (schalter != null)
					{
						schalter.Kind = Geomentric3DTransformation.MethodeOfTransformaion.SetScale;

						schalter.Transform((int)(Math.Abs(schalter.ScaleX) * 1000) / 1000.0, (int)(Math.Abs(schalter.ScaleY) * 1000) / 1000.0, (int)(Math.Abs(schalter.ScaleZ) * 1000) / 1000.0, Math.Abs(schalter.AngleInZ));
					}
				}
			}
		}

		/// <summary>
		/// Scales inserts by _scaleFactor on all three axes, keeping the absolute z angle. Scaling
		/// runs only in the branch for inserts without a Root; inserts with a Root are never scaled
		/// here.
		/// </summary>
		private void SkaliereBloecke()
		{
			var geschoss = _geschoss as FloorBase;
			var rahmenliste = geschoss.WaendeAfl.ToList().Where(f => !(f is CadArea) && f as vdBlockSetting == null && f is vdInsert).ToList();
			foreach (var rahmen in rahmenliste)
			{
				var block = (rahmen as vdInsert)?[HaustechnikToolbarViewModel.BlockZeichnungsebene];
				if (block != null)
				{
					if (Math.Abs(block.Value - _haustechnik.DrawingScaleDenominator) < 0.1)
					{
						continue;
					}

					if (rahmen.Name.StartsWith("DBK"))
					{
						continue;
					}

					if (rahmen.Root != null)
					{
						if (!rahmen.Root.Block.Layer.Name.StartsWith(HaustechnikToolbarViewModel.Aai1LayerBezeichnung(HaustechnikToolbarViewModel.idCadLayerBauwerkAllgemeinSymbole, null)))
						{
							continue;
						}
					}
					else
					{
						var schalter = rahmen.ExtendedEntity.GetTypedTransformationManager();
						if (schalter != null)
						{
							schalter.Kind = Geomentric3DTransformation.MethodeOfTransformaion.SetScale;

							schalter.Transform(_scaleFactor, _scaleFactor, _scaleFactor, Math.Abs(schalter.AngleInZ));
						}
					}
				}
			}
		}

		/// <summary>
		/// For each insert that passes the same filters, finds its layer from the client-data
		/// reference and the first mapping row whose StudioLayer names that layer, then moves every
		/// figure of its block to the target layer.
		/// </summary>
		private void VerschiebeElementeDerBloeckeAufStudioLayer()
		{
			var geschoss = _geschoss as FloorBase;
			var rahmenliste = geschoss.WaendeAfl.ToList().Where(f => !(f is CadArea) && f as vdBlockSetting == null && f is vdInsert).Cast<vdInsert>().ToList();
			foreach (var rahmen in rahmenliste)
			{
				var block = rahmen?[HaustechnikToolbarViewModel.BlockZeichnungsebene];
				if (block != null)
				{
					if (Math.Abs(block.Value - _haustechnik.DrawingScaleDenominator) < 0.1)
					{
						continue;
					}

					if (rahmen.Name.StartsWith("DBK"))
					{
						continue;
					}

					if (rahmen.Root != null)
					{
						if (!rahmen.Root.Block.Layer.Name.StartsWith(HaustechnikToolbarViewModel.Aai1LayerBezeichnung(HaustechnikToolbarViewModel.idCadLayerBauwerkAllgemeinSymbole, null)))
						{
							continue;
						}
					}

					var blockLayer = Haustechnik.TalrovelLayerId.Unknown;
					// Without client data the layer stays Unknown, and only a mapping row whose
					// StudioLayer is "Unknown" could apply.
					var clientRef = ((rahmen.ClientData(Metadata.Entities.MdClientData.mdClientDataReference)) != null) ? (DbkModel.ClientRef)rahmen.ClientData(Metadata.Entities.MdClientData.mdClientDataReference) : null;
					if (clientRef != null)
					{
						blockLayer = clientRef.Layer;
					}

					var regeln = _layerMappings.layermapping.Where(m => m.StudioLayer == blockLayer.ToString()).ToList();
					if (regeln.Count > 0)
					{
						var regel = regeln[0];

						foreach (vdFigure entity in rahmen.Block.Entities)
						{
							var symbol = entity as vdFigure;
							if (symbol != null)
							{
								var newLayer = _cadDocument.Haustechnik.Layer.Where(l => l.Id == HaustechnikToolbarViewModel.Aai2LayerBezeichnung(regel.TalrovelLayer, regel.TalrovelLayer == "idLayerDBKHeizung2D", symbol.SubId)).First();

								// For buried mappings, a copy of the target layer with negated pen
								// color is used when the pen color is positive and the figure has
								// no client-data reference; the Id, Color, LineType and LineWeight
								// are kept.
								if (regel.Erdreichverlegt)
								{
									if (newLayer.PenColor > 0 && symbol.ClientData(ZalroZo.Metadata.Entities.MdClientData.mdClientDataReference) == null)
									{
										newLayer = new CadLayer(newLayer.Id, newLayer.Color, newLayer.LineType, newLayer.LineWeight) { PenColor = -newLayer.PenColor };
									}
								}

								symbol.Set((vdLayer)newLayer);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves every entity whose client-data layer equals the row's StudioLayer to the row's
		/// target layer.
		/// </summary>
		private void VerschiebeSymboleAufStudioLayer(layermappingsLayermapping layermapping)
		{
			var geschoss = _geschoss as FloorBase;
			var symbole = geschoss.WaendeAfl.ToList().Where(f => !(f is vdBlockSetting) && !(f is vdAttribute)).ToList()
				.Where(s => s.ClientData(Metadata.Entities.MdClientData.mdClientDataReference) != null 
				            && ((DbkModel.ClientRef)s.ClientData(Metadata.Entities.MdClientData.mdClientDataReference)).Layer == (Haustechnik.TalrovelLayerId)Enum.Parse(typeof(Haustechnik.TalrovelLayerId), layermapping.StudioLayer))
				.ToList();

			foreach (var symbol in symbole)
			{
				
				var newLayer = _cadDocument.Haustechnik.Layer.Where(l => l.Id == HaustechnikToolbarViewModel.Aai2LayerBezeichnung(layermapping.TalrovelLayer, layermapping.TalrovelLayer == "idLayerDBKHeizung2D", symbol.SubId)).First();

				// Buried mappings negate a positive pen color on a fresh CadLayer copy only when
				// the symbol has no client-data reference.
				if (layermapping.Erdreichverlegt && symbol.ClientData(Metadata.Entities.MdClientData.mdClientDataReference) == null && ((CadLayer)newLayer).PenColor > 0)
				{
					newLayer = new CadLayer(newLayer.Id, newLayer.Color, newLayer.LineType, newLayer.LineWeight) { PenColor = -newLayer.PenColor };
				}

				symbol.SetUnRegisterAllDocuments(false);
				symbol.Set((vdLayer)newLayer);
				symbol.SetUnRegisterAllDocuments(true);
			}
		}
	}
}
