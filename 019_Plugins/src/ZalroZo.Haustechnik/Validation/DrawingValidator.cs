using System;
using System.Collections.Generic;
using Unity;
using ZalroZo.Haustechnik.GewerkModel;
using Talrovel.Services.Persistence;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using Talrovel.Util.Events;
using ZalroZo.Engine.Services.MessageLogger;
using Talrovel.Services.UserInterface;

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
    }

    #region Methods

    public bool? EditValidationOptions(ZalroZo.Engine.ViewModels.StudioDialogFactory dialogFactory) {

      return new Nullable<bool>();
    }

    public void ValidateDrawing(CadDocument cadDocument, GewerkViewModel zuPrüfendesGewerk) {
    }

    private void LoadValidationRuleOptions() {
    }

    #endregion
  }
}
