/*
 * Declares a store that keeps objects under string keys in a settable dictionary and saves or
 * loads single objects to files, using either a default serializer or XML serialization. It can be
 * opened, saved, saved under another name and closed.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.Services.Persistence
{
    public interface IObjectRepository
    {
        #region Members

        void Close();

        /// <summary>
        /// The new() constraint allows creating a fresh T; createIfNotExists defaults to true and
        /// key to an empty string.
        /// </summary>
        T GetObject<T>(string key = "", bool createIfNotExists = true) where T : class, new();

        T LoadObject<T>(string fileName = null) where T : class, new();

        T LoadObjectUsingXmlSerialization<T>(string fileName = null, Type[] typesToSerialize = null)
            where T : class, new();

        void OpenRepository();

        /// <summary>
        /// knownTypes accepts any sequence, whereas the XML variants take typesToSerialize as an
        /// array.
        /// </summary>
        void SaveObject(object objectToSave, string fileName = null, IEnumerable<Type> knownTypes = null);

        void SaveObjectUsingXmlSerialization(object objectToSave, string fileName = null, Type[] typesToSerialize = null);

        void SaveRepository();

        void SetObject(object objectTosave, string key = "");

        #endregion Members

        #region Properties

        string DefaultFileExtension { get; }

        string FileName { get; }

        string FilePath { get; set; }

        Dictionary<string, object> ObjectDictionary { get; set; }

        IObjectRepository ParentRepository { get; set; }

        void SaveRepositoryAs(string fileName);

        #endregion Properties
    }
}
