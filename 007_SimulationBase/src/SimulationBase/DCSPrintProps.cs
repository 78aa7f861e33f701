/*
 * Holds the print options as public fields and picks which flow paths to print. The Print flags
 * choose report parts. ListType selects the flow path rule, and FpFilter is read only for the List
 * rule.
 */
using System;
using System.Collections.Generic;
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// Einstellungen für den Ausdruck der Simulation.
    /// </summary>
    public class DCSPrintProps
    {
        /// <summary>
        /// IDs der Fließwege für ListType = List, durch ';' oder ',' getrennt.
        /// </summary>
        public string FpFilter = string.Empty;

        /// <summary>
        /// Welche Fließwege gedruckt werden.
        /// </summary>
        public FlowpathListType ListType = FlowpathListType.All;

        /// <summary>
        /// Every part is printed until switched off.
        /// </summary>
        public bool PrintFlowpathes = true;
        public bool PrintOverview = true;
        public bool PrintChangeLog = true;
        public bool PrintProjectState = true;
        public bool PrintPumps = true;
        public bool PrintStaticValveList = true;
        public bool PrintThermValveList = true;

        /// <summary>
        /// Die zu druckenden Fließwege: alle, die mit Meldungen, die durch die kälteste Teilstrecke oder die des Filters.
        /// </summary>
        public IEnumerable<Flowpath> CreateFlowpathList(FlowPathList flowpathes)
        {
            FlowPathList list = new FlowPathList();
            // With flow paths switched off, an empty list is returned whatever ListType says.
            if (!PrintFlowpathes)
                return list;

            // Empty entries are dropped, so ";;" or a trailing separator adds no blank ID; each ID
            // is trimmed below.
            string[] ids = FpFilter.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (Flowpath flowpath in flowpathes)
            {
                switch (ListType)
                {
                    case FlowpathListType.All:
                        list.Add(flowpath);
                        break;
                    case FlowpathListType.Bad:
                        if (flowpath.GetMessages().Count > 0)
                            list.Add(flowpath);
                        break;
                    case FlowpathListType.MinTemp:
                        // Flow paths without a boiler are never selected here.
                        if (flowpath.Boiler != null && flowpath.Sections.Contains(flowpath.Boiler.GetMinTempSection()))
                            list.Add(flowpath);
                        break;
                    case FlowpathListType.List:
                        foreach (string id in ids)
                        {
                            // Case-sensitive. An ID listed twice adds the flow path twice, and the
                            // result follows the input order, not the filter's.
                            if (string.Compare(id.Trim(), flowpath.ID, false) == 0)
                                list.Add(flowpath);
                        }
                        break;
                }
            }
            return list;
        }
    }
}
