namespace Talrovel.SimulationBase.Pumps.Sizing
{
    /// <summary>
    /// Art der Auslegung im Herstellerprogramm.
    /// </summary>
    public enum SizingMode
    {
        /// <summary>
        /// Das Programm wählt die Pumpe selbst.
        /// </summary>
        Automatic = 0,

        /// <summary>
        /// Der Anwender wählt die Pumpe im Programm.
        /// </summary>
        Manual = 1
    }
}
