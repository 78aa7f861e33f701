/*
 * Declares small enums for animation progress and for bar and data display modes.
 */
namespace Talrovel.SimulationBase
{
	public enum AnimationState
	{
		None = 0,
		Running,
		Complete
	}
	public enum DCSBarType
	{
		Volume,
		Pressure
	}

	public enum DCSDataMode
	{
		Normal,
		Disinfect
	}
}
