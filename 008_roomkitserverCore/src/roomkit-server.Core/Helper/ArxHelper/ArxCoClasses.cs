/*
 * Gives each interface a CoClass attribute, so C# code can write new ArxLayer(). That expression
 * creates an ArxLayerClass instance and returns it typed as the interface, and the same holds for
 * the other interfaces. Each Guid attribute gives the interface's IID.
 */
namespace TelneLix
{
    using System.Runtime.InteropServices;

    // The coclass interfaces of the ARX server: each is its default interface, created as its coclass.

    [ComImport, Guid("9B02B6B0-FDF8-4E17-B601-22E85767DAD1"), CoClass(typeof(ArxCommandsClass))]
    public interface ArxCommands : IArxCommands
    {
    }

    /// <summary>
    /// The body stays empty because every member comes from the inherited IArx interface, so a new
    /// member belongs there.
    /// </summary>
    [ComImport, Guid("F9DC9761-A34C-4DA6-889F-88BE1CCF13CB"), CoClass(typeof(ArxLayerClass))]
    public interface ArxLayer : IArxLayer
    {
    }

    [ComImport, Guid("6A6433F5-E710-454F-8988-94C66FEE8486"), CoClass(typeof(ArxLineTypeClass))]
    public interface ArxLineType : IArxLineType
    {
    }

    [ComImport, Guid("4027E6C0-60A7-4CC5-979E-51040FE207D6"), CoClass(typeof(ArxPropertiesClass))]
    public interface ArxProperties : IArxProperties
    {
    }

    [ComImport, Guid("2D268A2C-7B73-4EAE-BAC7-D5DBC2AFFF1E"), CoClass(typeof(ArxTextStyleClass))]
    public interface ArxTextStyle : IArxTextStyle
    {
    }

    [ComImport, Guid("35585EFB-6FBB-4F1F-BAB7-F19B84D57305"), CoClass(typeof(ArxTransferClass))]
    public interface ArxTransfer : IArxTransfer
    {
    }

    [ComImport, Guid("9650187D-A63D-4525-B7D8-CB22F1CAF039"), CoClass(typeof(ArxUserActionsClass))]
    public interface ArxUserActions : IArxUserActions
    {
    }
}
