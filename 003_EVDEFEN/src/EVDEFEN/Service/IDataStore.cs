/*
 * Base for save-data services: subclasses implement Save, Load and GetData and raise the public
 * callbacks. The protected helpers turn a serializable object into BinaryFormatter bytes or a
 * Base64 string and back. The byte pair and the string pair are inverses, so data written with one
 * helper must be read with its partner.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;

namespace EVDEFEN.Service
{
    public abstract class IDataStore : IService
    {

        public ServiceCallback OnSaveSuccess;
        public ServiceCallback OnSaveError;
        public ServiceCallback OnLoadError;
        public SyncLoadCallback OnLoadComplete;
        public SyncConflictCallback OnConflict;
        public SyncLoadCallback OnSync;

        abstract public void Save(object obj);
        abstract public void Load();
        abstract public object GetData();

        protected static byte[] ObjectToByteArray(object obj)
        {
            // A null object yields a null array rather than serialized bytes, so callers storing
            // the result must handle null.
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }
        protected static object ByteArrayToObject(byte[] arrBytes)
        {
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binForm = new BinaryFormatter();
            memStream.Write(arrBytes, 0, arrBytes.Length);
            // The write leaves the position at the end; seeking back to zero lets Deserialize
            // start from the first byte.
            memStream.Seek(0, SeekOrigin.Begin);
            object obj = (Object)binForm.Deserialize(memStream);
            return obj;
        }


        protected static string ObjectToString(object obj)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(memoryStream, obj);
                // Base64 turns the binary payload into text for stores that only hold strings.
                return System.Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        protected static object StringToObject(string base64String)
        {
            byte[] bytes = Convert.FromBase64String(base64String);
            using (MemoryStream memoryStream = new MemoryStream(bytes, 0, bytes.Length))
            {
                memoryStream.Write(bytes, 0, bytes.Length);
                // The position is reset after the write so deserialization reads the decoded bytes
                // from the start.
                memoryStream.Position = 0;
                return new BinaryFormatter().Deserialize(memoryStream);
            }
        }
    }
}
