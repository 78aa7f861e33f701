using Talrovel.Util.ToolBars.ToolBarControls;

namespace Talrovel.Util.Factories
{
    /// <summary>
    /// Runs toolbar items.
    /// </summary>
    public class ToolBarFactory
    {
        private static ToolBarFactory _instance;

        public static ToolBarFactory Instance
        {
            get { return _instance ?? (_instance = new ToolBarFactory()); }
        }

        /// <summary>
        /// Runs the command of the item, if it is a button whose command can run now.
        /// </summary>
        public void InVokeToolBarItem(ToolBarControl item)
        {
            var button = item as ToolBarButton;
            if (button != null && button.FullCommand != null && button.FullCommand.CanExecute(null))
                button.FullCommand.Execute(null);
        }
    }
}
