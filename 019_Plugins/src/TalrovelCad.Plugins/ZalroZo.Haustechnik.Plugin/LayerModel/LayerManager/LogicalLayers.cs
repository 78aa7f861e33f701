using System.Collections.Generic;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.LayerModel
{
    /// <summary>
    /// Dictionary of all logical layer definitions, accessible via their id.
    /// </summary>
    public class LogicalLayers
    {
        private static LogicalLayers _Instance;
        private readonly Dictionary<TalrovelLayerId, LogicalLayer> _layers;

        private LogicalLayers()
        {
        }

        /// <summary>
        /// Gets the one and only instance.
        /// </summary>
        public static LogicalLayers Instance
        {
            get
            {
                return null;
            }
           
        }




        public IEnumerable<LogicalLayer> RegisteredLayers
        {
            get
            {
                return null;
            }
        }

        public LogicalLayer this[TalrovelLayerId id]
        {
            get
            {
                return null;
            }
        }

        public LogicalLayer this[string id]
        {
            get
            {
                return null;
            }
        }

        public static TalrovelLayerId TryCadIdToTalrovelId(string cadLayerID)
        {
            return default(TalrovelLayerId);
        }

        public void CreatAllStudioLayerForCadDocument(CadDocument doc)
        {
            foreach (var LogLayer in RegisteredLayers)
            {
                doc.AddOrGetStudioLayerForLayerName(LogLayer.CadLayerID);
            }
        }

        /// <summary>
        /// Die Rohrnetzelemente sowie Armaturen und Einlässe sollen anhand des gewerks zusammengefasst werden. 
        /// Diese Methode liefert die entsprechenden Layer für die gesuchten Gewerke zurück.
        /// </summary>
        /// <param name="gewerke"></param>
        /// <returns></returns>
        public IEnumerable<LogicalLayer> GetGewerkSpecificLayers(IEnumerable<GewerkId> gewerke)
        {
            return null;
        }

        /// <summary>
        /// Die Rohrnetzelemente sowie Armaturen und Einlässe sollen anhand des gewerks zusammengefasst werden. 
        /// Diese Methode liefert die entsprechenden Layer für das gesuchte Gewerk zurück.
        /// </summary>
        /// <param name="gewerk"></param>
        /// <returns></returns>
        public IEnumerable<LogicalLayer> GetGewerkSpecificLayers(GewerkId gewerk)
        {
            return null;
        }

        /// <summary>
        /// Versucht das logicalLayer-Objekt mit der angegebenen Cad-LayerId zurückzugeben. Wenn nicht gefunden
        /// (z.B. im Revisionsmodus), wird null zurückgeliefert.
        /// </summary>
        /// <param name="cadLayerID">The cad layer ID.</param>
        /// <param name="gewerk">The gewerk</param>
        /// <returns></returns>
        public LogicalLayer TryGetLogicalLayerByCadLayerId(string cadLayerID, GewerkId? gewerk = null)
        {
            return null;
        }

        /// <summary>
        /// Die Rohrnetzelemente sowie Armaturen und Einlässe sollen anhand des gewerks zusammengefasst werden. 
        /// Diese Methode liefert die entsprechenden Layer für das gesuchte Gewerk zurück.
        /// </summary>
        /// <param name="gewerk"></param>
        /// <returns></returns>
        public IEnumerable<LogicalLayer> GetRohrnetzLayers(GewerkId? gewerk = null)
        {
            return null;
        }

        /// <summary>
        /// Gibt zurück, ob der angegebene Layer zum angegebenen Gewerk gehört
        /// </summary>
        /// <param name="LayerId">Die Layer-Id</param>
        /// <param name="gewerk">Das Gewerk</param>
        /// <returns>true falls der Layer zum Gewerk gehört, andernfalls false</returns>
        public bool IsLayerFromGewerk(string LayerId, GewerkId gewerk)
        {
            return true;
        }

        #region Members the labelling plug-in calls

        private static readonly LogicalLayer _beschriftung = new LogicalLayer { CadLayerID = "Beschriftung", DisplayName = "Beschriftung", IsPipeLayer = false };
        private static readonly LogicalLayer _rohrnetztechnik = new LogicalLayer { CadLayerID = "Rohrnetztechnik", DisplayName = "Rohrnetztechnik" };

        /// <summary>
        /// Der Layer der Beschriftungen.
        /// </summary>
        public static LogicalLayer Beschriftung
        {
            get { return _beschriftung; }
        }

        /// <summary>
        /// Der Layer der Rohrnetztechnik (der Bauteile des Rohrnetzes).
        /// </summary>
        public static LogicalLayer Rohrnetztechnik
        {
            get { return _rohrnetztechnik; }
        }

        #endregion
    }
}
