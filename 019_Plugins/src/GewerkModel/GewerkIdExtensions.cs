namespace ZalroZo.Haustechnik.GewerkModel {
	public static class GewerkIdExtensions {
		public static int ToTalrovelModulId(this GewerkId gewerk) {
			return (int)gewerk;
		}
	}
}
