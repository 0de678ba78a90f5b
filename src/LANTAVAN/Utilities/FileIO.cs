using System.IO;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace LANTAVAN.Utilities
{
    /// <summary>
    /// Files of the game under Application.persistentDataPath (an optional sub-folder), and the JSON
    /// serialisation of what is kept in them.
    /// </summary>
    public static class FileIO
    {
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static string GetPath(string fileName, string path = null)
        {
            return Path.Combine(Application.persistentDataPath, path ?? string.Empty, fileName);
        }

        public static bool FileExists(string fileName, string path = null)
        {
            return File.Exists(GetPath(fileName, path));
        }

        /// <summary>Reads a file as byte[] or as string (T is one of the two).</summary>
        public static T ReadFromDisk<T>(string fileName, string path = null)
        {
            string file = GetPath(fileName, path);
            object data = typeof(T) == typeof(byte[]) ? File.ReadAllBytes(file) : File.ReadAllText(file);
            return (T)data;
        }

        /// <summary>Writes byte[] as they are, a string as UTF-8 text, anything else as JSON.</summary>
        public static void WriteToDisk<T>(T data, string fileName, string path = null)
        {
            string file = GetPath(fileName, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            byte[] bytes = data as byte[];
            if (bytes != null)
                File.WriteAllBytes(file, bytes);
            else
                File.WriteAllText(file, data as string ?? SerializeToString(data));
        }

        /// <summary>The file's object, or the fall-back when there is no such file.</summary>
        public static T RetrieveFile<T>(string fileName, T fallBackFile, string path = null)
        {
            return FileExists(fileName, path) ? Deserialize<T>(ReadFromDisk<string>(fileName, path)) : fallBackFile;
        }

        public static byte[] SerializeToBytes<T>(T obj)
        {
            return Encoding.UTF8.GetBytes(SerializeToString(obj));
        }

        public static string SerializeToString<T>(T obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }

        public static T Deserialize<T>(byte[] data)
        {
            return Deserialize<T>(Encoding.UTF8.GetString(data));
        }

        public static T Deserialize<T>(string data)
        {
            return JsonConvert.DeserializeObject<T>(data, Settings);
        }
    }
}
