namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Art der Hervorhebung/Bearbeitung einer Teilstrecke
	/// </summary>
	public enum EditModus
	{
		INIT,
		SINGLEEDIT,
		MULTIEDIT
	}
}
