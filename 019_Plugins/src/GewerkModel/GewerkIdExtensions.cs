namespace ZalroZo.Haustechnik.GewerkModel {
	public static class GewerkIdExtensions {
		/// <summary>
		/// Die Modul-Id des Gewerks im Talrovel-Berechnungsprogramm.
		/// </summary>
		public static int ToTalrovelModulId(this GewerkId gewerk) {
			// The module id is the enum's underlying integer, so renumbering a GewerkId member
			// changes it.
			return (int)gewerk;
		}
	}
}
