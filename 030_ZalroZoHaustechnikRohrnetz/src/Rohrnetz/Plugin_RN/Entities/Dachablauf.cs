using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Ein Dachablauf der Dachentwässerung (ein Bauteil des Abwasser-Rohrnetzes).
    /// </summary>
    [CadEntityRegistration("Dachablauf", "Dachablauf")]
    public class Dachablauf : RohrnetzEntity
    {
    }
}
