// Stand-in for Talrovel.Interface.Global.IMsg (the Talrovel calculation program is not in this repository): a message
// of the program; its callers read its text.
namespace Talrovel.Interface.Global
{
    /// <summary>
    /// A message of the Talrovel program.
    /// </summary>
    public interface IMsg
    {
        /// <summary>
        /// The message's text.
        /// </summary>
        string Text { get; }
    }
}
