using System.Runtime.Serialization;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Die Optionen des Befehls SmartPipe (Rohrleitung zeichnen).
    /// </summary>
    [DataContract]
    public class SmartPipeOptions : CommandOptionsPipeCreation
    {
    }
}
