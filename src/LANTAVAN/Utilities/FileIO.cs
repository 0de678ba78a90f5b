using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace LANTAVAN.Utilities
{
    public static class FileIO
    {
        public static bool FileExists(string fileName, string path = null) { throw new global::System.NotImplementedException(); }
        public static T ReadFromDisk<T>(string fileName, string path = null) { throw new global::System.NotImplementedException(); }
        public static void WriteToDisk<T>(T data, string fileName, string path = null) { throw new global::System.NotImplementedException(); }
        public static byte[] SerializeToBytes<T>(T obj) { throw new global::System.NotImplementedException(); }
        public static string SerializeToString<T>(T obj) { throw new global::System.NotImplementedException(); }
        public static T Deserialize<T>(byte[] data) { throw new global::System.NotImplementedException(); }
        public static T Deserialize<T>(string data) { throw new global::System.NotImplementedException(); }
    }
}
