/*
 * Loads a drawing file with VectorDraw and writes it back as a DWG in one of three file versions.
 * ConvertDrawing does only the load and the save. ExportDrawing can also remap the drawing between
 * those two steps, using an optional LayerManagerMappingTable. The remapping covers layer names,
 * linetype names, lineweights and colors, each behind its own flag and all behind
 * isLayerMappingActive. It visits the figures in the model space and in the active layout; for
 * block references it also visits the figures inside them. The private helpers convert colors
 * between drawing integers and the hex strings used by the mapping table.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.ConvertToDwg;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdObjects;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.Haustechnik.LayerModel;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdFigures.Figure2d;

namespace ZalroZo.Haustechnik.Services
{
  public class DrawingConverterService : IDrawingConverterService
  {

    #region Public Methods

    /// <summary>
    /// The document goes straight from LoadDocument to SaveDocument without any change, so a failed
    /// open or save ends in the same DrawingConversionException.
    /// </summary>
    public void ConvertDrawing(String inputFileName, String outputFileName, String fileVersion)
    {
      VectorDraw.Professional.Components.vdDocumentComponent vdDocument = LoadDocument(inputFileName);
      SaveDocument(vdDocument, outputFileName, fileVersion);
    }

    /// <summary>
    /// Exports a drawing to given outputFileName.
    /// </summary>
    /// <remarks>This Method will invoke lazy loading for all entities of the drawing.</remarks>
    public void ExportDrawing(String inputFileName, String outputFileName, LayerManagerMappingTable activeMappingTable,
      String fileVersion, Boolean isLayerMappingActive, Boolean renameLayer, Boolean changeLinetype,
      Boolean changeLineweight, Boolean changeColor)
    {

      // Every mapping step below changes this loaded document in place. Nothing is written until
      // SaveDocument runs at the end, so an exception in any step means no output file.
      VectorDraw.Professional.Components.vdDocumentComponent vdDocument = LoadDocument(inputFileName);
      // When isLayerMappingActive is false, the other Boolean flags and activeMappingTable are
      // never read.
      if (isLayerMappingActive)
      {
        if (renameLayer)
        {
          // Each layer is renamed at most once. A layer shared by many figures would otherwise be
          // passed through GetMappedLayerName again under its already mapped name.
          HashSet<vdLayer> renamedLayers = new HashSet<vdLayer>();
          foreach (vdLayer layer in vdDocument.Layers)
          {
            layer.Name = activeMappingTable.Layers.GetMappedLayerName(layer.Name);
            renamedLayers.Add(layer);
          }

          // This catches figures whose layer object was not enumerated in vdDocument.Layers.
          // HashSet.Add returns false for a layer that was already renamed, so that layer is
          // skipped.
          foreach (vdFigure figure in vdDocument.Model.Entities)
          {
            if (renamedLayers.Add(figure.Layer))
              figure.Layer.Name = activeMappingTable.Layers.GetMappedLayerName(figure.Layer.Name);
          }

          // The same set is used, so a layer that was renamed through a model-space figure is not
          // renamed again here.
          foreach (vdFigure figure in vdDocument.Layouts.ActiveLayOut.Entities)
          {
            if (renamedLayers.Add(figure.Layer))
              figure.Layer.Name = activeMappingTable.Layers.GetMappedLayerName(figure.Layer.Name);
          }
        }

        // Only linetype names that the table matches are changed. The name is set on the figure's
        // linetype object; the figure is not given a different linetype.
        if (changeLinetype)
        {
          foreach (vdFigure figure in vdDocument.Model.Entities)
          {
            String entityLinetype = figure.Linetype.Name;

            if (activeMappingTable.Linetypes.ContainsMatch(entityLinetype))
            {
              figure.Linetype.Name = activeMappingTable.Linetypes.GetMappedElementTargetValue(entityLinetype);

            }
          }

          foreach (vdFigure figure in vdDocument.Layouts.ActiveLayOut.Entities)
          {
            String entityLinetype = figure.Linetype.Name;

            if (activeMappingTable.Linetypes.ContainsMatch(entityLinetype))
            {
              figure.Linetype.Name = activeMappingTable.Linetypes.GetMappedElementTargetValue(entityLinetype);

            }
          }
        }

        if (changeLineweight)
        {
          foreach (vdFigure figure in vdDocument.Model.Entities)
          {
            // For a block reference, the figures inside it are mapped first. Execution then falls
            // through, so the block reference's own lineweight is mapped as well.
            if (figure.getType() == enumFigure2DType.vdFigBLOCKREF)
            {
              vdBlockRef blockRef = (vdBlockRef)figure;
              foreach (vdFigure figure2 in blockRef.InnerSelector.Figures)
              {
                int lineWeightElement = (int)figure2.LineWeight;
                double lineWeight = (double)lineWeightElement / 100;
                if (activeMappingTable.Lineweights.ContainsMatch(lineWeight.ToString()))
                {
                  String targetLineWeightString = activeMappingTable.Lineweights.GetMappedElementTargetValue(lineWeight.ToString());
                  double targetLineWeight = System.Convert.ToDouble(targetLineWeightString);
                  // The cast to int truncates the result. For example, a target of "0.355" gives
                  // 35.
                  int targetLineWeightElement = (int)(targetLineWeight * 100);

                  figure2.LineWeight = (VectorDraw.Professional.vdPrimaries.vdConstants.vdPrimaryStyles.LineweightStyles)targetLineWeightElement;
                }
              }
            }

            int elementLineWeight = (int)figure.LineWeight;
            double entityLineWeight = (double)elementLineWeight / 100;

            if (activeMappingTable.Lineweights.ContainsMatch(entityLineWeight.ToString()))
            {
              String targetLineWeightString = activeMappingTable.Lineweights.GetMappedElementTargetValue(entityLineWeight.ToString());
              double targetLineWeight = System.Convert.ToDouble(targetLineWeightString);
              int targetLineWeightElement = (int)(targetLineWeight * 100);

              figure.LineWeight = (VectorDraw.Professional.vdPrimaries.vdConstants.vdPrimaryStyles.LineweightStyles)targetLineWeightElement;

            }
          }

          // Layout figures get only their own lineweight mapped; the figures inside their block
          // references are not visited here.
          foreach (vdFigure figure in vdDocument.Layouts.ActiveLayOut.Entities)
          {
            int elementLineWeight = (int)figure.LineWeight;
            double entityLineWeight = (double)elementLineWeight / 100;

            if (activeMappingTable.Lineweights.ContainsMatch(entityLineWeight.ToString()))
            {
              String targetLineWeightString = activeMappingTable.Lineweights.GetMappedElementTargetValue(entityLineWeight.ToString());
              double targetLineWeight = System.Convert.ToDouble(targetLineWeightString);
              int targetLineWeightElement = (int)(targetLineWeight * 100);

              figure.LineWeight = (VectorDraw.Professional.vdPrimaries.vdConstants.vdPrimaryStyles.LineweightStyles)targetLineWeightElement;

            }
          }
        }

        // Colors are compared as "#AARRGGBB" strings produced by IntToHTMLConverter. A matched
        // target is parsed back to 0xRRGGBB by ColorHexParser and assigned as an explicit color.
        if (changeColor)
        {
          foreach (vdFigure figure in vdDocument.Model.Entities)
          {
            // A dimension is not a block reference, so after this it goes on to the else branch
            // below and is recolored like any other figure.
            if (figure.getType() == enumFigure2DType.vdFigDIMENSION)
            {
              vdDimension dimension = (vdDimension)figure;
              dimension.BlockedColor = false;
            }

            // BlockedColor is cleared on the block reference before its inner figures are
            // recolored one by one.
            if (figure.getType() == enumFigure2DType.vdFigBLOCKREF)
            {
              vdBlockRef blockRef = (vdBlockRef)figure;

              blockRef.BlockedColor = false;

              foreach (vdFigure figure2 in blockRef.InnerSelector.Figures)
              {
                // When the figure takes its color from its layer, the layer is looked up by name
                // in the figure's own document. If the table has a target for the layer's color,
                // that target becomes the figure's explicit color; the layer itself keeps its
                // color.
                if (figure2.Color.ToString().Equals("Layer"))
                {
                  String layerOfFigure = figure2.Layer.Name;
                  VectorDraw.Professional.vdCollections.vdLayers layerCollection = figure.BaseObjects.Document.Layers;
                  vdLayer entityLayer = layerCollection.FindName(layerOfFigure);
                  int layerColor = entityLayer.Color;
                  String hexValue = IntToHTMLConverter(layerColor);
                  if (activeMappingTable.Colors.ContainsMatch(hexValue))
                  {
                    String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(hexValue);
                    int hexNumber = ColorHexParser(targetColor);
                    figure2.Color = hexNumber;
                  }
                }
                else
                {
                  // An explicit color is masked to 24 bits inside IntToHTMLConverter. For example,
                  // 0xFF8000 is looked up as "#FFFF8000".
                  int color = (int)(figure2.Color);
                  String entityColor = IntToHTMLConverter(color);
                  if (activeMappingTable.Colors.ContainsMatch(entityColor))
                  {
                    String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(entityColor);
                    int hexNumber = ColorHexParser(targetColor);
                    figure2.Color = hexNumber;
                  }
                }
              }
            }

            else
            {
              String entityColor = "0";

              if (figure.Color.ToString().Equals("Layer"))
              {
                String layerOfFigure = figure.Layer.Name;
                VectorDraw.Professional.vdCollections.vdLayers layerCollection = figure.BaseObjects.Document.Layers;
                vdLayer entityLayer = layerCollection.FindName(layerOfFigure);
                int layerColor = entityLayer.Color;
                String hexValue = IntToHTMLConverter(layerColor);
                if (activeMappingTable.Colors.ContainsMatch(hexValue))
                {
                  String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(hexValue);
                  int hexNumber = ColorHexParser(targetColor);
                  figure.Color = hexNumber;
                }
              }
              else
              {
                // Only a figure with an explicit color gets its converted color into entityColor;
                // the layer-colored case was already handled above.
                int entityColorInt = (int)(figure.Color);
                entityColor = IntToHTMLConverter(entityColorInt);
              }

              if (activeMappingTable.Colors.ContainsMatch(entityColor))
              {
                String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(entityColor);
                int hexNumber = ColorHexParser(targetColor);
                figure.Color = hexNumber;

              }
            }
          }

          // This mirrors the model-space color pass for the figures of the active layout,
          // including the inner figures of block references.
          foreach (vdFigure figure in vdDocument.Layouts.ActiveLayOut.Entities)
          {
            if (figure.getType() == enumFigure2DType.vdFigDIMENSION)
            {
              vdDimension dimension = (vdDimension)figure;
              dimension.BlockedColor = false;
            }

            if (figure.getType() == enumFigure2DType.vdFigBLOCKREF)
            {
              vdBlockRef blockRef = (vdBlockRef)figure;

              blockRef.BlockedColor = false;

              foreach (vdFigure figure2 in blockRef.InnerSelector.Figures)
              {
                if (figure2.Color.ToString().Equals("Layer"))
                {
                  String layerOfFigure = figure2.Layer.Name;
                  VectorDraw.Professional.vdCollections.vdLayers layerCollection = figure.BaseObjects.Document.Layers;
                  vdLayer entityLayer = layerCollection.FindName(layerOfFigure);
                  int layerColor = entityLayer.Color;
                  String hexValue = IntToHTMLConverter(layerColor);
                  if (activeMappingTable.Colors.ContainsMatch(hexValue))
                  {
                    String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(hexValue);
                    int hexNumber = ColorHexParser(targetColor);
                    figure2.Color = hexNumber;
                  }
                }
                else
                {
                  int color = (int)(figure2.Color);
                  String entityColor = IntToHTMLConverter(color);
                  if (activeMappingTable.Colors.ContainsMatch(entityColor))
                  {
                    String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(entityColor);
                    int hexNumber = ColorHexParser(targetColor);
                    figure2.Color = hexNumber;
                  }
                }
              }
            }

            else
            {
              String entityColor = "0";

              if (figure.Color.ToString().Equals("Layer"))
              {
                String layerOfFigure = figure.Layer.Name;
                VectorDraw.Professional.vdCollections.vdLayers layerCollection = figure.BaseObjects.Document.Layers;
                vdLayer entityLayer = layerCollection.FindName(layerOfFigure);
                int layerColor = entityLayer.Color;
                String hexValue = IntToHTMLConverter(layerColor);
                if (activeMappingTable.Colors.ContainsMatch(hexValue))
                {
                  String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(hexValue);
                  int hexNumber = ColorHexParser(targetColor);
                  figure.Color = hexNumber;
                }
              }
              else
              {
                int entityColorInt = (int)(figure.Color);
                entityColor = IntToHTMLConverter(entityColorInt);
              }
              if (activeMappingTable.Colors.ContainsMatch(entityColor))
              {
                String targetColor = activeMappingTable.Colors.GetMappedElementTargetValue(entityColor);
                int hexNumber = ColorHexParser(targetColor);
                figure.Color = hexNumber;

              }
            }
          }
        }
      }

      // The document is saved whether or not any mapping flag was set.
      SaveDocument(vdDocument, outputFileName, fileVersion);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// This opens a fresh component for each call, and the caller owns it. When Open returns false,
    /// the exception carries the file name and VectorDraw's LastError.
    /// </summary>
    private VectorDraw.Professional.Components.vdDocumentComponent LoadDocument(string inputFileName)
    {
      VectorDraw.Professional.Components.vdDocumentComponent vdDocument = new VectorDraw.Professional.Components.vdDocumentComponent();
      if (!vdDocument.Open(inputFileName))
      {
        throw new DrawingConversionException(inputFileName, vdDocument.LastError);
      }

      // Lazy loading is started on every table and entity collection, and below on each layout's
      // entities, before the mapping loops enumerate them.
      vdDocument.Layers.BeginLazyLoad();
      vdDocument.Linetypes.BeginLazyLoad();
      vdDocument.Classes.BeginLazyLoad();
      vdDocument.Styles.BeginLazyLoad();
      vdDocument.DimStyles.BeginLazyLoad();
      vdDocument.TextStyles.BeginLazyLoad();
      vdDocument.Blocks.BeginLazyLoad();
      vdDocument.Model.Entities.BeginLazyLoad();
      vdDocument.Layouts.BeginLazyLoad();
      vdDocument.ExternalReferences.BeginLazyLoad();
      vdDocument.TextNoteStyles.BeginLazyLoad();
      vdDocument.Dictionary.BeginLazyLoad();
      foreach (VectorDraw.Professional.vdObjects.vdLayout LAYOUT in vdDocument.Layouts)
      {
        LAYOUT.Entities.BeginLazyLoad();
      }

      return vdDocument;
    }

    /// <summary>
    /// Eine Farbe der Zeichnung (0xRRGGBB) als HTML-Wert "#AARRGGBB", wie ihn die Layerzuordnung speichert.
    /// </summary>
    private static String IntToHTMLConverter(int color)
    {
      // Only the low 24 bits are kept, and the alpha is always written as FF. For example,
      // 0x0000FF gives "#FF0000FF".
      return String.Format(System.Globalization.CultureInfo.InvariantCulture, "#FF{0:X6}", color & 0xFFFFFF);
    }

    /// <summary>
    /// Ein HTML-Wert "#RRGGBB" oder "#AARRGGBB" als Farbe der Zeichnung (0xRRGGBB).
    /// </summary>
    private static int ColorHexParser(String hexColor)
    {
      // All leading '#' characters are removed, the rest is parsed as hex, and the result is
      // masked to 24 bits. For example, "#FF0000FF" parses to a negative int, and masking gives
      // 0x0000FF. "#00FF00" gives 0x00FF00. Text that is not hex makes int.Parse throw a
      // FormatException.
      return int.Parse(hexColor.TrimStart('#'), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture) & 0xFFFFFF;
    }

    private void SaveDocument(VectorDraw.Professional.Components.vdDocumentComponent vdDocument, string outputFileName, String fileVersion)
    {
      // fileVersion must match one of these strings exactly. Any other value matches no case, so
      // nothing is written and no exception is thrown.
      switch (fileVersion)
      {
        case "AC1014 - AutoCad Release XI and R12/XII":
          if (!vdDocument.SaveAs(outputFileName, VectorDraw.Professional.Constants.enumDrawingType.vdDrawingDwg, VectorDraw.Professional.vdPrimaries.vdConstants.vdWriteDrawingTypes.VectorDrawR12Dwg))
          {
            // The exception names the requested write type together with VectorDraw's LastError.
            throw new DrawingConversionException("VectorDraw.Professional.Constants.vdConstants.vdWriteDrawingTypes.VectorDrawR12Dwg", vdDocument.LastError);
          }
          break;

        case "AC1015 - AutoCAD 2000 Release / 15":
          if (!vdDocument.SaveAs(outputFileName, VectorDraw.Professional.Constants.enumDrawingType.vdDrawingDwg, VectorDraw.Professional.vdPrimaries.vdConstants.vdWriteDrawingTypes.VectorDrawR15Dwg))
          {
            throw new DrawingConversionException("VectorDraw.Professional.Constants.vdConstants.vdWriteDrawingTypes.VectorDrawR15Dwg", vdDocument.LastError);
          }
          break;

        case "AC1018 - AutoCAD 2004 / 2005 / 2006 Release / 18":

          if (!vdDocument.SaveAs(outputFileName, VectorDraw.Professional.Constants.enumDrawingType.vdDrawingDwg, VectorDraw.Professional.vdPrimaries.vdConstants.vdWriteDrawingTypes.VectorDrawR18Dwg))
          {
            throw new DrawingConversionException("VectorDraw.Professional.Constants.vdConstants.vdWriteDrawingTypes.VectorDrawR18Dwg", vdDocument.LastError);
          }
          break;
      }
    }
    #endregion

  }
}
