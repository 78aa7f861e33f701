/*
 * Three direction values with fixed integer codes: Output 0, Input 1, Neutral 2.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public enum Direction
    {
        Output = 0,
        Input = 1,
        Neutral = 2,
    }
}
