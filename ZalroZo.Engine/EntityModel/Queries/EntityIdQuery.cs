namespace ZalroZo.Engine.EntityModel.Queries
{
    /// <summary>
    /// Die Abfrage nach dem Element eines Projekts mit der Id (z.B. der Id eines Dokuments).
    /// </summary>
    public class EntityIdQuery
    {
        public EntityIdQuery(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
