namespace ZalroZo.CadEditor.XRefWizard
{
    using System.ComponentModel;
    using ZalroZo.CadApi.GraphicPrimitives;
    using Teigha.Geometry;

    /// <summary>
    /// A class which represents a drawing in XRefWizard library.
    /// </summary>
    public class DrawingItem : INotifyPropertyChanged
    {
        /// <summary>
        /// The full name of a drawing.
        /// </summary>
        private string _fileName;


        /// <summary>
        /// A backing field for the <see cref="DrawingItem.Name" /> property.
        /// </summary>
        private string _name;


        /// <summary>
        /// A backing field for the <see cref="DrawingItem.IsValid" /> property.
        /// </summary>
        private bool _isValid;


        /// <summary>
        /// A backing field for the <see cref="DrawingItem.BoundingBox" /> property.
        /// </summary>
        private BoundingBox _boundingBox;


        /// <summary>
        /// A backing field for the <see cref="DrawingItem.InsertPosition" /> property.
        /// </summary>
        private Point3d _insertPosition;


        /// <summary>
        /// A backing field for the <see cref="DrawingItem.Floor" /> property.
        /// </summary>
        private FloorItem _floor;


        /// <summary>
        /// The property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Gets or sets the full name of a drawing.
        /// </summary>
        public string FileName
        {
            get
            {
                return this._fileName;
            }

            set
            {
                // Only Floor raises PropertyChanged. Changes to FileName, Name, IsValid,
                // BoundingBox and InsertPosition are not announced.
                this._fileName = value;
            }
        }


        /// <summary>
        /// Gets or sets the name of a drawing.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether drawing is valid or not.
        /// </summary>
        public bool IsValid
        {
            get 
            {
                return this._isValid;
            }

            set
            {
                this._isValid = value;
            }
        }


        /// <summary>
        /// Gets or sets the bounding box.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get
            {
                return this._boundingBox;
            }

            set
            {
                this._boundingBox = value;
            }
        }


        /// <summary>
        /// Gets or sets the insert position.
        /// </summary>
        public Point3d InsertPosition
        {
            get
            {
                return this._insertPosition;
            }

            set
            {
                // XRefModel.InsertBlocks reads Point3d.Origin as "no own position", so a value of
                // exactly the origin makes the calculated position apply instead.
                this._insertPosition = value;
            }
        }


        /// <summary>
        /// Gets the floor label.
        /// </summary>
        public string FloorLabel
        {
            get 
            { 
                // Listeners see this fallback text whenever no floor has been assigned.
                return this._floor?.FloorLabel ?? "Floor is not set."; 
            }
        }


        /// <summary>
        /// Gets or sets the floor.
        /// </summary>
        public FloorItem Floor
        {
            get
            {
                return this._floor;
            }

            set
            {
                this._floor = value;
                // FloorLabel is raised, not Floor, because the displayed label derives from the
                // floor. Listeners watching Floor itself receive no notification.
                this.NotifyPropertyChanged("FloorLabel");
            }
        }


        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="info">The info.</param>
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
