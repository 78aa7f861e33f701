using System.Runtime.CompilerServices;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Gibt das Objektmodell der Zeichnungen im Talrovel-CAD: je Zeichnung ein Repository mit Modellbauer und Einstellungen.
    /// </summary>
    public static class TalrovelCadProvider
    {
        private static readonly ConditionalWeakTable<CadDocument, CadEntityRepository> _repositories = new ConditionalWeakTable<CadDocument, CadEntityRepository>();

        /// <summary>
        /// Die Zeichnung, die im Studio aktiv ist.
        /// </summary>
        public static CadDocument ActiveDocument
        {
            get { return ZalroZoPlugin.Instance.ActiveDocument; }
        }

        /// <summary>
        /// Das Repository der Zeichnung (für jede Zeichnung dasselbe).
        /// </summary>
        public static ICadEntityRepository GetCadEntityRepository(CadDocument cadDocument)
        {
            return _repositories.GetValue(cadDocument, document => new CadEntityRepository(document));
        }

        /// <summary>
        /// Der Modellbauer der Zeichnung.
        /// </summary>
        public static ModelBuilder GetModelBuilder(CadDocument cadDocument)
        {
            return GetCadEntityRepository(cadDocument).ModelBuilder;
        }

        /// <summary>
        /// Der Umsetzer zwischen Grafikobjekten und Objekten.
        /// </summary>
        public static Cad2EntityConverter GetCad2EntityConverter()
        {
            return new Cad2EntityConverter();
        }
    }

    /// <summary>
    /// Das Objektmodell einer Zeichnung: der Modellbauer, die Einstellungen und die Ausführungsbereiche.
    /// </summary>
    public class CadEntityRepository : ICadEntityRepository
    {
        public CadEntityRepository(CadDocument cadDocument)
        {
            Settings = new CadEntitySettings(cadDocument);
            ModelBuilder = new ModelBuilder(cadDocument, Settings);
        }

        public ExecutionScopeFactory ExecutionScopeFactory
        {
            get { return Settings.ExecutionScopeFactory; }
        }

        public ModelBuilder ModelBuilder { get; private set; }

        public CadEntitySettings Settings { get; private set; }
    }
}
