namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Ein Zweig eines Leitungskreises mit seinem Durchmesser und dem Zweig, von dem er abgeht (bis zum Ast erster
    /// Ordnung).
    /// </summary>
    public class Zweig
    {
        public double Durchmesser { get; set; }

        public Zweig AstBis1 { get; set; }
    }
}
