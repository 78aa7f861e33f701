using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Eine Zeichnung des internen CAD: ein VectorDraw-Dokument mit dem Punkt, an dem die nächste Aktion einfügt.
    /// </summary>
    public class VectorDrawDocument
    {
        private readonly InsertionPoint _actionPoint = new InsertionPoint();

        public VectorDrawDocument(vdDocument document)
        {
            Document = document;
        }

        public vdDocument Document { get; private set; }

        /// <summary>
        /// Das Layout, in dem gearbeitet wird.
        /// </summary>
        public vdLayout ActiveLayOut
        {
            get { return Document.ActiveLayOut; }
        }

        /// <summary>
        /// Eine neue, leere Komponente neben der Zeichnung, in die eine andere Zeichnung geladen werden kann.
        /// </summary>
        public static vdDocumentComponent CreateFromDocument(VectorDrawDocument document)
        {
            return new vdDocumentComponent();
        }

        /// <summary>
        /// Der Punkt, an dem die nächste Aktion (z.B. <see cref="DefineInsertPoint"/>) einfügt.
        /// </summary>
        public InsertionPoint DocumentActionPoint()
        {
            return _actionPoint;
        }

        /// <summary>
        /// Fügt eine Referenz auf den Block am Punkt in das Layout ein. Gibt es den Block noch nicht, wird er aus dem
        /// Modellbereich der Zeichnungsdatei angelegt (mit ihren Layern und den Blöcken, die sie referenziert).
        /// </summary>
        public vdInsert InsertBlock(string blockName, string fileName, gPoint position, vdLayout layout)
        {
            vdBlock block = Document.Blocks.FindName(blockName);
            if (block == null)
            {
                var drawing = new vdDocument();
                drawing.Open(fileName);
                block = CopyBlock(blockName, drawing.Model.Entities);
            }

            var insert = new vdInsert { Block = block, Layer = Document.Layers.FindName("0") };
            insert.InsertionPoint.SetPosition(position.x, position.y, position.z);
            layout.Entities.AddItem(insert);
            return insert;
        }

        /// <summary>
        /// Legt einen Block mit Kopien der Figuren an; ihre Layer und referenzierten Blöcke werden übernommen, wo die
        /// Zeichnung keine gleichnamigen hat.
        /// </summary>
        private vdBlock CopyBlock(string blockName, IEnumerable<vdFigure> figures)
        {
            var block = new vdBlock(blockName);
            foreach (vdFigure figure in figures)
            {
                vdFigure copy = figure.Clone(Document);
                copy.Layer = Document.Layers.FindName(figure.Layer.Name) ?? AddLayer(figure.Layer);
                var insert = copy as vdInsert;
                if (insert != null)
                {
                    insert.Block = Document.Blocks.FindName(insert.Block.Name) ?? CopyBlock(insert.Block.Name, insert.Block.Entities);
                }

                block.Entities.AddItem(copy);
            }

            Document.Blocks.AddItem(block);
            return block;
        }

        private vdLayer AddLayer(vdLayer layer)
        {
            var copy = new vdLayer(layer.Name) { Color = layer.Color };
            Document.Layers.AddItem(copy);
            return copy;
        }

        /// <summary>
        /// Plottet den Ausschnitt (in Zeichnungseinheiten) des Layouts im Maßstab 1:<paramref name="scale"/> auf ein Blatt
        /// des Papiers, über den Drucker des Layouts: auf das Gerät oder, ist der Name ein Dateiname, in die Datei. Hat die
        /// Zeichnung kein Layout des Namens, wird der Modellbereich geplottet.
        /// </summary>
        public void Plot(string layoutName, BoundingBox window, double scale, string paper, bool landscape, string printerName)
        {
            vdPrint printer = (Document.Layouts.FindName(layoutName) ?? Document.Model).Printer;
            printer.PrinterName = printerName;
            printer.SelectPaper(paper);
            printer.LandScape = landscape;
            printer.PrintWindow = new Box(new gPoint(window.Left, window.Bottom, 0), new gPoint(window.Right, window.Top, 0));
            printer.Scale = scale;
            printer.PrintOut();
        }

        #region Talrovel drawings

        /// <summary>
        /// Öffnet die Zeichnungsdatei; <c>null</c>, wenn sie sich nicht lesen lässt.
        /// </summary>
        /// <param name="fileName">Die Datei der Zeichnung.</param>
        /// <param name="owner">Wer die Zeichnung öffnet (z.B. der Befehl).</param>
        public static VectorDrawDocument OpenDocument(string fileName, object owner)
        {
            var document = new vdDocument();
            try
            {
                document.Open(fileName);
            }
            catch (Exception error) when (error is IOException || error is NotSupportedException || error is UnauthorizedAccessException)
            {
                return null;
            }

            return new VectorDrawDocument(document);
        }

        /// <summary>
        /// Die Geschosse der Zeichnung, nach ihrer Nummer aufsteigend: eines je Geschossnummer, die eine Figur des
        /// Modellbereichs trägt (<see cref="FloorBase.FloorNrKey"/>; Figuren ohne Nummer gehören zum Geschoss 0).
        /// </summary>
        public IList<FloorBase> Geschosse
        {
            get
            {
                return Document.Model.Entities.Select(FloorBase.GetFloorNr).Distinct().OrderBy(nummer => nummer)
                    .Select(nummer => new FloorBase(this, nummer)).ToList();
            }
        }

        #endregion
    }
}
