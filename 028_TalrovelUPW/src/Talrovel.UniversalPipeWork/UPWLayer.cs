/*
 * A layer is a named list of objects, and UPWLayerList adds a case-insensitive lookup of layers by
 * ID.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.UniversalPipeWork
{
    public class UPWLayerList : List<UPWLayer>
    {

        /// <summary>
        /// Scans the whole list without stopping, so if two layers share an ID ignoring case, the
        /// last one is returned. Returns null when none match.
        /// </summary>
        public UPWLayer this[string id]
        {
            get
            {
                UPWLayer layer = null;
                foreach (UPWLayer l in this)
                {
                    if (id.ToUpper() == l.ID.ToUpper())
                        layer = l;
                }
                return layer;
            }
        }
           

    }
    public class UPWLayer
    {
        UPWObjectList objectList = new UPWObjectList();
        string id = string.Empty;

        public UPWObjectList Objects { get { return this.objectList; } }
        public string ID { get { return this.id; } }

        public UPWLayer(string id)
        {
            this.id = id;
        }

        public override string ToString()
        {
            return string.Format("{0}", this.id);
        }
    }
}
