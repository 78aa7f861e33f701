namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    public class ModelBuilder
    {
    }
}
