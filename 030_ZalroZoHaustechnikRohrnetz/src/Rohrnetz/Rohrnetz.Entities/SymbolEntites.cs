namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
}
