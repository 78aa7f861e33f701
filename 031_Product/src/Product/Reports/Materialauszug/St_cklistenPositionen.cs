/*
 * Defines the Materialstudie StücklistenPosition with four outline-level properties, and
 * Vorbemerkung adding VorbemerkungsText; every property read throws NotImplementedException.
 */
using System;

namespace Talrovel.Product.Materialstudie
{
    public class StücklistenPosition
    {
        public int Gliederungsebene1 { get { throw new NotImplementedException(); } set { } }
        public int Gliederungsebene2 { get { throw new NotImplementedException(); } set { } }
        public int Gliederungsebene3 { get { throw new NotImplementedException(); } set { } }
        public int Gliederungsebene4 { get { throw new NotImplementedException(); } set { } }
    }

    public class Vorbemerkung : StücklistenPosition
    {
        public int VorbemerkungsText { get { throw new NotImplementedException(); } set { } }
    }
}
