/*
 * Bit flags for a layer's state, with opposite states on separate bits; ReadyForInsert combines
 * Current, Visible, Unlocked and UnFrozen into 0x53.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using ZalroZo.CadApi;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalroZo.CadApi
{
	[Flags]
	public enum LayerState
	{
		Current = 0x01,
		Visible = 0x02,
		Invisible = 0x04,
		Locked = 0x08,
		Unlocked = 0x10,
		Frozen = 0x20,
		UnFrozen = 0x40,
		ReadyForInsert = Current | Visible | Unlocked | UnFrozen
	};
}
