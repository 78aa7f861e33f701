/*
 * Holds a symbol's identifier and direction, plus an optional length and two optional angles,
 * where -1 means unset. The two-argument constructor marks all three as unset. Length and the
 * angles are read-only after construction, while ID and Direction can change.
 */
namespace Talrovel.ClassicPipeWork
{
	/// <summary>
	/// Class for a symbol
	/// </summary>
	public class CPWSymbol
	{
		/// <summary>
		/// ID of symbol
		/// </summary>
		private string id = string.Empty; 
      /// <summary>
		/// Direction of symbol
		/// </summary>
		private int direction;
		public string ID
		{
			get{return id;}
			set{id = value;}
		}

		public int Direction
		{
			get{return direction;}
			set{direction = value;}
		}

		private double length;
		public double Length
		{
			get{return length;}
		}

		private int angle45;
		public int Angle45
		{
			get{return angle45;}
		}

		private int angle90;
		public int Angle90
		{
			get{return angle90;}
		}

		public CPWSymbol(string id, int direction)  
		{
			this.id = id;
			this.direction = direction;
			// The -1 values match the checks that make SaveToFile omit these attributes.
			length = -1;
			angle45 = -1;
			angle90 = -1;
		}

		public CPWSymbol(string id, int direction, double length, int angle45, int angle90) 
		{
			this.id = id;
			this.direction = direction;
			this.length = length;
			this.angle45 = angle45;
			this.angle90 = angle90;
		}
	}
}
