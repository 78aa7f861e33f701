/*
 * View model for a message list that reads its messages straight from the message logger service.
 * The service is looked up through the application controller on every access rather than cached.
 * It also tracks the selected message and offers a property for a clear command.
 */
namespace ZalroZo.UI.WPF.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    using ZalroZo.Engine.Services;
    using ZalroZo.Engine.Services.MessageLogger;
    using ZalroZo.Engine.ViewModels;
    using Unity;
    
    public class MessageViewerViewModel : ViewModelBase
    {
        private Message _selectedMessage;
        private ICommand _clearMessagesCommand;

        public MessageViewerViewModel()
        {
        }

        public IMessageLoggerService Model
        {
            get
            {
                // No field holds the service, so each read of Model or Messages repeats the
                // lookup.
                return ApplicationCore.Current.ApplicationController.FirstOrDefault<IMessageLoggerService>();
            }
        }

        public IEnumerable<Message> Messages
        {
            get
            {
                return Model.Messages;
            }
        }

        public Message SelectedMessage
        {
            get
            {
                return _selectedMessage;
            }
            set
            {
                _selectedMessage = value;
                // Raises the change notification on every set, even when the same message is set
                // again.
                OnPropertyChanged();
            }
        }

        public ICommand ClearMessagesCommand
        {
            get
            {
                return _clearMessagesCommand;
            }
            set
            {
                _clearMessagesCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Clearing goes through the service, which owns the message list.
        /// </summary>
        private void ClearMessages()
        {
            Model.Clear();
        }
    }
}
