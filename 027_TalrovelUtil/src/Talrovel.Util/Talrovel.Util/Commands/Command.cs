using System;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Talrovel.Util.Graphics;


namespace Talrovel.Util.Commands
{
    /// <summary>
    /// Base Class for all commands
    /// </summary>
    public abstract class Command : ICommand
    {
        #region Properties
        /// <summary>
        /// ID of the command, used for command finding in registers etc
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Name of the Command.
        /// Note that Commands might register twice for areas where they are displayed and areas for which 
        /// they are executed
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description, used for tooltips etc.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Small image for the command, may be used for button display etc.
        /// </summary>
        public virtual ImageSource Image
        {
            get
            {
                // A derived class that sets LazyLoadedImage to null gets a null Image instead of
                // an exception.
                return (LazyLoadedImage != null) ? LazyLoadedImage.Image : null;
            }

            // Assigned values are dropped; derived classes override Image to supply their own.
            set { }
        }
        /// <summary>
        /// Until a URI is set, loading fails inside LoadImage, so Image yields null.
        /// </summary>
        protected LazyLoadedImage LazyLoadedImage = new LazyLoadedImage();
        #endregion

        #region public Methods
        /// <summary>
        /// ID, Name and Description stay null, so ToString also returns null.
        /// </summary>
        protected Command()
        { }

        /// <summary>
        /// Creates a command that will load its image (later) from a ressource assembly embedded image
        /// itself an action must be defined and overridden for you
        /// </summary>
        /// <param name="iD"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="imageURI"></param>
        protected Command(string iD, string name, string description, string imageURI)
        {
            ID = iD;
            Name = name;
            Description = description;
            LazyLoadedImage.SetImageUri(imageURI);
        }

        public override string ToString()
        {
            return this.Name;
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            // CommandManager holds RequerySuggested handlers weakly, so a subscriber must keep its
            // own reference to the delegate or it may stop being called.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }



        public abstract void Execute(object parameter);
        protected void OnCanExecuteChanged()
        {
            // This requeries every command in the application, not only this one.
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion

    }//end public abstract class Command : ICommand

    //---------------------------------------
    //Derrived Commands
    //---------------------------------------

    /// <summary>
    /// A Command Collection defines a collection of Commands. This can be used to create lists of 
    /// available commands
    /// Also defining a set of Commands into an CommandCollection might later be used for macro implementations.
    /// </summary>
    public class CommandCollection : MacroCommand, System.Collections.Generic.IEnumerable<Command>
    {
        /// <summary>
        /// Does not execute any of the Commands in this CommandCollection
        /// </summary>
        /// <param name="parameter"></param>
        public override void Execute(object parameter)
        {
        }

        /// <summary>
        /// Returns an enumerator over all the Commands in this CommandCollection
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerator<Command> GetEnumerator()
        {
            return this.Commands.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.Commands.GetEnumerator();
        }
    }


}//end namespace Shared.Util.Commands
