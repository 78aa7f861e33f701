/*
 * Carries a log message and the colour it should be shown in as read-only event data, both fixed
 * at construction.
 */
using System;
using System.Drawing;

namespace Talrovel.SimulationBase
{
    public class DCSLogEventArgs : System.EventArgs
    {
        private string message = string.Empty;
        private Color color = Color.Black;

        public string Message
        {
            get { return message; }
        }
        public Color Color
        {
            get { return color; }
        }

        public DCSLogEventArgs(string message, Color color)
        {
            this.message = message;
            this.color = color;
        }
    }
}
