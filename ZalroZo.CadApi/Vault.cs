using System;
using Talrovel.Util.Communication;
using Unity;
using Unity.Resolution;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Dienste des Studios, die eine CAD-Anwendung und ihre Objekte brauchen: der Container des Studios mit den
    /// angemeldeten Befehlen, der Nachrichtenkanal zur CAD-Anwendung und die CAD-Anwendung selbst.
    /// </summary>
    public class Vault : IServiceProvider
    {
        private readonly IUnityContainer _container;

        public Vault(IUnityContainer container, CadApplication cadApplication)
        {
            _container = container;
            CadApplication = cadApplication;
            MessageSender = new MessageSender();
            MsgSenderLocator = new MsgSenderLocator(MessageSender);
        }

        public CadApplication CadApplication { get; private set; }

        /// <summary>
        /// Sendet Nachrichten an die CAD-Anwendung und zeigt Fehler.
        /// </summary>
        public MessageSender MessageSender { get; private set; }

        public MsgSenderLocator MsgSenderLocator { get; private set; }

        /// <summary>
        /// Die Befehle des Studios.
        /// </summary>
        public StudioCommandManager CommandRepository
        {
            get { return _container.Resolve<StudioCommandManager>(); }
        }

        /// <summary>
        /// Erzeugt ein Objekt des Typs mit den Diensten, die sein Konstruktor verlangt.
        /// </summary>
        public T CreateEntityFromInstance<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// Erzeugt einen Adapter der CAD-Anwendung mit den Diensten, die sein Konstruktor verlangt; verlangt er die
        /// Anwendung, bekommt er die angegebene.
        /// </summary>
        public T CreateAdapterInstance<T>(CadApplication application)
        {
            return _container.Resolve<T>(new DependencyOverride(application.GetType(), application));
        }

        public object GetService(Type serviceType)
        {
            return _container.IsRegistered(serviceType) ? _container.Resolve(serviceType) : null;
        }
    }
}
