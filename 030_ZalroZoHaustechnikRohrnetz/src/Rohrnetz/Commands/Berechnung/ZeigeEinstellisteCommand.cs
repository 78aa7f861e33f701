using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Visibility;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.AcDbExtensionObjects;
using ZalroZo.Haustechnik.Commands.CommandAdapter;
using ZalroZo.Haustechnik.Entities.RohrArten;
using ZalroZo.Haustechnik.Rohrnetz.Contracts;
using ZalroZo.Haustechnik.Rohrnetz.Ui.EinstelllisteView;
using ZalroZo.Rohrnetz;
using ZalroZo.Rohrnetz.Koeffizientenberechnung;
using ZalroZo.Rohrnetz.Verlustberechnung;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    internal class ZeigeEinstellisteCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
        }

        public ZeigeEinstellisteCommand()
        {
        }
    }
}
