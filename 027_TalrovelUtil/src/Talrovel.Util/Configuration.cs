using System;
using System.IO;
using System.Runtime.Serialization;

namespace Talrovel.Util
{
    /// <summary>
    /// Konfigurationen als XML-Dateien (DataContract) in einem Verzeichnis, je Konfigurationsklasse eine Datei
    /// "&lt;Klassenname&gt;.xml".
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Liest die Konfiguration aus ihrer Datei im Verzeichnis; gibt es die Datei nicht, wird die Konfiguration mit
        /// <paramref name="create"/> angelegt und als Datei gespeichert.
        /// </summary>
        public static T LoadOrCreate<T>(string directory, Func<T> create) where T : class
        {
            string fileName = Path.Combine(directory, typeof(T).Name + ".xml");
            var serializer = new DataContractSerializer(typeof(T));
            if (File.Exists(fileName))
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    return (T)serializer.ReadObject(stream);
                }
            }
            T configuration = create();
            Directory.CreateDirectory(directory);
            using (FileStream stream = File.Create(fileName))
            {
                serializer.WriteObject(stream, configuration);
            }
            return configuration;
        }
    }
}
