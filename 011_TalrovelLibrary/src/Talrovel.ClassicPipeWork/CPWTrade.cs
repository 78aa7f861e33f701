namespace Talrovel.ClassicPipeWork
{
	/// <summary>
	/// A Trade class
	/// </summary>
	public class CPWTrade
	{
		private int id;
		public int ID
		{
			get{return id;}
			set{id = value;}
		}

      private CPWLayerList layers = new CPWLayerList();
      public CPWLayerList Layers
		{
			get{return layers;}
		}

		/// <summary>
		/// The ID is not checked for uniqueness. Layers are saved in insertion order.
		/// </summary>
		public CPWTrade(int ID) 
		{
			id = ID;
		}
	}

	/// <summary>
	/// List with Trades
	/// </summary>
	public class CPWTradeList: System.Collections.Generic.List<CPWTrade>
	{
		public CPWTradeList()
		{
		}
	}
}
