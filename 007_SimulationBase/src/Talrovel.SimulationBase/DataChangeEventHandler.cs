/*
 * Delegate with the standard sender and EventArgs parameters; the System import supplies
 * EventArgs.
 */
using System;

namespace Talrovel.SimulationBase
{
    public delegate void DataChangeEventHandler(object sender, EventArgs e);
}
