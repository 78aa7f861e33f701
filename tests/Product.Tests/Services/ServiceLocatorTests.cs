/*
 * Tests the static ServiceLocator over instance, named and singleton registrations. Also tests
 * ViewModelFactory, which maps a model's type name to a ViewModelWithModel registration of that
 * name in a Unity container. ServiceLocator is static, so its registrations stay for the rest of
 * the test run.
 */
using System.Linq;
using Talrovel.Services;
using Talrovel.Services.UserInterface.ViewModels;
using Unity;
using Xunit;

namespace Product.Tests.Services
{
    public class ServiceLocatorTests
    {
        public interface IGreeter { string Name { get; } }
        public class Greeter : IGreeter { public string Name { get { return "plain"; } } }
        public class NamedGreeter : IGreeter { public string Name { get { return "named"; } } }
        public interface ICounter { }
        public class Counter : ICounter { }

        public class Rohr { }
        public class RohrViewModel : ViewModelWithModel { }

        [Fact]
        public void ServicesAreRegisteredAndResolved()
        {
            var instance = new Greeter();
            ServiceLocator.RegisterInstance<IGreeter>(instance);
            ServiceLocator.RegisterType<IGreeter, NamedGreeter>("named");
            ServiceLocator.RegisterTypeAsSingelton<ICounter, Counter>();

            // The unnamed registration returns the exact instance given.
            Assert.Same(instance, ServiceLocator.Resolve<IGreeter>());
            Assert.Equal("named", ServiceLocator.Resolve<IGreeter>("named").Name);
            // A named type registration is expected to build a new object on every Resolve.
            Assert.NotSame(ServiceLocator.Resolve<IGreeter>("named"), ServiceLocator.Resolve<IGreeter>("named"));
            // The singleton registration gives one instance to both the generic and the Type
            // overload.
            Assert.Same(ServiceLocator.Resolve<ICounter>(), ServiceLocator.Resolve(typeof(ICounter)));
            // Unity's ResolveAll returns only named registrations, so the unnamed instance is left
            // out.
            Assert.Equal(new[] { "named" }, ServiceLocator.ResolveAll<IGreeter>().Select(g => g.Name));
        }

        [Fact]
        public void ViewModelFactoryReturnsTheViewModelRegisteredForTheModelsTypeName()
        {
            var container = new UnityContainer();
            // The registration name equals the model class's name, Rohr, which is how the factory
            // finds it.
            container.RegisterType<ViewModelWithModel, RohrViewModel>("Rohr");
            var factory = new ViewModelFactory(container);
            var rohr = new Rohr();

            var viewModel = Assert.IsType<RohrViewModel>(factory.TryResolveViewModel(rohr));
            Assert.Same(rohr, viewModel.Model);
            // Counter has no registration of its name, and a null model gives null rather than an
            // exception.
            Assert.Null(factory.TryResolveViewModel(new Counter()));
            Assert.Null(factory.TryResolveViewModel(null));
        }
    }
}
