/*
 * Tests the persistence layer. UserRepository keeps objects by type and optional key, and
 * SaveRepository writes them to its storage file. ObjectRepository writes single objects to their
 * own XML files, either beside its storage file or at an absolute path. A child repository falls
 * back to its ParentRepository. The XmlEntities.xml file beside the storage file is queried by
 * module id and handle. Each test works in a fresh folder from NewFolder.
 */
using System.IO;
using System.Runtime.Serialization;
using Talrovel.Services.Persistence;
using Xunit;

namespace Product.Tests.Services
{
    /// <summary>
    /// Data contract with two members, used as the stored object in most of the tests below.
    /// </summary>
    [DataContract]
    public class Einstellungen
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Anzahl { get; set; }
    }

    /// <summary>
    /// Wert is typed object, so a round trip has to keep the runtime type of whatever value is put
    /// in it.
    /// </summary>
    [DataContract]
    public class Merkmal
    {
        [DataMember]
        public object Wert { get; set; }
    }

    /// <summary>
    /// The properties match the Handle and Name child elements of the Abschnitt elements in the XML
    /// fixture below.
    /// </summary>
    public class Abschnitt : IXmlEntity
    {
        public string Handle { get; set; }

        public string Name { get; set; }
    }

    public class ObjectRepositoryTests
    {
        static string NewFolder()
        {
            // A random name under the temp path keeps the tests from sharing files; the folders
            // are left behind afterwards.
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
            // The keyless slot is separate from the "ug" one. The reopened repository must show
            // "Standard", so the object GetObject hands out is the one that gets saved, and
            // editing it in place is enough.
            repository.GetObject<Einstellungen>().Name = "Standard";
            repository.SaveRepository();

            IUserRepository reopened = new UserRepository(file);
            // "UG" finds the object stored under "ug", so key lookup is expected to ignore case.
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

            // The file is named TypeName(key).xml and lies in the folder of the repository's
            // storage file.
            Assert.True(File.Exists(Path.Combine(folder, "Einstellungen(dach).xml")));
            Assert.Equal(7, repository.LoadObject<Einstellungen>("dach").Anzahl);
            Assert.Equal("Xml", repository.LoadObjectUsingXmlSerialization<Einstellungen>().Name);
            // A key with no file is expected to give an object whose Name is null, not a null
            // object.
            Assert.Null(repository.LoadObject<Einstellungen>("fehlt").Name);
        }

        [Fact]
        public void AnObjectSavedUnderAnAbsolutePathIsWrittenThereAndReadBackFromThere()
        {
            IObjectRepository repository = new ObjectRepository(Path.Combine(NewFolder(), "objects.storage"));
            string file = Path.Combine(NewFolder(), "Export.xml");
            // A key that is an absolute path is used as the file path itself, outside the
            // repository's folder.
            repository.SaveObject(new Einstellungen { Name = "Absolut", Anzahl = 2 }, file);

            Assert.True(File.Exists(file));
            Assert.Equal(2, repository.LoadObject<Einstellungen>(file).Anzahl);
        }

        [Fact]
        public void AnObjectWithAValueOfABuiltInTypeIsLoadedBack()
        {
            IObjectRepository repository = new ObjectRepository(Path.Combine(NewFolder(), "objects.storage"));
            repository.SaveObject(new Merkmal { Wert = 2.5 }, "merkmal");

            Assert.Equal(2.5, repository.LoadObject<Merkmal>("merkmal").Wert);
        }

        [Fact]
        public void TheParentRepositoryIsConsultedWhenTheChildLacksAnObject()
        {
            string folder = NewFolder();
            IApplicationRepository application = new ApplicationRepository(Path.Combine(folder, "application.storage"));
            application.SetObject(new Einstellungen { Name = "Vorgabe" });
            // This writes Einstellungen(vorlage).xml beside application.storage. The user
            // repository reads it below only through its parent.
            application.SaveObject(new Einstellungen { Name = "Datei" }, "vorlage");

            IUserRepository user = new UserRepository(Path.Combine(NewFolder(), "user.storage"));
            user.ParentRepository = application;

            Assert.Equal("Vorgabe", user.GetObject<Einstellungen>().Name);
            Assert.Equal("Datei", user.LoadObject<Einstellungen>("vorlage").Name);
            // With false as the second argument, a key that neither repository holds is expected
            // to give null.
            Assert.Null(user.GetObject<Einstellungen>("anderer", false));
        }

        [Fact]
        public void EntitiesOfTheXmlStoreAreLoadedByModuleAndHandleAndDeleted()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "XmlEntities.xml"),
                "<XmlEntities><Module Id='3'>" +
                "<Entity Type='Abschnitt' Handle='A1'><Abschnitt><Handle>A1</Handle><Name>TS 1</Name></Abschnitt></Entity>" +
                "<Entity Type='Abschnitt' Handle='B2'><Abschnitt><Handle>B2</Handle><Name>TS 2</Name></Abschnitt></Entity>" +
                "</Module></XmlEntities>");
            IUserRepository repository = new UserRepository(Path.Combine(folder, "user.storage"));

            // Handle "a1" matches the entity with Handle "A1", and module 3 is taken from the Id
            // attribute. Module 4 holds nothing, so the next query is empty.
            Abschnitt abschnitt = Assert.Single(repository.LoadEntitiesOfXml<Abschnitt>(3, "a1"));
            Assert.Equal("TS 1", abschnitt.Name);
            Assert.Empty(repository.LoadEntitiesOfXml<Abschnitt>(4, "A1"));

            // Only the entity with the matching handle is removed; B2 in the same module stays.
            repository.DeleteEntitiesOfXml(3, abschnitt);
            Assert.Empty(repository.LoadEntitiesOfXml<Abschnitt>(3, "A1"));
            Assert.Single(repository.LoadEntitiesOfXml<Abschnitt>(3, "B2"));
        }
    }
}
