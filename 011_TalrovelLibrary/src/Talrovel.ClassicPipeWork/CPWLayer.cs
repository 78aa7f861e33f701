/*
 * Holds one layer: a grid of symbols indexed [x,y], whose size is fixed at construction, plus a
 * separate list of free texts. Reads outside the grid return null and writes outside it are
 * ignored, so an empty cell and an out-of-range cell look the same to callers.
 */
namespace Talrovel.ClassicPipeWork
{
	/// <summary>
	/// Class for a layer
	/// </summary>
	public class CPWLayer
	{
		private int id;
		public int ID
		{
			get{return id;}
			set{id = value;}
		}

		private CPWTextList textList = new CPWTextList();
		public CPWTextList TextList
		{
			get{return textList;}
		}

		private CPWSymbol[,] symbols;

		public CPWLayer(int ID, int XSize, int YSize) 
		{
			this.id = ID;
			// A negative size throws OverflowException; a zero size makes every access fall
			// outside the grid.
			symbols = new CPWSymbol[XSize,YSize];
		}

		public CPWSymbol GetSymbol(int x, int y)
		{
			if(x < symbols.GetLength(0) && y < symbols.GetLength(1) && x >= 0 && y >= 0)
				return symbols[x,y];
			else
				return null;
		}

		public void SetSymbol(int x, int y, CPWSymbol symbol)
		{
			if(x < symbols.GetLength(0) && y < symbols.GetLength(1) && x >= 0 && y >= 0)
				symbols[x,y] = symbol;
		}
	}

	/// <summary>
	/// List with layers
	/// </summary>
	public class CPWLayerList : System.Collections.Generic.List<CPWLayer>
	{
		public CPWLayerList()
		{
		}
	}
}
