/*
 * Plain data holder whose ID, Type and Catalog start as empty strings rather than null, alongside
 * two integer properties and an Image that starts null, all settable.
 */
using System.Drawing;

namespace Talrovel.SimulationBase.DBObjects
{
    public class DBConsumer
    {
		protected string id = string.Empty;
		protected string type = string.Empty;
		protected string catalog = string.Empty;

		public string ID
		{
			get { return id; }
			set { id = value; }
		}
		public string Type
		{
			get { return type; }
			set { type = value; }
		}
		public string Catalog
		{
			get { return catalog; }
			set { catalog = value; }
		}
		public int DN { get; set; }
		public int DNFlag { get; set; }
		public Image Image { get; set; }
    }
}
