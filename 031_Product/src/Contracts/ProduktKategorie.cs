/*
 * Lists three product categories with fixed values 0 to 2, each tagged with a German Description
 * attribute.
 */
using System.ComponentModel;

namespace Talrovel.Product.Contracts
{
    public enum ProduktKategorie
    {
        [Description("Basisausstattung")]
        BasisAusstattung = 0,

        [Description("Optionales Zubehör")]
        OptionalesZubehör = 1,

        [Description("Service-Dienstleistungen")]
        ServiceDienstleistungen = 2
    }
}
