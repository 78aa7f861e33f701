/*
 * Draws one pipe line from two clicked points and turns it into a pipe segment when the command
 * ends. OnStartingCommand must run before GetUserInput because GetUserInput writes the height and
 * prompts into CommandOptions. In "PPS" drawing mode the user also picks an existing pipe. Its ID
 * and last support point are kept, and ExecuteNonInteractive later reloads that pipe to connect
 * its support points with a chamfer. OnTerminatingCommand creates the entity from the drawn line
 * and attaches components through the BauteilAnbindungsService.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel.Commands;
    using ZalroZo.Haustechnik.Commands;
    using ZalroZo.Haustechnik.Contracts;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using ZalroZo.Haustechnik.Rohrnetz.Properties;
    using ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung;
    using ZalroZo.CadApi.DocumentHandling;
    using ZalroZo.CadApi.GraphicPrimitives;
    using Talrovel.Services.Persistence;
    using ZalroZo.CadApi.Authoring;
    using Teigha.Geometry;

    [CommandRegistration("SmartPipe")]
    public class SmartPipeCommand : CadEntityCommand
    {
        /// <summary>
        ///     Legt einen neuen, nicht abschliessbaren Befehl an.
        /// </summary>
        public SmartPipeCommand(IUserRepository userRepository, BauteilAnbindungsService bauteilAnbindungsService)
        {
            this._UserRepository = userRepository;
            this._BauteilAnbindungsService = bauteilAnbindungsService;
            // If the setting is missing, the value falls back to "PPS", which turns on the height
            // pick and the chamfer step.
            this._DrawingType = this._UserRepository.SharedConfiguration.ReadString("Drawing", "Type", "PPS");
            // With no selected layer, the null-conditional leaves LayerID null, and the line is
            // then created with that null layer id.
            this.LayerID = ComponentInterface.Instance.Resolve<IHaustechnikContext>().AktivesGewerk.SelectedLayer?.CadLayerID;
        }

        /// <summary>
        /// No null check guards this property in GetUserInput or ExecuteNonInteractive, so it must
        /// be set by OnStartingCommand or by a subclass.
        /// </summary>
        public SmartPipeOptions CommandOptions { get; set; }

        public string LayerID { get; set; }

        public Point3d? StartPoint { get; set; }

        /// <summary>
        ///     Startet die Durchführung des Befehls als erstes Remote Command und damit auf dem zentralen Server der Applikation.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            this.FaseVerbindungZuVorherigemRohrWennNötig();
        }

        /// <summary>
        ///     Ermöglicht die Interaktion mit dem Anwender, bevor die Durchführung des Befehls an die Applikationsserver
        ///     übergeben wird.
        /// </summary>
        /// <param name="Cancel">
        ///     Wert, der in der überschriebenen Methode abgefragt werden kann, um einen Befehlsabbruch
        ///     herbeizuführen.
        /// </param>
        public override void GetUserInput(ref bool Cancel)
        {
            // Startstützpunkt soll winkelgerecht eingegeben werden
            var cursor = this.GetPoint(CadApplication.GetLocalizedCommandName("PipeCreation.Message.Point.Start"));
            if (cursor == null)
            {
                Cancel = true;
                return;
            }

            this.StartPoint = cursor.CachedPoint;
            // The start point's Z becomes the option height.
            this.SetCommandOptionsFromStartObject(cursor.CachedPoint);

            // The end point is requested relative to the start point, and cancelling it aborts the
            // command.
            var endpoint = this.GetNextPoint(this.StartPoint.Value, CadApplication.GetLocalizedCommandName("PipeCreation.Message.Point.End"));

            if (endpoint == null)
            {
                Cancel = true;
                return;
            }

            this._LineEndPoint = endpoint.CachedPoint;
            this._CreatedLine = new CadLine(this.LayerID, this.StartPoint.Value, endpoint.CachedPoint);
            // Only a transient preview is drawn here; the persistent entity is created in
            // OnTerminatingCommand.
            DrawableAction.DrawTransientEntity(this._CreatedLine, CadTransactionHelper.BlockTransactionType.Current);

            // An exact, case-sensitive comparison with the configured drawing type.
            if (this._DrawingType == "PPS")
            {
                var pickResult = this.QueryForEntity("Bitte Höhe wählen");
                if (pickResult == null)
                {
                    Cancel = true;
                    return;
                }

                // Any other entity type neither cancels nor records a predecessor, so
                // ExecuteNonInteractive later skips the chamfer.
                if (pickResult is RohrsegmentEntity)
                {
                    RohrsegmentEntity r = (RohrsegmentEntity)pickResult;
                    // The picked pipe takes over the new line's layer and color only when their
                    // layers differ.
                    if ((this._CreatedLine != null) && (this._CreatedLine.LayerID != r.LayerID))
                    {
                        r.LayerID = this._CreatedLine.LayerID;
                        r.Color = this._CreatedLine.Color;
                    }

                    this._VorherigesRohrId = r.ID;
                    // The last support point is read inside a transient transaction and later
                    // serves as the chamfer position.
                    this._VorherigerStuetzpunkt = r.LetzterStuetzpunkt(CadTransactionHelper.BlockTransactionType.Transient);
                }
            }

            Cancel = false;
        }

        /// <summary>
        ///     Führt die durch diesen Befehl definierte Aktion beim Start dieses Befehls aus.
        /// </summary>
        public override void OnStartingCommand()
        {
            this.CommandOptions = new SmartPipeOptions();
        }

        /// <summary>
        /// Wird beim Beenden des PipeCreationssbefehls gecalled: die Bauteile, die automatisch angebunden werden, werden an
        /// das gezeichnete Rohr angebunden.
        /// </summary>
        public override void OnTerminatingCommand()
        {
            // The line is null when GetUserInput was cancelled before the end point was given, and
            // then nothing is created.
            if (this._CreatedLine == null)
            {
                return;
            }

            var rohr = (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(this._CreatedLine);
            this._BauteilAnbindungsService.ErstelleAnbindungen(new List<RohrsegmentEntity> { rohr }, this.CadDocument, new BauteilAnbindungsOptionen());
        }

        public override string ToCommandString()
        {
            // Appends a fixed text to the base command string.
            return base.ToCommandString() + " " + "Startpunkt auslesen()";
        }

        private void FaseVerbindungZuVorherigemRohrWennNötig()
        {
            if (this._DrawingType != "PPS")
            {
                return;
            }

            // Both the ID and the support point must be set; they are set together only after a
            // pipe was picked in PPS mode.
            if (this._VorherigesRohrId == null || this._VorherigerStuetzpunkt == null)
            {
                // Wir fasen oder verbinden nur, wenn ein Vorgängerrohr existiert.
                return;
            }

            // Overwrites the options before the chamfer: no stroke angle, absolute placement, an
            // open line and direction 0.
            this.CommandOptions.StrokeAngle = 0;
            this.CommandOptions.Absolutansatz = true;

            this.CommandOptions.Geschlossen = false;
            this.CommandOptions.Richtung = 0;

            // Blocks on the asynchronous load. A result that is not a RohrsegmentEntity, null
            // included, is silently ignored.
            var e = this.EntityModelController.LoadEntityAsync(this._VorherigesRohrId).GetAwaiter().GetResult();
            if (e is RohrsegmentEntity r)
            {
                RohrsegmentEntity.FaseVerbindeStuetzpunkte(r, this._VorherigerStuetzpunkt.Value);
            }
        }

        private void SetCommandOptionsFromStartObject(Point3d startPoint)
        {
            this.CommandOptions.Höhe = startPoint.Z;

            // set long Message
            this.CommandOptions.CommandModeMessageLines = new List<string> { CadApplication.GetLocalizedCommandName("PipeCreation.Message.Long") };

            // set prompt for the lenght option
            var lengthOption = this.CommandOptions.GetOption("Länge");
            // The "Länge" option is dereferenced directly, so CommandOptions must provide it.
            lengthOption.InquirePrompt = CadApplication.GetLocalizedCommandName("PipeCreation.Message.Prompt.Length");
        }

        protected readonly Talrovel.Services.Persistence.IUserRepository _UserRepository;

        /// <summary>
        /// Created in GetUserInput and turned into a pipe entity in OnTerminatingCommand.
        /// </summary>
        private CadLine _CreatedLine;

        private readonly BauteilAnbindungsService _BauteilAnbindungsService;

        /// <summary>
        /// Read once in the constructor; "PPS" enables the predecessor pick and the chamfer.
        /// </summary>
        private string _DrawingType;

        private Point3d _LineEndPoint;

        /// <summary>
        /// Set together with the support point only when a RohrsegmentEntity is picked.
        /// </summary>
        private string _VorherigesRohrId;

        private Point3d? _VorherigerStuetzpunkt;
    }
}
