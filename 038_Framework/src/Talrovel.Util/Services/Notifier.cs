/*
 * Builds a small topmost tool window that does not take focus and shows the wrapped message with
 * one button per command name. The window closes itself after the given time. A DispatcherTimer
 * drives the timed close, and closing the window by any route stops the timer. Any button closes
 * the window first and then runs every action in commands, so all buttons do the same thing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Talrovel.Util.Services
{
    /// <summary>
    /// Shows a short notification with buttons for commands (such as undo); it closes by itself.
    /// </summary>
    public class Notifier
    {
        /// <summary>
        /// Shows the message (at most maxLines lines) for the given milliseconds. Each command name
        /// gives a button; a button runs all actions, in order, and closes the notification.
        /// </summary>
        public void Notify(string message, int maxLines, int milliseconds, string[] commandNames, Action[] commands)
        {
            var panel = new StackPanel { Margin = new Thickness(8) };
            var text = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, TextTrimming = TextTrimming.CharacterEllipsis, MaxWidth = 300 };
            // Caps the text at maxLines lines. With a font size of 12 and a line spacing factor of
            // 1.2, maxLines 3 gives 43.2 device-independent units, and text past that is cut off.
            text.MaxHeight = maxLines * text.FontSize * text.FontFamily.LineSpacing;
            panel.Children.Add(text);

            var window = new Window
                             {
                                 Content = panel,
                                 SizeToContent = SizeToContent.WidthAndHeight,
                                 WindowStyle = WindowStyle.ToolWindow,
                                 ResizeMode = ResizeMode.NoResize,
                                 ShowInTaskbar = false,
                                 ShowActivated = false,
                                 Topmost = true,
                                 WindowStartupLocation = WindowStartupLocation.CenterScreen
                             };

            foreach (string commandName in commandNames)
            {
                var button = new Button { Content = commandName, Margin = new Thickness(0, 4, 0, 0) };
                button.Click += (sender, e) =>
                                    {
                                        window.Close();
                                        foreach (Action command in commands)
                                            command();
                                    };
                panel.Children.Add(button);
            }

            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (sender, e) =>
                              {
                                  timer.Stop();
                                  window.Close();
                              };
            // Stops the timer when the window closes through a button or by the user, so no tick
            // comes later for a window already closed.
            window.Closed += (sender, e) => timer.Stop();
            timer.Start();
            window.Show();
        }
    }
}
