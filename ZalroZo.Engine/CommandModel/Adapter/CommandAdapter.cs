namespace ZalroZo.Engine.CommandModel.Adapter
{
    /// <summary>
    /// Entscheidet für eine Gruppe von Befehlen, ob sie im aktuellen Zustand ausgeführt werden können
    /// (z.B. nur in einem Grundriss).
    /// </summary>
    public abstract class CommandAdapter
    {
        public virtual bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
