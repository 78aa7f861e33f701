namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    using ZalroZo.EntityModel;
    using ZalroZo.Haustechnik.Entities.Building;
    using System.Collections.Generic;

    [CadEntityRegistration("Strangsymbol", "Strangsymbol")]
    public partial class StrangEntity : RohrnetzEntity
    {
        public override bool ConvertToDpni
        {
            get
            {
                return true;
            }
        }
        public string StrangId
        {
            get;
            set;
        }
        public override string LocalizedEntityTypeName
        {
            get { return null; }
        }

        public override System.Collections.ObjectModel.ObservableCollection<Talrovel.Util.Commands.Command> GetContextMenu()
        {
            return null;
        }

        public override bool OnAddingEntity()
        {
            return true;
        }

        public override bool OnEntityAdded()
        {
            return true;
        }

        public override void OnGotFocus()
        {
        }

        public override void OnLostFocus()
        {
        }

        public override bool Validate()
        {
            return true;
        }

        private void CreateEmptyTempLayer()
        {
        }

        internal IEnumerable<EtagenEntity> GetEtagenOhneVerbundenesStrangsymbol()
        {
            return null;
        }

        private IEnumerable<StrangEntity> GetVerbundeneStrangSymbole()
        {
            return null;
        }

        private void ZeigeStrangVerbindungen()
        {
        }
    }
}
