/*
 * Static helpers that deserialize an object of type T from XML held in a file, an embedded
 * assembly resource, or a stream. The resource variant finds the manifest stream and passes it on
 * to the stream variant. Every reader prohibits DTD processing and has no XmlResolver.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace ZalroZo.Haustechnik.DrawingConverter
{
    internal class XmlDeserializer
    {
        public static T GetObjectFromFile<T>(string filename)
        {
            var deserializer = new XmlSerializer(typeof(T));
            var reader = new StreamReader(filename);
            // With DtdProcessing.Prohibit, input that contains a DOCTYPE makes reading throw, and
            // a null resolver stops any external resources from being loaded.
            var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
            var retVal = (T)deserializer.Deserialize(xmlReader);
            reader.Close();
            return retVal;
        }

        public static T GetObjectFromResource<T>(string embeddedFileName, Assembly assembly)
        {
            var stream = assembly.GetManifestResourceStream(embeddedFileName);

            // Manifest resource names are case-sensitive and must match in full, so a name that is
            // wrong in any way ends here with FileNotFoundException.
            if (stream == null)
                throw new FileNotFoundException("Resource '" + embeddedFileName + "' could not be found!");

            return GetObjectFromStream<T>(stream);
        }

        public static T GetObjectFromStream<T>(Stream stream)
        {
            var deSerializer = new XmlSerializer(typeof(T));
            var reader = new StreamReader(stream);
            var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
            var retVal = (T)deSerializer.Deserialize(xmlReader);
            // Closing the StreamReader also closes the stream it wraps, so the caller's stream
            // cannot be used after this call.
            reader.Close();
            return retVal;
        }
    }
}
