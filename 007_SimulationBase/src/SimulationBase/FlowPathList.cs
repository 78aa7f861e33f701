/*
 * Holds Flowpath objects, writes them under a "flowpathlist" XML element, rebuilds them from one,
 * and returns a copy ordered by ID. Writing passes each item to Flowpath.WriteXml under the new
 * element. Reading clears the list and builds one Flowpath per child node, using the same data,
 * boiler, force-flow base and section list for every node.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Talrovel.SimulationBase
{
    public class FlowPathList : List<Flowpath>
    {
        public void WriteXml(XmlNode parent)
        {
            XmlDocument xdoc = parent.OwnerDocument;
            XmlElement node = xdoc.CreateElement("flowpathlist");
            foreach (Flowpath flowpath in this)
            {
                flowpath.WriteXml(node);
            }
            parent.AppendChild(node);
        }

        public void ReadXml(DCSData data, Symbols.Boiler boiler, ForceFlowBase ffBase, XmlNode parent, SectionList slist)
        {
            // Clearing first makes a read replace the contents. If no "flowpathlist" child exists,
            // the list is left empty.
            Clear();
            XmlNode node = parent.SelectSingleNode("flowpathlist");
            if (node != null)
            {
                foreach (XmlNode ffNode in node.ChildNodes)
                {
                    Add(new Flowpath(data, boiler, ffBase, ffNode, slist)); 
                }
            }
        }

        /// <summary>
        /// Function consider that the flowpaths in the collection have number IDs. 
        /// The function creates a sorted list. First numbers do compare numeric then alfa numeric. 
        /// Basic Sort aglorithm
        /// </summary>
        public FlowPathList CreateSortedFlowpathList()
        {
            // Sorting works on a copied array, so this list keeps its order. The returned list
            // holds the same Flowpath references.
            Flowpath[] flowpaths = this.ToArray();

            //
            // Basic Sort aglorithm
            //
            for (int j = 0; j < flowpaths.Length; j++)
            {
                // The bound stops at Length-1 so that i+1 stays in range. An empty or single-item
                // array makes no swaps.
                for (int i = 0; i < flowpaths.Length-1 ; i++)
                {
                    int value1 = 0;
                    int value2 = 0;
                    // When both IDs parse as Int32 they compare numerically. Otherwise string
                    // CompareTo decides, so IDs "10" and "9" swap because 10 > 9, whereas string
                    // order would keep them as they are.
                    if (Int32.TryParse(flowpaths[i].ID, out value1) && Int32.TryParse(flowpaths[i+1].ID, out value2))
                    {
                        if (value1 > value2)
                        {
                            Flowpath temp = flowpaths[i];
                            flowpaths[i] = flowpaths[i + 1];
                            flowpaths[i+1] = temp;
                        }
                    }
                    else
                    {
                        if (flowpaths[i].ID.CompareTo(flowpaths[i + 1].ID) > 0)
                        {
                            Flowpath temp = flowpaths[i];
                            flowpaths[i] = flowpaths[i + 1];
                            flowpaths[i + 1] = temp;
                        }
                    }
                }           
            }

            FlowPathList newFlowpathList = new FlowPathList();
            foreach (Flowpath fp in flowpaths)
                newFlowpathList.Add(fp);

            return newFlowpathList;
        }
    }
}
