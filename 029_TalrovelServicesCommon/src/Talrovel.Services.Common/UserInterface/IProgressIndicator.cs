namespace Talrovel.Services.UserInterface
{
    /// <summary>
    /// Indicates that a long-running operation has started, stopped, or to display its incremental progress.
    /// </summary>
    public interface IProgressIndicator
    {
        /// <summary>
        /// Write-only, so callers cannot read the visibility back and must track it themselves.
        /// </summary>
        bool IsVisible { set; }
        bool IsCancelButtonEnabled { get; set; }

        /// <summary>
        /// Long-running work should poll this and stop; the setter lets the cancel action raise it.
        /// </summary>
        bool IsCanceled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether progress is indeterminate.
        /// </summary>
        /// <value>
        ///<c>true</c> if the progress is indeterminate; otherwise, <c>false</c>.
        /// </value>
        bool IsIndeterminate { get; set; }

        /// <summary>
        /// Gets or sets the description of the current method which is executed.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the value of the current progress.
        /// </summary>
        int ProgressValue { get; set; }

        /// <summary>
        /// StartWork's default maximum is 0, which gives no range; such work suits indeterminate
        /// mode.
        /// </summary>
        int ProgressMaximum { get; set; }
        int ProgressMinimum { get; set; }

        /// <summary>
        /// Starts a new work with its description and destinationStepCount.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="progressMaximum">The number of steps of this activity.</param>
        void StartWork(string description = "In Arbeit...",int progressMaximum = 0);

        /// <summary>
        /// <para>Next step.</para>
        /// <para>Allows to change the description.</para>
        /// </summary>
        /// <param name="description">The description.</param>
        void StepNext(string description = null);
    }
}
