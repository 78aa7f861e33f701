/*
 * Declares, as abstract members only, the user interactions in a drawing that a concrete subclass
 * must supply for its CAD application; apart from ICadUserActions, the class adds just the
 * settable Document property.
 */
using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Eingaben, die der Benutzer in einer Zeichnung einer CAD-Anwendung macht: Punkte und Auswahlen, Blöcke,
    /// Polylinien und Trassen einfügen, Längen messen, Texte.
    /// </summary>
    public abstract class CadUserActions : ICadUserActions
    {
        /// <summary>
        /// Widens the interface's read-only Document with a public setter; nothing in this class
        /// assigns it, so it stays null until a caller sets it.
        /// </summary>
        public CadDocument Document { get; set; }

        public abstract bool CreateUserBlock();

        public abstract string GetDwgFileNameFromUser(string title, string initialDirectory);

        public abstract string InsertExistingBlock(string existingBlockname);

        public abstract void InsertXRef();

        /// <summary>
        /// When a caller omits them, rotationStepInDegree defaults to 0.0 and insert to true; how
        /// those values affect placement is left to the subclass.
        /// </summary>
        public abstract bool InsertBlockReferenceOrtho(string prompt, CadBlockReference cadBlockReference,
            Point3d orthobasePoint, double rotationStepInDegree = 0.0, bool insert = true);

        public abstract bool InsertBlockReference(string prompt, CadBlockReference cadBlockReference,
            double angleInDegree = 0.0, bool insert = true);

        public abstract CadPolyLine StartPolyLineCreation(string promptFirstPoint, string promptNextPoint);

        /// <summary>
        /// useDocumentScaleFactor defaults to true, and the nullable result lets a subclass return
        /// no length at all.
        /// </summary>
        public abstract double? MeasureLength(string prompt, bool useDocumentScaleFactor = true);

        public abstract IEnumerable<string> InsertMultiline(string firstPrompt, string nextPrompts, IEnumerable<TrassenItem> multiLineItems);

        /// <summary>
        /// layerID and startPointInWorldCoordinates are optional and default to null.
        /// </summary>
        public abstract CadLine StartTwoConnectedPointSelection(string prompt, string layerID = null, Point3d? startPointInWorldCoordinates = null);

        public abstract CadHandleCollection StartCrossingBoxSelection(string prompt1, string prompt2);

        public abstract CadHandleCollection StartMultipleSelection(string prompt);

        public abstract PickBoxSelectionResult StartPickBoxSelection(string prompt);

        public abstract BoundingBox StartFrameCreation(string prompt1, string prompt2);

        public abstract Point3d? StartOnePointSelection(string prompt1);

        public abstract Point3d[] StartTwoPointSelection(string prompt1, string prompt2);

        public abstract void DrawLine();

        public abstract void EditMultitext();

        public abstract void InsertMultitext();
    }
}
