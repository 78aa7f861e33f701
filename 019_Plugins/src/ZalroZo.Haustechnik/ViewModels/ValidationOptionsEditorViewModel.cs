namespace ZalroZo.Haustechnik.ViewModels {
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.Xml.Serialization;
    using Commands.Menu.Drawing.Commands.Layers.Data;
    using ZalroZo.Engine.ViewModels;
    using ZalroZo.Framework.Utils;
    using ZalroZo.Haustechnik.CustomControls.VectorDraw;
    using ZalroZo.Haustechnik.Events;
    using ZalroZo.Haustechnik.LayerModel.Data;
    using ZalroZo.Haustechnik.Providers;
    using ZalroZo.Haustechnik.Services.Configuration;
    using ZalroZo.Haustechnik.Services.DrawingValidation;
    using ZalroZo.Input.Commands;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Microsoft.Practices.Unity;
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
