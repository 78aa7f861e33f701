namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Der Wert einer Eigenschaft eines Objekts nach einer Objektdefinition.
    /// </summary>
    public class PropertyAssignment
    {
        public PropertyAssignment(ObjectDefinition objectDefinition, string value)
        {
            ObjectDefinition = objectDefinition;
            Value = value;
        }

        public ObjectDefinition ObjectDefinition { get; private set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Die Definition einer Eigenschaft: ihr Code (z.B. "STR" für den Strang).
    /// </summary>
    public class ObjectDefinition
    {
        public ObjectDefinition(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }
}
