namespace ZalroZo.Haustechnik.ViewModels {
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.Xml.Serialization;
    using ZalroZo.Engine.ViewModels;
    using ZalroZo.Haustechnik.LayerModel.Data;
    using ZalroZo.Haustechnik.Services.DrawingValidation;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity;
    using VectorDraw.Professional.vdFigures;

    public class ValidationOptionsEditorViewModel : DialogViewModel {
        #region Public Properties

        [XmlIgnore]
        public ICommand LoadDefaultOptionsCommand { get; set; }

        public List<DrawingValidationRule> ValidationRules { get; private set; }

        #endregion

        #region

        internal void LoadDefaultOptions() {
             
        }

        internal void SaveOptions() {
        }

        #endregion
    }
}
