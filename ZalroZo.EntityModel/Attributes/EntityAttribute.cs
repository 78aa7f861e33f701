namespace ZalroZo.EntityModel.Attributes
{
    /// <summary>
    /// Ein Attribut eines Elements eines Objekts: sein Inhalt.
    /// </summary>
    public abstract class EntityAttribute
    {
        /// <summary>
        /// Der Inhalt des Attributs.
        /// </summary>
        public abstract object Content { get; }
    }

    /// <summary>
    /// Das Gewerk, zu dem ein Element gehört (die Nummer des Gewerks).
    /// </summary>
    public class GewerkIdAttribute : EntityAttribute
    {
        public GewerkIdAttribute(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }

        public override object Content
        {
            get { return Value; }
        }
    }

    /// <summary>
    /// Die Id eines Unikats (eines Elements, das für sich allein steht).
    /// </summary>
    public class UnikatIdAttribute : EntityAttribute
    {
        public UnikatIdAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override object Content
        {
            get { return Value; }
        }
    }

    /// <summary>
    /// Die Position eines Unikats.
    /// </summary>
    public class UnikatPositionAttribute : EntityAttribute
    {
        public UnikatPositionAttribute(Teigha.Geometry.Point3d value)
        {
            Value = value;
        }

        public Teigha.Geometry.Point3d Value { get; private set; }

        public override object Content
        {
            get { return Value; }
        }
    }
}
