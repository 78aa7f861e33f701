using System.Windows.Media;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Die Eingabebox des Studios: zeigt die Eingabe über den Dialogdienst in der InputBoxControl
    /// (<see cref="InputBoxViewModel"/>).
    /// </summary>
    public class InputBox : IInputBox
    {
        public string GetFileName(string prompt = "Eingabe", string title = "Hinweis", ImageSource image = null, string defaultText = "")
        {
            return GetString(prompt, title, image, defaultText);
        }

        /// <returns>Die Eingabe, <c>null</c>, wenn der Benutzer abbricht.</returns>
        public string GetString(string prompt = "Eingabe", string title = "Hinweis", ImageSource image = null, string defaultText = "")
        {
            var viewModel = new InputBoxViewModel { DisplayName = title, Prompt = prompt, Text = defaultText };
            return viewModel.ShowDialog() == true ? viewModel.Text : null;
        }
    }
}
