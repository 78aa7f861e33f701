using System.Collections.Generic;
using System.ComponentModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Engine.Services.MessageLogger;
using Unity;
using Talrovel.Services.Persistence;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
  public abstract class DrawingValidationRule : INotifyPropertyChanged
  {
    protected DrawingValidationRule(string localizedName, string description, params GewerkId[] gewerkIds) {
      LocalizedName = localizedName;
      Description = description;
      GewerkIds = gewerkIds;
    }

    public abstract void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk);

    #region Properties

    private ValidationRuleOption _Options;
    public ValidationRuleOption Options {
      get { return _Options; }
      set { _Options = value; }
    }

    [Dependency]
    public IUserRepository UserRepository { get; set; }

    [Dependency]
    public IMessageLoggerService MessageLogger { get; set; }

    public string Description { get; private set; }

    public IEnumerable<GewerkId> GewerkIds { get; private set; }

    public string LocalizedName { get; set; }

    #endregion

    #region Methods

    #region Methods for options

    public virtual void RestoreToDefaultOptions() {
    }


    public virtual void LoadOptions() {
    }

    #endregion

    #endregion

    #region INotifyPropertyChanged Member

    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged(string propertyName) {
      if ( this.PropertyChanged != null ) {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    public void SaveOptions() {
    }

    #endregion
  }
}
