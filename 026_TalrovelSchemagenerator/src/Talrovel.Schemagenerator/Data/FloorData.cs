using System.Collections;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Daten einer Etage: die Grafikobjekte geordnet nach Spalten (je Seite) und Zeilen,
	/// die im Anwenderbereich angezeigten Objekte, Raumbeschriftungen und ein wartender Befehl.
	/// </summary>
	public class FloorData
	{
		/// <summary>
		/// Spalten (Column) je Seite, Index ExposedSides
		/// </summary>
		public ArrayList[] XAxisList;
		/// <summary>
		/// Zeilen (Row), Index 0 ist die unterste Zeile
		/// </summary>
		public ArrayList YAxisList;
		/// <summary>
		/// Objekte, die im Anwenderbereich (Strang) angezeigt werden, je Seite
		/// </summary>
		public ArrayList[] m_nCustomerObjectList;

		public GraphicObject_Start m_goMainStart;

		public int m_nIndexColRight;
		public int m_nIndexColLeft;
		public int m_nIndexRow;

		public string m_strRoomTextLeft;
		public string m_strRoomTextRight;

		/// <summary>
		/// Befehl, der nach einem Drag and Drop auf die Ausführung durch den Bearbeiter wartet
		/// </summary>
		public Command m_waitCommand;
		public GraphicObject_Base m_goWaitCmdGoDrag;
		public GraphicObject_Base m_goWaitCmdGoDrop;

		public FloorData()
		{
			XAxisList = new ArrayList[2];
			m_nCustomerObjectList = new ArrayList[2];
			for (int i = 0; i < 2; i++)
			{
				XAxisList[i] = new ArrayList();
				m_nCustomerObjectList[i] = new ArrayList();
			}
			YAxisList = new ArrayList();
			m_goMainStart = null;
			m_strRoomTextLeft = ResString.strRoomTextLeft;
			m_strRoomTextRight = ResString.strRoomTextRight;
			m_waitCommand = Command.cmdNone;
			m_goWaitCmdGoDrag = null;
			m_goWaitCmdGoDrop = null;
		}

		/// <summary>
		/// Eine Etage ist leer, wenn auf keiner Seite ein Verbraucher (Objekt) steht.
		/// </summary>
		public bool isEmpty()
		{
			for (int i = 0; i < 2; i++)
			{
				foreach (GraphicObject_Base go in m_nCustomerObjectList[i])
				{
					if (go.m_classType == ClassType.Object)
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
