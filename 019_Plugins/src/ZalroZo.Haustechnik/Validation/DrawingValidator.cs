/*
 * Runs a fixed set of DrawingValidationRules over the entities of one Gewerk and sends the rules'
 * messages to the message logger. The constructor loads every rule's saved options, so Options is
 * set before ValidateDrawing filters on IsEnabled. EditValidationOptions shows the same rule
 * objects in a property dialog. It then either saves their options or reloads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using ZalroZo.Haustechnik.GewerkModel;
using Talrovel.Services.Persistence;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using Talrovel.Util.Events;
using ZalroZo.Engine.Services.MessageLogger;
using Talrovel.Services.UserInterface;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Services.DrawingValidation {
  public class DrawingValidator {

    private readonly IApplicationRepository _ApplicationRepository;
    private readonly IProgressIndicator _ProgressIndicator;
    private readonly IMessageLoggerService _MessageLogger;
    private readonly EventAggregator _EventAggregator;

    #region Properties

    public IEnumerable<DrawingValidationRule> ValidationRules {
      get;
      private set;
    }
    #endregion


    public DrawingValidator(DrawingValidationRule[] validationRules, IApplicationRepository applicationRepository, EventAggregator eventAggregator, IMessageLoggerService messageLogger, IProgressIndicator progressIndicator) {
      ValidationRules = validationRules;
      _ApplicationRepository = applicationRepository;
      _EventAggregator = eventAggregator;
      _MessageLogger = messageLogger;
      _ProgressIndicator = progressIndicator;
      LoadValidationRuleOptions();
    }

    #region Methods

    /// <summary>
    /// Zeigt die Regeln mit ihren Optionen im Eigenschaftsdialog des Studios; nach OK werden die Optionen gespeichert,
    /// sonst wieder geladen.
    /// </summary>
    public bool? EditValidationOptions(ZalroZo.Engine.ViewModels.StudioDialogFactory dialogFactory) {
      // The editor works on the shared rule objects. When the dialog does not return true, the
      // options are reloaded from storage, which discards any edits made in the dialog.
      var editor = new ValidationOptionsEditorViewModel(ValidationRules);
      ComponentInterface.Instance.Resolve<IPropertyDialog>().EditObject(editor, "Zeichnungsprüfung", "Die Regeln der Zeichnungsprüfung");
      if (editor.DialogResult == true) {
        editor.SaveOptions();
      } else {
        LoadValidationRuleOptions();
      }
      return editor.DialogResult;
    }

    /// <summary>
    /// Prüft die Objekte des Gewerks in der Zeichnung mit jeder aktiven Regel des Gewerks und schreibt ihre Meldungen in
    /// das Meldungsprotokoll.
    /// </summary>
    public void ValidateDrawing(CadDocument cadDocument, GewerkViewModel zuPrüfendesGewerk) {
      _EventAggregator.GetEvent<ValidationStartingEvent>().Publish(cadDocument);
      List<CadEntity> entities = zuPrüfendesGewerk.GetAllEntitiesFromGewerk(cadDocument).ToList();
      // A rule runs only if it is enabled and is either not tied to any Gewerk, tied to
      // GewerkId.ALL, or tied to this Gewerk.
      List<DrawingValidationRule> rules = ValidationRules.Where(rule => rule.Options.IsEnabled
        && (!rule.GewerkIds.Any() || rule.GewerkIds.Contains(GewerkId.ALL) || rule.GewerkIds.Contains(zuPrüfendesGewerk.GewerkId))).ToList();
      // The progress range equals the number of selected rules, and StepNext runs once before each
      // rule.
      _ProgressIndicator.StartWork("Zeichnung prüfen", rules.Count);
      foreach (DrawingValidationRule rule in rules) {
        _ProgressIndicator.StepNext(rule.LocalizedName);
        rule.ValidateEntities(entities, zuPrüfendesGewerk);
        // Each message is logged as info, with the rule's name as its source and its Text as the
        // content.
        foreach (DrawingValidationErrorMessage message in rule.ValidationMessages) {
          _MessageLogger.AddInfo(rule.LocalizedName, message.Text);
        }
      }
      // The messages are shown even when no rule was selected or no rule produced a message.
      _MessageLogger.ShowMessages();
    }

    private void LoadValidationRuleOptions() {
      foreach (DrawingValidationRule rule in ValidationRules) {
        rule.LoadOptions();
      }
    }

    #endregion
  }
}
