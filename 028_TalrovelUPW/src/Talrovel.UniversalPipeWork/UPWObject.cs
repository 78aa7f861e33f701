/*
 * UPWObject is one placed symbol of a layer, holding a position, rotation and scale, descriptive
 * data, its connection points and a Selected flag. UPWObjectList adds filtering by class. Equality
 * ignores ID and class: two objects are equal when their symid and the three rounded coordinate
 * triples match. GetHashCode combines the same fields, so equal objects hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.UniversalPipeWork
{
    public class UPWObjectList : List<UPWObject>
    {
        /// <summary>
        /// Matches Class ignoring case. The query is deferred, so it runs against the list's
        /// contents at the time it is enumerated.
        /// </summary>
        public IEnumerable<UPWObject> GetObjects(string cls)
        {
            return this.Cast<UPWObject>().Where(upwObject => string.Compare(upwObject.Class, cls, true) == 0);
        }


    }
    public class UPWObject
    {
        List<UPWConnection> _connectionList = new List<UPWConnection>();
        string id = string.Empty;
		string cls = string.Empty;
        string symid = string.Empty;
        UPWPosition position = new UPWPosition();
        UPWRotation rotation = new UPWRotation();
        UPWScale scale = new UPWScale();
        UPWObjectDataType dataType;
        UPWLayer parent;
        double length;
        int angle45;
        int angle90;
		string technicalData = string.Empty;

        /// <summary>
        /// Coordinates are copied into the object's own position, rotation and scale instances
        /// through their rounding setters.
        /// </summary>
        public UPWObject(UPWLayer parent, string id, string cls, string symid, double x, double y, double z, double rx, double ry, double rz, double sx, double sy, double sz, UPWObjectDataType dataType, double length, int angle45, int angle90, string technicalData)
		{
			this.parent		= parent;
            this.id         = id;
			this.cls        = cls;
            this.symid      = symid;
            this.position.X = x;
            this.position.Y = y;
            this.position.Z = z;
            this.rotation.X = rx;
            this.rotation.Y = ry;
            this.rotation.Z = rz;
            this.scale.X    = sx;
            this.scale.Y    = sy;
            this.scale.Z    = sz;
            this.dataType   = dataType;
            this.length     = length;
            this.angle45    = angle45;
            this.angle90    = angle90;
			this.technicalData	= technicalData;
		}

		public UPWLayer Parent			{ get { return parent; } }

		/// <summary>
		/// This is runtime-only state, set by UPWTrade.SelectObjects and ClearSelection;
		/// UPWDocument.Save does not write it.
		/// </summary>
		public bool Selected { get; set; }

		public List<UPWConnection>	ConnectionList  { get { return this._connectionList; } }
		public string				ID          { get { return this.id; } }
		public string				Class     { get { return this.cls; } }
		public string				SymID       { get { return this.symid; } }
		public UPWPosition			Position    { get { return this.position; } }
		public UPWRotation			Rotation    { get { return this.rotation; } }
		public UPWScale				Scale       { get { return this.scale; } }
		public UPWObjectDataType	DataType    { get { return this.dataType; } }
		public double				Length      { get { return this.length; } }
		public int					Angle45     { get { return this.angle45; } }
		public int					Angle90     { get { return this.angle90; } }
		public string				TechnicalData { get { return this.technicalData; } }

        public override string ToString()
        {
            return string.Format("{0} - [{1}]", this.cls, this.id);
        }





        /// <summary>
        /// A null left side equals only a null right side. Otherwise Equals decides, so a == null
        /// with a non-null a is false.
        /// </summary>
        public static bool operator ==(UPWObject a, UPWObject b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }
        public static bool operator !=(UPWObject a, UPWObject b)
        {
            return !(a == b);
        }

        /// <summary>
        /// For example, two objects with IDs 'A' and 'B' but the same symid, position, rotation and
        /// scale compare equal. The component comparisons use the operators of UPWPosition,
        /// UPWRotation and UPWScale.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            UPWObject other = (UPWObject)obj;
            return other.symid == this.symid && other.position == this.position && other.rotation == this.rotation && other.scale == this.scale;
        }

        public override int GetHashCode()
        {
            return this.symid.GetHashCode() ^ this.position.GetHashCode() ^ this.rotation.GetHashCode() ^ this.scale.GetHashCode();
        }
    }
}
