/*
 * Holds one connection point of a UPWObject: a position rounded to three decimals by UPWPosition,
 * a type, a layertypes string and a geoheight. UPWDocument.Load builds these from connection
 * elements, and Save writes the same fields back.
 */
using System;

namespace Talrovel.UniversalPipeWork
{
    public class UPWConnection
    {
        UPWPosition		position = new UPWPosition();
		UPWObject		parent = null;
		string			type = string.Empty;
        string          layertypes = string.Empty;
        double geoheight;

		/// <summary>
		/// The coordinates go through the UPWPosition setters, so for example x = 1.23456 is stored
		/// as 1.235.
		/// </summary>
		public UPWConnection(UPWObject parent, double x, double y, double z, string type, string layertypes, double geoheight)
		{
			this.parent = parent;
			this.position.X = x;
			this.position.Y = y;
			this.position.Z = z;
			this.type = type;
            this.layertypes = layertypes;
            this.geoheight = geoheight;
		}

		public UPWObject Parent { get { return this.parent; } }
		public UPWPosition Position { get { return this.position; } }
		public string Type { get { return this.type; } }
        public string Layertypes { get { return this.layertypes; } }
        public double Geoheight { get { return this.geoheight; } }
		public override string ToString()
		{
			return string.Format("{0}", this.type);
		}
    }
}
