/*
 * Serves as the drop receiver for the trash grid, handing the one TrashData object made at
 * construction to the data receiver on each Init and Redraw and ignoring drops and commands.
 */
namespace Talrovel.Schemagenerator
{
	public class Handler_Trash : IDropReceiver
	{
		GridType m_gridType;
		Modul m_Modul;
		TrashData m_data;
		IDropReceiver m_pParentForm;
		IReceiver_TrashData m_DataReceiver;

		public Handler_Trash(IDropReceiver pParentForm, IReceiver_TrashData DataReceiver)
		{
			m_pParentForm = pParentForm;
			m_DataReceiver = DataReceiver;

			m_gridType = GridType.Trash;
			m_data = new TrashData();
			m_Modul = Modul.NONE;
		}

		#region IDropReceiver Members

		public void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver)
		{ }

		public void OnReceiveCommand(Command cmd, int nData1, int nData2)
		{ }

		public void Init(Modul modul)
		{
			// The module is stored before the data is handed over, so GetModul already returns the
			// new module during that call.
			m_Modul = modul;
			m_DataReceiver.OnReceiveData(m_data);
		}

		public GridType GetHandlerGridType()
		{
			return m_gridType;
		}

		public Modul GetModul()
		{
			return m_Modul;
		}

		public void Redraw()
		{
			m_DataReceiver.OnReceiveData(m_data);
		}

		#endregion
	}
}
