using Unity;
using ZalroZo.Haustechnik.Contracts;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Hidden
{
    internal partial class ListAllPipesCommand
    {
        /// <summary>
        /// Der Kontext der Haustechnik (seine Layerverwaltung).
        /// </summary>
        [Dependency]
        public IHaustechnikContext HaustechnikContext { get; set; }
    }
}
