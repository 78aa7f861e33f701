/*
 * Places a free text entity in the active layout. GetUserInput asks for a point and a string.
 * ExecuteNonInteractive adds a TextEntity at that point, or at a fallback point when none was
 * given. ToCommandString writes both values back as command arguments so the call can be repeated.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using System;
    using ZalroZo.CadApi.Commands;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Markierung;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel.Commands;
    using Teigha.DatabaseServices;
    using Teigha.Geometry;
    using ZalroZo.CadApi.EntityModel;
    using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;
    using Unity;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;

    [CommandRegistration("AddText")]
    public class AddTextCommand : CadApiCommand
    {
        private string _Text = "";
        private Point3d? _Position = null;

        public string Text
        {
            get
            {
                return this._Text;
            }

            set
            {
                this._Text = value;
            }
        }

        public Point3d? Position
        {
            get
            {
                return this._Position;
            }

            set
            {
                this._Position = value;
            }
        }

        public override void ExecuteNonInteractive()
        {
            var layout = this.ZeichnungManager.ActiveLayout;
            // Position is nullable. When it is null the text goes on the X axis, 100 units per
            // character: "Pumpe" (5 characters) lands at (500, 0, 0).
            new TextEntity().AddToLayout(layout, this.Position.HasValue ? this.Position.Value : new Point3d(this.Text.Length * 100, 0, 0), this.Text);
        }

        public override void GetUserInput(ref bool Cancel)
        {
            // Position is read before Text, and both values come straight from the message
            // service. A null point leads to the fallback position at execution time.
            this.Position = this.MessageService.GetPoint("Position: ");
            this.Text = this.MessageService.GetTextString("Text: ");
        }

        public override string ToCommandString()
        {
            // Embedded quotes are doubled, so a"b is written as "a""b". A null Position is
            // formatted as an empty string, which leaves the argument blank.
            return base.ToCommandString() + string.Format(" \"{0}\" {1}", this.Text.Replace("\"", "\"\""), this.Position);
        }
    }
}
