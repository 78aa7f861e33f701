using System.IO;
using System.Runtime.Serialization;
using Talrovel.Services.Persistence;
using Xunit;

namespace Product.Tests.Services
{
    [DataContract]
    public class Einstellungen
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Anzahl { get; set; }
    }

    public class ObjectRepositoryTests
    {
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ObjectsStoredInTheRepositoryAreReadBackFromItsFile()
        {
            string file = Path.Combine(NewFolder(), "user.storage");
            IUserRepository repository = new UserRepository(file);
            repository.SetObject(new Einstellungen { Name = "Keller", Anzahl = 3 }, "ug");
            repository.GetObject<Einstellungen>().Name = "Standard";
            repository.SaveRepository();

            IUserRepository reopened = new UserRepository(file);
            Assert.Equal("Keller", reopened.GetObject<Einstellungen>("UG").Name);
            Assert.Equal(3, reopened.GetObject<Einstellungen>("ug").Anzahl);
            Assert.Equal("Standard", reopened.GetObject<Einstellungen>().Name);
        }

        [Fact]
        public void ObjectsAreSavedToAndLoadedFromTheirOwnXmlFiles()
        {
            string folder = NewFolder();
            IObjectRepository repository = new ObjectRepository(Path.Combine(folder, "objects.storage"));
            repository.SaveObject(new Einstellungen { Name = "Dach", Anzahl = 7 }, "dach");
            repository.SaveObjectUsingXmlSerialization(new Einstellungen { Name = "Xml", Anzahl = 1 });

            Assert.True(File.Exists(Path.Combine(folder, "Einstellungen(dach).xml")));
            Assert.Equal(7, repository.LoadObject<Einstellungen>("dach").Anzahl);
            Assert.Equal("Xml", repository.LoadObjectUsingXmlSerialization<Einstellungen>().Name);
            Assert.Null(repository.LoadObject<Einstellungen>("fehlt").Name);
        }

        [Fact]
        public void TheParentRepositoryIsConsultedWhenTheChildLacksAnObject()
        {
            string folder = NewFolder();
            IApplicationRepository application = new ApplicationRepository(Path.Combine(folder, "application.storage"));
            application.SetObject(new Einstellungen { Name = "Vorgabe" });
            application.SaveObject(new Einstellungen { Name = "Datei" }, "vorlage");

            IUserRepository user = new UserRepository(Path.Combine(NewFolder(), "user.storage"));
            user.ParentRepository = application;

            Assert.Equal("Vorgabe", user.GetObject<Einstellungen>().Name);
            Assert.Equal("Datei", user.LoadObject<Einstellungen>("vorlage").Name);
            Assert.Null(user.GetObject<Einstellungen>("anderer", false));
        }
    }
}
