/*
 * Two pump modes; CharacteristicLine is zero and the default, DeltaPConstant is one.
 */
namespace Talrovel.SimulationBase.Symbols
{
    public enum PumpMode
    {
        CharacteristicLine = 0,
        DeltaPConstant = 1
    }
}
