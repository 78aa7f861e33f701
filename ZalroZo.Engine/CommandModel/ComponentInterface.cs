using Unity;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Gibt den Befehlen die Komponenten der Anwendung aus ihrem Container.
    /// </summary>
    public class ComponentInterface
    {
        private static readonly ComponentInterface _instance = new ComponentInterface();

        public static ComponentInterface Instance
        {
            get { return _instance; }
        }

        public T Resolve<T>()
        {
            return ApplicationCore.Current.Container.Resolve<T>();
        }
    }
}
