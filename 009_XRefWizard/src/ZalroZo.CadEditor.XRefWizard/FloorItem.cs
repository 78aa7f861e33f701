namespace ZalroZo.CadEditor.XRefWizard
{
    using System.ComponentModel;

    /// <summary>
    /// A class which represents a floor for a CAD drawing.
    /// </summary>
    public class FloorItem : INotifyPropertyChanged
    {
        /// <summary>
        /// A backin field for the <see cref="FloorItem.FloorLabel" /> property.
        /// </summary>
        private string _floorLabel;


        /// <summary>
        /// The property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Gets or sets the floor label.
        /// </summary>
        public string FloorLabel
        {
            get
            {
                return this._floorLabel;
            }

            set
            {
                this._floorLabel = value;
                // Raised on every assignment, even when the label does not change. FloorNumber
                // raises no notification at all.
                this.NotifyPropertyChanged("FloorLabel");
            }
        }


        /// <summary>
        /// Gets or sets the number of the floor in the building (0 is the ground floor, below it negative).
        /// </summary>
        public int FloorNumber { get; set; }


        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="info">The info.</param>
        private void NotifyPropertyChanged(string info)
        {
            // No subscribers means nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
