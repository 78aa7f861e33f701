/*
 * Tests three utilities. The event aggregator delivers a published value to subscribers of a
 * StudioEvent type. DelegateCommand turns a null parameter into the default value of a value type.
 * The SQLite connection-string builder produces Entity Framework metadata from a model name and a
 * database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Talrovel.Util.Database;
using Talrovel.Util.Events;
using Talrovel.Util.Patterns.MVVM;
using Xunit;

namespace Product.Tests.Util
{
    public class UtilTests
    {
        /// <summary>
        /// An event type only derives from StudioEvent with its payload type. Separate GetEvent
        /// calls for it reach the same subscribers.
        /// </summary>
        public class ProjectOpenedEvent : StudioEvent<string> { }

        [Fact]
        public void ASubscriberGetsWhatIsPublishedOnAStudioEvent()
        {
            var aggregator = new EventAggregator();
            var received = new List<string>();
            aggregator.GetEvent<ProjectOpenedEvent>().Subscribe(received.Add);

            aggregator.GetEvent<ProjectOpenedEvent>().Publish("Projekt.prj");

            Assert.Equal(new[] { "Projekt.prj" }, received);
        }

        [Fact]
        public void ACommandOfAValueTypeTakesNoParameterAsTheDefaultValue()
        {
            var received = new List<int>();
            // The predicate accepts only 0, so CanExecute(null) returning true shows null became
            // default(int) before the check.
            var command = new DelegateCommand<int>(received.Add, number => number == 0);

            Assert.True(command.CanExecute(null));
            command.Execute(null);

            Assert.Equal(new[] { 0 }, received);
        }

        [Fact]
        public void SqliteConnectionStringNamesTheModelAndTheDatabaseFile()
        {
            string existing = Path.GetTempFileName();
            File.WriteAllText(existing, "SQLite format 3");
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");

            // An existing file and a path that does not exist both yield a connection string, so
            // the file need not exist yet.
            foreach (string file in new[] { existing, missing })
            {
                string connection = SqliteConnectionStringBuilder.CreateConnectionString(file, "Katalog");
                // The csdl, ssdl and msl resource names are all built from the model name.
                Assert.Contains("res://*/Katalog.csdl|res://*/Katalog.ssdl|res://*/Katalog.msl", connection);
                Assert.Contains("provider=System.Data.SQLite", connection);
                Assert.Contains(file, connection);
            }
        }
    }
}
