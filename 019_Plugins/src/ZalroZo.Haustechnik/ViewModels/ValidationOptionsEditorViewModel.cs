/*
 * Edits the options of a set of drawing validation rules in a dialog. Each rule's options are
 * replaced by a copy at construction, LoadDefaultOptions restores the defaults on every rule, and
 * SaveOptions asks every rule to save its options.
 */
namespace ZalroZo.Haustechnik.ViewModels {
    using System.Collections.Generic;
    using System.Linq;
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
    using Talrovel.Util.Patterns.MVVM;

    public class ValidationOptionsEditorViewModel : DialogViewModel {
        /// <summary>
        /// Der Editor der Optionen der Regeln.
        /// </summary>
        public ValidationOptionsEditorViewModel(IEnumerable<DrawingValidationRule> validationRules) {
            // ToList fixes the set of rules, but the rule objects are the caller's own. Replacing
            // their Options with copies on the next line therefore also affects the caller's
            // references.
            ValidationRules = validationRules.ToList();
            // bearbeitet werden Kopien: die Optionen im Benutzer-Repository bleiben, bis OK sie speichert
            ValidationRules.ForEach(rule => rule.Options = rule.Options.Copy());
            LoadDefaultOptionsCommand = new DelegateCommand<object>(parameter => LoadDefaultOptions());
        }

        #region Public Properties

        /// <summary>
        /// XmlIgnore keeps the command out of XML serialization of this view model.
        /// </summary>
        [XmlIgnore]
        public ICommand LoadDefaultOptionsCommand { get; set; }

        public List<DrawingValidationRule> ValidationRules { get; private set; }

        #endregion

        #region

        /// <summary>
        /// Resets the options of each rule in the list.
        /// </summary>
        internal void LoadDefaultOptions() {
            ValidationRules.ForEach(rule => rule.RestoreToDefaultOptions());
        }

        /// <summary>
        /// Persists the current options of each rule.
        /// </summary>
        internal void SaveOptions() {
            ValidationRules.ForEach(rule => rule.SaveOptions());
        }

        #endregion
    }
}
