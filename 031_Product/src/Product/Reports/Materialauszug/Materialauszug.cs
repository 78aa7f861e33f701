/*
 * Holds a material extract as positions plus an outline-level count; every property read throws
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.Product.Materialstudie
{
    public class Materialauszug
    {
        public IEnumerable<StücklistenPosition> Material { get { throw new NotImplementedException(); } set { } }
        public int AnzahlGliederungsebenen { get { throw new NotImplementedException(); } set { } }
    }
}
