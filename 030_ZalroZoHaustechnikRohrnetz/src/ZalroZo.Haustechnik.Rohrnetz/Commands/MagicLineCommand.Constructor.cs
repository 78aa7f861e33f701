namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using Talrovel.Services.Persistence;
    using ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung;

    public partial class MagicLineCommand
    {
        /// <summary>
        ///     Legt den Befehl mit den Diensten an, die SmartPipe braucht.
        /// </summary>
        public MagicLineCommand(IUserRepository userRepository, BauteilAnbindungsService bauteilAnbindungsService)
            : base(userRepository, bauteilAnbindungsService)
        {
        }
    }
}
