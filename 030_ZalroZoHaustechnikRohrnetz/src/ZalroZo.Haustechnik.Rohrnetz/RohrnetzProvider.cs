using System.Linq;
using Talrovel.Interface;
using Talrovel.Interface.Global;
using Teigha.Geometry;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung;
using Talrovel.Interface.DPNI;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.CadApi.DocumentHandling;
using Talrovel.Services.UserInterface;
using ZalroZo.Haustechnik.Beschriftung.Contracts;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// WorkflowObjekt für die Rohrnetzberechnung (TGA).
    /// </summary>
    public partial class RohrnetzProvider
    {
        #region – properties –
        public CadDocument CadDocument
        {
            
            get;
            
        }

        public IDenDPNI DPNI
        {            
            get;
            
        }


        public RohrnetzGewerkViewModel RohrnetzGewerk
        {
            
            get;
            set;
            
        }

        /// <summary>
        /// Der Übersetzer zwischen der Zeichnung und den Rohrnetzdaten des Gewerks.
        /// </summary>
        private EntityDataToPipeDataConverter Konverter
        {
            // Each access builds a new converter, which reads the current Settings, GewerkId and
            // PipeData of the Gewerk; no state is kept between calls.
            get { return new EntityDataToPipeDataConverter(CadDocument, RohrnetzGewerk.Settings, RohrnetzGewerk.GewerkId, DPNI.PipeData); }
        }

        #endregion

        #region – public methodes –
        /// <summary>
        /// Lässt die Rohrnetzberechnung das erfasste Rohrnetz analysieren und meldet, was sie dazu meldet.
        /// </summary>
        public void AnalysiereRohrnetz()
        {
            DPNI.Analyse();
            ReportMessages();
        }

        /// <summary>
        /// Lässt die Rohrnetzberechnung das erfasste Rohrnetz berechnen, übernimmt ihre Ergebnisse in die Zeichnung und
        /// meldet, was sie dazu meldet.
        /// </summary>
        public void BerechneRohrnetz()
        {
            // The calculation has to run before the conversion, so that the drawing receives the
            // fresh results; messages are reported last.
            DPNI.Calculate();
            Konverter.ConvertPipeDataToDrawing();
            ReportMessages();
        }

        /// <summary>
        /// Übernimmt das Rohrnetz der Zeichnung in die Rohrnetzdaten der Berechnung.
        /// </summary>
        public void CopyRohrnetz2Dpni(IProgressIndicator progressIndicator)
        {
            Konverter.ConvertDrawingToPipeData(progressIndicator);
        }

        public void DefrostDimensions()
        {
            DPNI.DefrostDimensions();
        }

        /// <summary>
        /// Erfasst das gezeichnete Rohrnetz des Gewerks: vollständig werden erst seine Leitungen optimiert (an Kreuzungen und
        /// Anschlüssen getrennt, Fortsetzungen verbunden), schnell wird es übernommen, wie es ist. Meldet die Objekte, die
        /// mit keinem anderen verbunden sind.
        /// </summary>
        public void ErfasseRohrnetz(bool quick = false)
        {
            IProgressIndicator progressIndicator = ComponentInterface.Instance.Resolve<IProgressIndicator>();
            if (!quick)
            {
                // Only the pipe network layers of this Gewerk are optimised. This must happen
                // before the copy, so that the pipe data see the split and joined lines.
                new RohrnetzOptimierer(null, progressIndicator).OptimizePipeNetwork(CadDocument, LogicalLayers.Instance.GetRohrnetzLayers(RohrnetzGewerk.GewerkId), progressIndicator);
            }
            CopyRohrnetz2Dpni(progressIndicator);
            // This runs after the copy, because it reads DPNI.PipeData, which the copy fills.
            ReportUnusedObjects();
            RohrnetzGewerk.OnStateChanged();
        }

        public void FreezeDimensions()
        {
            DPNI.FreezeDimensions();
        }

        /// <summary>
        /// Die Rohrnetzberechnung des Gewerks, in seiner Zeichnung und mit seinen Rohrnetzdaten.
        /// </summary>
        public RohrnetzProvider(RohrnetzGewerkViewModel rohrnetzGewerk)
        {
            RohrnetzGewerk = rohrnetzGewerk;
            // CadDocument and DPNI are fixed here; a later assignment to RohrnetzGewerk does not
            // change them.
            CadDocument = rohrnetzGewerk.CadDocument;
            DPNI = rohrnetzGewerk.Dpni;
        }

        public void SimuliereRohrnetz()
        {
            DPNI.Simulate();
            ReportMessages();
        }

        public void ZeigeEinstellListe()
        {
            DPNI.ShowSettingList();
        }

        #endregion

        #region – private methodes –
        /// <summary>
        /// Gibt die Meldungen der Rohrnetzberechnung in das Meldungsprotokoll des Gewerks.
        /// </summary>
        private void ReportMessages()
        {
            // Every message is logged as info under the Gewerk's name.
            foreach (IMsg meldung in DPNI.Messages)
            {
                RohrnetzGewerk.MessageLogger.AddInfo(RohrnetzGewerk.Name, meldung.Text);
            }
        }

        /// <summary>
        /// Meldet die Objekte der Rohrnetzdaten, von denen kein Anschluss an dem eines anderen liegt: sie bleiben in der
        /// Berechnung unbenutzt.
        /// </summary>
        private void ReportUnusedObjects()
        {
            // An object counts as unused when none of the connections of its first representation
            // lies at a connection outside that representation. An object with no connections is
            // always reported.
            foreach (GraphicObject objekt in DPNI.PipeData.GraphicObjects.Where(objekt => !objekt.Representations[0].Connections.Any(anschluss =>
                DPNI.PipeData.Connections.Except(objekt.Representations[0].Connections).Any(anderer => LiegtAn(anschluss, anderer)))))
            {
                RohrnetzGewerk.MessageLogger.AddInfo(RohrnetzGewerk.Name, string.Format("Das Objekt {0} ist mit keinem anderen verbunden und bleibt in der Berechnung unbenutzt.", objekt.ID));
            }
        }

        private static bool LiegtAn(Connection anschluss, Connection anderer)
        {
            // Positions are compared with Point3d.IsEqualTo, so they match within the geometry
            // library's default tolerance, not exactly.
            return new Point3d(anschluss.Position.X, anschluss.Position.Y, anschluss.Position.Z).IsEqualTo(new Point3d(anderer.Position.X, anderer.Position.Y, anderer.Position.Z));
        }
        #endregion
    }
}
