/*
 * Wraps a WPF ICommand as a Command with an ID, name, description and image, and always runs and
 * queries it with the parameter fixed at construction. When the wrapped command reports a
 * CanExecute change, the adapter asks WPF to requery, so bound controls refresh their enabled
 * state.
 */
using System.Windows.Input;
using Talrovel.Util.Graphics;
using System;

namespace Talrovel.Util.Commands
{
    public class WpfCommandAdapter : Command
    {
        private object _parameter;
        private ICommand _command;
        public WpfCommandAdapter(string id, string name, string description, ICommand command, object parameter, LazyLoadedImage image)
        {          
            this.ID = id;
            this.Name = name;
            this.Description = description;
            this.LazyLoadedImage = image;

            _command = command;
            // The command must not be null, or construction throws here.
            _command.CanExecuteChanged += new EventHandler(_command_CanExecuteChanged);
            _parameter = parameter;
        }

        private void _command_CanExecuteChanged(object sender, EventArgs e)
        {
            this.OnCanExecuteChanged();
        }

        public override void Execute(object parameter)
        {
            // The argument passed in is ignored; the stored parameter is used instead.
            _command.Execute(_parameter);
        }

        public override bool CanExecute(object parameter)
        {
            return _command.CanExecute(_parameter);
        }
    }
}
