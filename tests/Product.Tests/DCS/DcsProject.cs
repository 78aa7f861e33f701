using System;
using System.IO;
using Talrovel.SimulationBase;

namespace Product.Tests.DCS
{
    /// <summary>
    /// The sample DCS project (007_SimulationBase/Example/Schule.dcs): a boiler with three circulation risers and a
    /// cold-water network with forced flushing.
    /// </summary>
    internal static class DcsProject
    {
        /// <summary>
        /// The DCS tests run one after another: the pump sizing tests change the plug-ins' settings and the custom
        /// pump catalogue that every DCSData reads.
        /// </summary>
        public const string Collection = "DCS";

        /// <summary>
        /// The sample must be copied beside the test binaries into a DCS folder.
        /// </summary>
        public static string SampleFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DCS", "Schule.dcs"); }
        }

        /// <summary>
        /// Each call loads a fresh project, so a test can change it without affecting others.
        /// </summary>
        public static DCSData Load()
        {
            DCSData data = new DCSData();
            data.Load(SampleFile);
            return data;
        }
    }
}
