using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using ZalroZo.Engine.Extensions.System.Type;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Kennt alle angemeldeten Befehle und führt sie über ihren Namen aus.
    /// </summary>
    public class StudioCommandManager
    {
        private readonly IUnityContainer _container;
        private readonly Dictionary<string, CommandRegistrationAttribute> _commands =
            new Dictionary<string, CommandRegistrationAttribute>(StringComparer.OrdinalIgnoreCase);

        public StudioCommandManager(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Die Anmeldungen aller bekannten Befehle.
        /// </summary>
        public IEnumerable<CommandRegistrationAttribute> Commands
        {
            get { return _commands.Values; }
        }

        /// <summary>
        /// Meldet jede Befehlsklasse unter den Typen an, die ein <see cref="CommandRegistrationAttribute"/> trägt.
        /// </summary>
        public void RegisterCommands(IEnumerable<Type> types)
        {
            foreach (Type type in types.Where(t => !t.IsAbstract && typeof(StudioCommand).IsAssignableFrom(t)))
            {
                CommandRegistrationAttribute registration = type.GetCustomAttributeExt<CommandRegistrationAttribute>(false);
                if (registration != null)
                {
                    _commands[registration.Name] = registration;
                }
            }
        }

        /// <summary>
        /// Führt den Befehl mit dem angegebenen Namen aus: der Container erzeugt ihn mit seinen Diensten,
        /// dann werden die Eingaben abgefragt und, wenn nicht abgebrochen, der Befehl ausgeführt.
        /// </summary>
        /// <returns><c>false</c>, wenn der Benutzer abgebrochen hat.</returns>
        public bool ExecuteCommand(string name)
        {
            CommandRegistrationAttribute registration;
            if (!_commands.TryGetValue(name, out registration))
            {
                throw new ArgumentException("Der Befehl '" + name + "' ist nicht angemeldet.", "name");
            }

            return ExecuteCommand((StudioCommand)_container.Resolve(registration.CommandType));
        }

        /// <summary>
        /// Führt den Befehl aus: erst werden seine Eingaben abgefragt, dann wird er, wenn nicht abgebrochen, ausgeführt.
        /// </summary>
        /// <returns><c>false</c>, wenn der Benutzer abgebrochen hat.</returns>
        public bool ExecuteCommand(StudioCommand command)
        {
            bool cancel = false;
            command.OnStartingCommand();
            try
            {
                command.GetUserInput(ref cancel);
                if (cancel)
                {
                    return false;
                }
                command.ExecuteNonInteractive();
                return true;
            }
            finally
            {
                command.OnTerminatingCommand();
            }
        }

        /// <summary>
        /// Führt den Befehl der angegebenen Befehlsklasse unter ihrem angemeldeten Namen aus.
        /// </summary>
        /// <returns><c>false</c>, wenn der Benutzer abgebrochen hat.</returns>
        public bool ExecuteCommand(Type commandType)
        {
            return ExecuteCommand(commandType.GetCustomAttributeExt<CommandRegistrationAttribute>(false).Name);
        }
    }
}
