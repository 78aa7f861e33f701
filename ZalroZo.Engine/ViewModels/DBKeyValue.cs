namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// Der Schlüssel eines Eintrags der erweiterten Daten (<see cref="XDataModel"/>).
    /// </summary>
    public class DBKeyValue
    {
        public DBKeyValue(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }
}
