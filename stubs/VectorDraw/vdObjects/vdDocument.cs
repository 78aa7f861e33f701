// Stand-in for VectorDraw.Professional.vdObjects.vdDocument of VectorDraw Professional (not served by any
// registry): a drawing in memory with its layers, line types, blocks, model space and layouts. It cannot read or
// write DWG/DXF: Open and SaveAs read and write the plain text form of DocumentTextForm instead, and Open refuses any
// other file.
using System;
using System.IO;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>
    /// A drawing. A new one has layer "0", the line types ByLayer, ByBlock and Continuous, model space and one paper
    /// space layout "Layout1".
    /// </summary>
    public class vdDocument
    {
        /// <summary>
        /// The drawing units (the DWG INSUNITS codes).
        /// </summary>
        public enum InsUnitsEnum
        {
            NoUnits = 0,
            In = 1,
            Ft = 2,
            Mi = 3,
            Mm = 4,
            Cm = 5,
            m = 6,
            Km = 7,
            Microinch = 8,
            Mils = 9,
            Yards = 10,
            A = 11,
            Nm = 12,
            UM = 13,
            DM = 14,
            Dam = 15,
            Him = 16,
            Hmm = 17,
            AU = 18,
            LY = 19,
            PARSEC = 20
        }

        internal const string ModelName = "Model";

        internal const string DefaultLayerName = "0";

        internal const string ByLayerLineTypeName = "ByLayer";

        public vdDocument()
        {
            Layers = new vdLayers(this);
            Linetypes = new vdLineTypes(this);
            Blocks = new vdBlocks(this);
            Model = new vdLayout(ModelName) { Document = this };
            Layouts = new vdLayouts(this);
            Classes = new vdPrimariesCollection<vdPrimary>(this, null);
            Styles = new vdPrimariesCollection<vdPrimary>(this, null);
            DimStyles = new vdPrimariesCollection<vdPrimary>(this, null);
            TextStyles = new vdPrimariesCollection<vdPrimary>(this, null);
            ExternalReferences = new vdPrimariesCollection<vdPrimary>(this, null);
            TextNoteStyles = new vdPrimariesCollection<vdPrimary>(this, null);
            Dictionary = new vdPrimariesCollection<vdPrimary>(this, null);
            AddDefaults();
        }

        #region Tables

        public vdLayers Layers { get; private set; }

        public vdLineTypes Linetypes { get; private set; }

        public vdBlocks Blocks { get; private set; }

        /// <summary>
        /// Model space.
        /// </summary>
        public vdLayout Model { get; private set; }

        /// <summary>
        /// The paper space layouts.
        /// </summary>
        public vdLayouts Layouts { get; private set; }

        /// <summary>
        /// The layout being worked in: model space unless set otherwise.
        /// </summary>
        public vdLayout ActiveLayOut { get; set; }

        // Tables the stand-in keeps empty: the callers only have them loaded.
        public vdPrimariesCollection<vdPrimary> Classes { get; private set; }

        public vdPrimariesCollection<vdPrimary> Styles { get; private set; }

        public vdPrimariesCollection<vdPrimary> DimStyles { get; private set; }

        public vdPrimariesCollection<vdPrimary> TextStyles { get; private set; }

        public vdPrimariesCollection<vdPrimary> ExternalReferences { get; private set; }

        public vdPrimariesCollection<vdPrimary> TextNoteStyles { get; private set; }

        public vdPrimariesCollection<vdPrimary> Dictionary { get; private set; }

        #endregion

        public InsUnitsEnum InsUnits { get; set; }

        /// <summary>
        /// Why the last SaveAs failed.
        /// </summary>
        public string LastError { get; private set; }

        /// <summary>
        /// An object the application attaches to the drawing (held in memory only, not saved).
        /// </summary>
        public object UserData { get; set; }

        public T GetUserData<T>() where T : class
        {
            return UserData as T;
        }

        /// <summary>
        /// The block of the given name, or null.
        /// </summary>
        public vdBlock GetBlock(string name)
        {
            return Blocks.FindName(name);
        }

        /// <summary>
        /// Replaces the drawing by the one in the file, which must be in the stand-in's text form (a DWG or DXF file
        /// throws NotSupportedException).
        /// </summary>
        public bool Open(string fileName)
        {
            DocumentTextForm.Read(this, fileName);
            return true;
        }

        /// <summary>
        /// Writes the drawing in the stand-in's text form, with the drawing type and version recorded in it. False,
        /// with the reason in <see cref="LastError"/>, if the file cannot be written.
        /// </summary>
        public bool SaveAs(string fileName, enumDrawingType drawingType, vdConstants.vdWriteDrawingTypes version)
        {
            try
            {
                DocumentTextForm.Write(this, fileName, drawingType, version);
                LastError = null;
                return true;
            }
            catch (Exception error) when (error is IOException || error is UnauthorizedAccessException)
            {
                LastError = error.Message;
                return false;
            }
        }

        /// <summary>
        /// The layer of the given name; a new one is added if there is none.
        /// </summary>
        internal vdLayer LayerNamed(string name)
        {
            return Layers.FindOrAdd(name, layerName => new vdLayer(layerName));
        }

        internal vdLineType LineTypeNamed(string name)
        {
            return Linetypes.FindOrAdd(name, lineTypeName => new vdLineType(lineTypeName));
        }

        internal vdBlock BlockNamed(string name)
        {
            return Blocks.FindOrAdd(name, blockName => new vdBlock(blockName));
        }

        /// <summary>
        /// Empties the drawing before a file is read into it.
        /// </summary>
        internal void Clear()
        {
            Layers.Clear();
            Linetypes.Clear();
            Blocks.Clear();
            Model.Entities.Clear();
            Layouts.Clear();
            Layouts.ActiveLayOut = null;
            ActiveLayOut = null;
            InsUnits = InsUnitsEnum.NoUnits;
        }

        /// <summary>
        /// Adds what every drawing has where it is missing: layer "0", the standard line types, a paper space layout
        /// and the active layouts.
        /// </summary>
        internal void AddDefaults()
        {
            LayerNamed(DefaultLayerName);
            LineTypeNamed(ByLayerLineTypeName);
            LineTypeNamed("ByBlock");
            LineTypeNamed("Continuous");
            if (Layouts.Count == 0)
            {
                Layouts.AddItem(new vdLayout("Layout1"));
            }

            Layouts.ActiveLayOut = Layouts.ActiveLayOut ?? Layouts[0];
            ActiveLayOut = ActiveLayOut ?? Model;
        }
    }
}
