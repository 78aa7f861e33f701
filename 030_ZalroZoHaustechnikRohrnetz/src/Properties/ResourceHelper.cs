namespace ZalroZo.Haustechnik.Rohrnetz.Resources
{
    /// <summary>
    /// Liest eine Ressource des Rohrnetz-Plugins über ihren Namen.
    /// </summary>
    internal static class ResourceHelper
    {
        public static T GetResourceById<T>(string id)
        {
            return (T)Messages.ResourceManager.GetObject(id);
        }
    }
}
