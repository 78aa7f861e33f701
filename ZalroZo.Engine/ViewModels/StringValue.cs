namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// Der Textwert eines Eintrags der erweiterten Daten (<see cref="XDataModel"/>).
    /// </summary>
    public class StringValue
    {
        public StringValue(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
