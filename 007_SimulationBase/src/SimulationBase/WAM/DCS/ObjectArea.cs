/*
 * Pairs two integer coordinate pairs with an arbitrary object, and collects such entries in a
 * plain list type that adds nothing to the base list.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.SimulationBase
{
    #region ObjektFlaeche

    internal class ObjectArea
    {
        /// <summary>
        /// The four coordinates are public mutable fields stored exactly as passed, with no
        /// ordering or validation between the two pairs.
        /// </summary>
        public int x1;
        public int y1;
        public int x2;
        public int y2;
        public object Object;

        public ObjectArea(int x1, int y1, int x2, int y2, object Object)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.Object = Object;
        }
    }

    #endregion;

    #region ObjektFlaechenListe

    internal class ObjectAreaList : List<ObjectArea>
    { 
        
    }

    #endregion
}
