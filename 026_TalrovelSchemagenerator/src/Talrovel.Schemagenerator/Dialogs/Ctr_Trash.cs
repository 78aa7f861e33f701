/*
 * Acts as a drop target that deletes dragged floor objects. DragOver and DragDrop both pull the
 * dragged graphic object out of the drag data. A GraphicObject_Trash built on that object's floor
 * handler then decides whether it may be dropped, and on drop the object goes to its floor handler
 * with no target. Drops are refused until OnReceiveData has supplied a TrashData.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Papierkorb: hierhin gezogene Objekte der Etage oder eines Stranges werden gelöscht.
	/// </summary>
	public class Ctr_Trash : UserControl, IReceiver_TrashData
	{
		private TrashData m_Data;

		public Ctr_Trash()
		{
			m_Data = null;
			AllowDrop = true;
			DragOver += Ctr_Trash_DragOver;
			DragDrop += Ctr_Trash_DragDrop;
			Paint += Ctr_Trash_Paint;
		}

		public void OnReceiveData(TrashData data)
		{
			m_Data = data;
			Refresh();
		}

		/// <summary>
		/// Holt das gezogene Grafikobjekt aus den Drag-Daten
		/// </summary>
		private GraphicObject_Base GetDragSource(IDataObject data)
		{
			// Checks three types in this order and returns the first one present; any other
			// payload yields null, so the drop is refused.
			if (data.GetDataPresent(typeof(GraphicObject_Object)))
				return (GraphicObject_Base)data.GetData(typeof(GraphicObject_Object));
			if (data.GetDataPresent(typeof(GraphicObject_Knot_User)))
				return (GraphicObject_Base)data.GetData(typeof(GraphicObject_Knot_User));
			if (data.GetDataPresent(typeof(GraphicObject_Angle_User)))
				return (GraphicObject_Base)data.GetData(typeof(GraphicObject_Angle_User));
			return null;
		}

		private void Ctr_Trash_DragOver(object sender, DragEventArgs e)
		{
			GraphicObject_Base goDragSource = GetDragSource(e.Data);
			if (m_Data != null && goDragSource != null && new GraphicObject_Trash(goDragSource.m_floorHandler).AllowDrop(goDragSource))
				e.Effect = DragDropEffects.Move | DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void Ctr_Trash_DragDrop(object sender, DragEventArgs e)
		{
			GraphicObject_Base goDragSource = GetDragSource(e.Data);
			// The same test as in DragOver, so a drop is only carried out where the Move/Copy
			// effect was offered.
			if (m_Data != null && goDragSource != null && new GraphicObject_Trash(goDragSource.m_floorHandler).AllowDrop(goDragSource))
			{
				// ohne Ziel wird das Objekt vom Bearbeiter seiner Etage gelöscht
				goDragSource.m_floorHandler.OnReceiveDrop(goDragSource, null);
			}
		}

		private void Ctr_Trash_Paint(object sender, PaintEventArgs e)
		{
			// The icon is centred: a 64-pixel-wide control and a 32-pixel icon give x = (64 - 32)
			// / 2 = 16.
			Icon icon = Res__Other_Icons.Trashcan_Empty;
			if (icon != null)
				e.Graphics.DrawIcon(icon, (Width - icon.Width) / 2, (Height - icon.Height) / 2);
		}
	}
}
