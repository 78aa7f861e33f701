namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
    public interface IBauteilAnbindungsStrategie
    {
        BauteilAnbindungsOptionen BauteilAnbindungsOptionen { get; set; }
    }
}
