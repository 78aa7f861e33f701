using Talrovel.Interface.Global;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.Haustechnik.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.Haustechnik.Errors
{
    /// <summary>
    /// Eine Fehlermeldung, in die CadDocument, betroffene Objekte und OT-Fehlermeldung enthält
    /// </summary>
    public class TalrovelInterfaceMessage : Message
    {
        /// <summary>
        /// Das betroffenen CadDocument
        /// </summary>
        private readonly WeakReference _cadDocumentReference;

        /// <summary>
        /// Die Objekte im Talrovel-Interface des ESF, die zum Fehler geführt haben.
        /// </summary>
        public Talrovel.Interface.Global.TalrovelSelectedObject[] SelectedObjects
        {
            get;
            private set;
        }

        /// <summary>
        /// Das betroffene Cad-Dokument.
        /// </summary>
        public CadDocument CadDocument                
        {
            get
            {
                return this._cadDocumentReference.Target as CadDocument;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="cadDocument">Das betroffene Cad-Dokument</param>
        /// <param name="text">Der anzuzeigende Fehler-text</param>
        /// <param name="level">Die Messageloggerlevel</param>
        public TalrovelInterfaceMessage(CadDocument cadDocument, string text, MessageLevel level)
        {
            // A weak reference lets a closed document be collected even while this message is
            // still listed. CadDocument then returns null.
            this._cadDocumentReference = new WeakReference(cadDocument);
            this.Text = text;
        }

        /// <summary>
        /// SelectedObjects is copied into an array once, so later changes to the source are not
        /// seen. A null sequence throws from ToArray.
        /// </summary>
        public TalrovelInterfaceMessage(CadDocument cadDocument, string text, MessageLevel level, IEnumerable<Talrovel.Interface.Global.TalrovelSelectedObject> selectedObjects)
            : this(cadDocument, text, level)
        {
            this.SelectedObjects = selectedObjects.ToArray();
        }

        /// <summary>
        /// Wandelt eine OT-Fehlermeldung in eine ESF-Fehlermeldung um
        /// </summary>
        /// <param name="talrovelMessage"></param>
        public TalrovelInterfaceMessage(CadDocument cadDocument, IMsg talrovelMessage)
        {
            this._cadDocumentReference = new WeakReference(cadDocument);
        }

        /// <summary>
        /// Soll einem anderen Fehler den Handle übergeben können.
        /// </summary>
        /// <param name="cadDocument"></param>
        /// <param name="text"></param>
        /// <param name="level"></param>
        /// <param name="handle"></param>
        public TalrovelInterfaceMessage(CadDocument cadDocument, string text, MessageLevel level, string handle)
            : this(cadDocument, text, level)
        {
        }

        /// <summary>
        /// Wählt die Objekte, die zum Fehler geführt haben, in der Zeichnung aus.
        /// </summary>
        public override void OnMessageClick(object sender)
        {
            CadDocument cadDocument = this.CadDocument;
            // A collected document or a message without objects makes the click do nothing.
            if (cadDocument == null || this.SelectedObjects == null)
                return;
            // The link key is ProjectGuid_ProjectVersion_ followed by Type and Id with no
            // separator between them. It must match the key under which the markers were created,
            // or nothing is selected.
            cadDocument.SelectMarker(this.SelectedObjects.Select(selectedObject => new ObjectLink(selectedObject.ProjectGuid + "_" + selectedObject.ProjectVersion + "_" + selectedObject.Type + selectedObject.Id)));
        }


    }
}
