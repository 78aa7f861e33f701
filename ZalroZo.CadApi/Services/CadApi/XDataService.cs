/*
 * Attaches scheduled extended data to graphic objects as they enter the model space, and stores
 * named records in the drawing. A scheduled model waits in a pending list. The model-space add
 * event copies the entries of every pending model onto the added object, remembers each pair, and
 * then empties the list, so all pending models go to the first object added after them. Cancelling
 * drops a model that is still pending, or strips its keys from the objects it reached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.Interfaces;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.CadApi.Services.CadApi
{
    /// <summary>
    /// Legt erweiterte Daten (XData) und benannte Datensätze (XRecords) in einer Zeichnung an: angelegte erweiterte
    /// Daten bekommt das nächste Objekt, das in den Modellbereich eingefügt wird, je Eintrag unter seinem Schlüssel.
    /// </summary>
    public class XDataService : IXDataService
    {
        private readonly CadDocument _document;
        /// <summary>
        /// Models that are scheduled but not yet given to an object; the list is emptied on each
        /// add event.
        /// </summary>
        private readonly List<XDataModel> _pendingXData = new List<XDataModel>();
        /// <summary>
        /// Each model paired with the object that received its entries, so that cancelling can
        /// remove those keys later.
        /// </summary>
        private readonly List<Tuple<XDataModel, CadGraphicObject>> _assignedXData = new List<Tuple<XDataModel, CadGraphicObject>>();

        public XDataService(CadDocument document)
        {
            _document = document;
            // Only objects added after construction receive pending data.
            _document.ModelSpace.GraphicObjectAdded += ModelSpaceGraphicObjectAdded;
        }

        public void ScheduleCreateXData(XDataModel xDataModel)
        {
            _pendingXData.Add(xDataModel);
        }

        /// <summary>
        /// Nimmt die erweiterten Daten zurück: noch nicht vergebene verfallen, vergebene werden aus dem Objekt entfernt.
        /// </summary>
        public void CancelCreateXData(XDataModel xDataModel)
        {
            _pendingXData.Remove(xDataModel);
            // ToList copies the matches first, because the loop removes items from the list it
            // filters.
            foreach (var assigned in _assignedXData.Where(assigned => assigned.Item1 == xDataModel).ToList())
            {
                foreach (string key in GetEntries(xDataModel).Keys)
                {
                    assigned.Item2.XData.Remove(key);
                }
                _assignedXData.Remove(assigned);
            }
        }

        public void ScheduleCreateXRecordObject(string name, XDataModel xDataModel)
        {
            // Indexer assignment replaces an existing record of the same name.
            _document.XRecords[name] = GetEntries(xDataModel);
        }

        public void CancelCreateXRecordObject(string name)
        {
            _document.XRecords.Remove(name);
        }

        private void ModelSpaceGraphicObjectAdded(object sender, GraphicObjectEventArgs e)
        {
            foreach (XDataModel xDataModel in _pendingXData)
            {
                foreach (var entry in GetEntries(xDataModel))
                {
                    // Indexer assignment overwrites a key the object already has, so if two
                    // pending models share a key, the model later in the list wins.
                    e.GraphicObject.XData[entry.Key] = entry.Value;
                }
                _assignedXData.Add(Tuple.Create(xDataModel, e.GraphicObject));
            }
            _pendingXData.Clear();
        }

        private static IDictionary<string, string> GetEntries(XDataModel xDataModel)
        {
            // Keys become invariant-culture strings, so their text does not depend on the current
            // culture; ToDictionary throws if two entries yield the same string.
            return xDataModel.Entries.ToDictionary(entry => entry.Key.ToString(CultureInfo.InvariantCulture), entry => entry.Value);
        }
    }
}
