// Stand-in for the FlatRedBall engine (see README): file helpers; relative paths resolve against
// RelativeDirectory (the program's folder at start), ignoring case.
using System;
using System.IO;
using System.Xml.Serialization;

namespace FlatRedBall.IO
{
    public static partial class FileManager
    {
        public static string RelativeDirectory { get; set; } = AppContext.BaseDirectory.Replace('\\', '/');

        public static string MakeAbsolute(string path)
        {
            path = path.Replace('\\', '/');
            if (Path.IsPathRooted(path)) return path;
            return Content.ContentLoader.ResolvePath(Path.Combine(RelativeDirectory, path)) ?? Path.Combine(RelativeDirectory, path);
        }

        public static bool FileExists(string fileName) => File.Exists(MakeAbsolute(fileName));

        public static void XmlSerialize<T>(T objectToSerialize, string fileName)
        {
            string path = MakeAbsolute(fileName);
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
            using var stream = File.Create(path);
            new XmlSerializer(objectToSerialize.GetType()).Serialize(stream, objectToSerialize);
        }

        public static T XmlDeserialize<T>(string fileName)
        {
            using var stream = File.OpenRead(MakeAbsolute(fileName));
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
