namespace Talrovel.ClassicPipeWork
{
	/// <summary>
	/// Text Class
	/// </summary>
	public class CPWText
	{
		/// <summary>
		/// Text
		/// </summary>
		private string text = string.Empty;
		/// <summary>
		/// XPos of text
		/// </summary>
		private int xpos;
		/// <summary>
		/// YPos of text
		/// </summary>
		private int ypos;

		public int XPos
		{
			get{return xpos;}
			set{xpos = value;}
		}

		public int YPos
		{
			get{return ypos;}
			set{ypos = value;}
		}

		public string Text
		{
			get{return text;}
			set{text = value;}
		}

		/// <summary>
		/// The position is not checked against the grid. Texts are saved as "symbol" elements with
		/// id "text".
		/// </summary>
		public CPWText(int xpos, int ypos, string text) 
		{
			this.xpos = xpos;
			this.ypos = ypos;
			this.text = text;
		}
	}

	/// <summary>
	/// List with texts
	/// </summary>
	public class CPWTextList : System.Collections.Generic.List<CPWText>
	{
		public CPWTextList()
		{
		}
	}
}
