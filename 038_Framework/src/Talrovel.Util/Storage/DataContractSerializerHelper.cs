using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;

namespace Talrovel.Util.Storage
{
    /// <summary>
    /// Reads and writes objects with the DataContractSerializer.
    /// </summary>
    public static class DataContractSerializerHelper
    {
        public static T DeserializeFromStream<T>(Stream stream)
        {
            return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }

        public static void SerializeToStream<T>(T obj, Stream stream)
        {
            new DataContractSerializer(typeof(T)).WriteObject(stream, obj);
        }

        /// <summary>
        /// Writes the object into the file of that name in the user's isolated storage (where the
        /// toolbar framework keeps the user's files); false if it could not be written.
        /// </summary>
        public static bool SerializeToFile<T>(T obj, string fileName)
        {
            try
            {
                IsolatedStorageFile isolatedStorage = IsolatedStorageFile.GetUserStoreForAssembly();
                using (var stream = new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, isolatedStorage))
                    SerializeToStream(obj, stream);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (IsolatedStorageException)
            {
                return false;
            }
            catch (SerializationException)
            {
                return false;
            }
        }
    }
}
