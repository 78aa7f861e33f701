using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Eigentümer einer Schemavorschau (Q_CtrExpandedQuaderArray), erhält deren Mausbewegungen
	/// </summary>
	public interface I_CtrExpandedQuaderParent
	{
		void ReceiveMouseMoveFromCtrExpandedQuaderParent(MouseEventArgs e);
	}
}
