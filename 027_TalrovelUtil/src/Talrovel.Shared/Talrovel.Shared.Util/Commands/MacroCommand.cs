using System.Collections.Generic;
using System.Linq;
using Talrovel.Util.Graphics;

namespace Talrovel.Util.Commands
{
    /// <summary>
    /// Defines a List of Commands. These Commands will be executed all one-by-one when this macro commands execute
    /// is called.
    /// 
    /// The Macro Command has no additional Command.Execute logic, so inheriting macro commands from overriding the 
    /// MacroCommand.Execute behaviour will not do anything, just override the Command.Execute methodfor that.
    /// </summary>
    public class MacroCommand : Command
    {
        //---------------
        // Private Fields
        //----------------
        private List<Command> _Commands;

        //-------------
        // Properties
        //--------------
        /// <summary>
        /// Returns the Commands in a particular MacroCommand
        /// </summary>
        public List<Command> Commands { get { return _Commands; } }

        //--------------
        // public Methods
        //---------------
        /// <summary>
        /// Creates a macro command, meaning a Command that holds some other Commands.
        /// </summary>
        public MacroCommand()
        {
            _Commands = new List<Command>();
        }
        public MacroCommand(string iD, string name, string description, string imageURI) : this()
        {
            ID = iD;
            Name = name;
            Description = description;
            // Only the URI is stored here; the image is loaded the first time Image is read.
            LazyLoadedImage.SetImageUri(imageURI);
        }

        /// <summary>
        /// For each Command in this Macro, Command.Execute() is excecuted in the order the commands occur in the Macro
        /// </summary>
        /// <param name="parameter"></param>
        public override void Execute(object parameter)
        {
            // Every command gets the same parameter, in list order. An exception from one command
            // stops the rest, and commands already run are not undone.
            foreach (var cmd in this.Commands)
            {
                cmd.Execute(parameter);
            }
        }

        public void Add(Command cmd)
        {
            this.Commands.Add(cmd);
        }

        public void AddFirst(Command cmd)
        {
            // Index 0 makes this command run before all commands added earlier.
            this.Commands.Insert(0, cmd);
        }

        public override string ToString()
        {
            // With commands named "A" and "B" this gives "{A;B}"; an empty macro gives "{}".
            var commands = string.Join(";", this.Commands.Select(item => item.Name).ToArray());
            return "{" + commands + "}";

        }
    }
}
