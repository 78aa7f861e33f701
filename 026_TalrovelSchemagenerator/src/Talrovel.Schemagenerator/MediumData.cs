using System.Drawing;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Diese Klasse beinhaltet die Informationen für die Anzeige für den Leitungsverlauf.
	/// </summary>
	public class MediumData
	{
		private Color m_color;

		/// <summary>
		/// The color can only be set here because the property has no setter.
		/// </summary>
		public MediumData(Color color)
		{
			m_color = color;
		}
		public Color Color
		{
			get{return m_color;}
		}
	}
}
