namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// Ein Wert einer Aufzählung mit seinem Anzeigenamen, z.B. für eine Auswahlliste.
    /// </summary>
    public class EnumMemberViewModel
    {
        public EnumMemberViewModel(object value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        public object Value { get; private set; }

        public string DisplayName { get; private set; }
    }
}
