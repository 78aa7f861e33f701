/*
 * Interface for linking a component connection to a pipe segment: settable options, a CanConnect
 * check and ErstelleAnbindung, which works on a CadDocument and returns a RohrsegmentEntity.
 */
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
    public interface IBauteilAnbindungsStrategie
    {
        BauteilAnbindungsOptionen BauteilAnbindungsOptionen { get; set; }

        bool CanConnect(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr);

        RohrsegmentEntity ErstelleAnbindung(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument);
    }
}
