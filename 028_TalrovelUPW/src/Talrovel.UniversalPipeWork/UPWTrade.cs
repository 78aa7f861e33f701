/*
 * A trade is a named list of layers, and UPWTradeList is a list of trades with case-insensitive
 * lookup by ID. The trade's methods flatten its layers: they find objects by ID or class, collect
 * all objects or connections in layer order, and set or clear each object's Selected flag.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;

namespace Talrovel.UniversalPipeWork
{
	public class UPWTradeList : List<UPWTrade>
	{
        /// <summary>
        /// Like the layer lookup, this scans every trade, so the last case-insensitive match wins.
        /// Returns null when none match.
        /// </summary>
        public UPWTrade this[string id]
        {
            get
            {
                UPWTrade trade = null;
                foreach (UPWTrade t in this)
                {
                    if (id.ToUpper() == t.ID.ToUpper())
                        trade = t;
                }
                return trade;
            }
        }
    }
    public class UPWTrade
    {
        UPWLayerList layerList = new UPWLayerList();
        string id = string.Empty;

        public UPWLayerList Layers { get { return this.layerList; } }
        public string ID { get { return this.id; } }

        public UPWTrade(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Returns the first object whose ID matches ignoring case, searching layers in order.
        /// Returns null when none match.
        /// </summary>
        public UPWObject GetObject(string id)
        {
            foreach (UPWLayer layer in this.layerList)
            {
                foreach (UPWObject obj in layer.Objects)
                {
                    if (obj.ID.ToUpper() == id.ToUpper())
                        return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list, so changing it leaves the layers unchanged, though the objects in it
        /// are shared.
        /// </summary>
        public UPWObjectList GetObjects(string cls)
		{
            UPWObjectList list = new UPWObjectList();
			foreach(UPWLayer layer in this.layerList)
			{
                list.AddRange(layer.Objects.GetObjects(cls));
			}
            return list;
		}

        public List<UPWObject> GetAllObjects()
		{
            List<UPWObject> list = new List<UPWObject>();
            foreach (UPWLayer layer in this.layerList)
			{
                list.AddRange(layer.Objects);
			}
            return list;
        }

        public IEnumerable<UPWConnection> GetAllConnections()
        {
            List<UPWConnection> list = new List<UPWConnection>();
            foreach (UPWLayer layer in this.layerList)
            {
                foreach (UPWObject obj in layer.Objects)
                {
                    list.AddRange(obj.ConnectionList);
                }
            }
            return list;
        }

        public override string ToString()
        {
            return string.Format("{0}", this.id);
        }

        /// <summary>
        /// StringCollection.IndexOf compares exactly, so unlike GetObject the IDs must match in
        /// case. Every object not listed is deselected rather than left as it was.
        /// </summary>
        public void SelectObjects(StringCollection ids)
        {
            foreach (UPWLayer layer in this.Layers)
            {
                foreach (UPWObject obj in layer.Objects)
                {
                    obj.Selected = ids.IndexOf(obj.ID) > -1;
                }
            }
        }

        public void ClearSelection()
        {
            foreach (UPWLayer layer in this.Layers)
            {
                foreach (UPWObject obj in layer.Objects)
                {
                    obj.Selected = false;
                }
            }
        }
    }
}
