namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    public class CadEntitySettings
    {
    }
}
