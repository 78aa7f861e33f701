using Talrovel.Util.Storage;

namespace Talrovel.Util.ToolBars.Metadata
{
    /// <summary>
    /// Saves the state of the toolbar framework for the user.
    /// </summary>
    public static class DataContractSerializerInitializer
    {
        /// <summary>
        /// Saves the toolbar sets into the user's toolbar set file; false if that failed.
        /// </summary>
        public static bool Serialize(FrameworkState state)
        {
            return DataContractSerializerHelper.SerializeToFile(state.Toolbarsets, state.ToolbarSetFile);
        }
    }
}
