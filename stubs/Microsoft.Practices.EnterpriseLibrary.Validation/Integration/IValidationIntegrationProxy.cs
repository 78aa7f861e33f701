// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.Integration (Enterprise Library Validation Application
// Block, not served by any registry): 019's floor entity names the namespace in a `using` and uses none of its members.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration
{
    /// <summary>
    /// Connects the validation to a UI technology.
    /// </summary>
    public interface IValidationIntegrationProxy
    {
    }
}
