/*
 * Declares a rule with a settable name, read-only metadata, and option loading and saving.
 */
namespace Talrovel.Services

{
    public interface IRegel
    {
        string Name { get; set; }
        string Description { get; }
        string Category { get; }
        int Priority { get; }
        object Options { get; }
        void LoadOptions();
        void SaveOptions();
    }
}
