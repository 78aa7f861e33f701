/*
 * Names the media; GESCHOSS through NGG each take a distinct single bit, so they can be
 * OR-combined and tested with masks.
 */
namespace Talrovel.Schemagenerator
{
	public enum Medium
	{
		GESCHOSS = 1,
		TWK = 2,
		TWW = 0x4,
		TWZ = 0x8,
		HZV = 0x10,
		HZR = 0x20,
		AWS = 0x40,
		AWR = 0x80,
		AWL = 0x100,
		AWM = 0x200,
		AWD = 0x400,
		NGG = 0x800,
		TEXT = 5096,
		NONE = 10192,
	}
}
