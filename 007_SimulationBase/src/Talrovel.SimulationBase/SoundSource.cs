/*
 * Two kinds of sound origin; with implicit numbering File is 0 and Resource is 1.
 */
namespace Talrovel.SimulationBase
{
    public enum SoundSource
    {        
        File,
        Resource
    }
}
