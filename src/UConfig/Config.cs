/*
 * Reads and writes one object as XML in dir/fileName with XmlSerializer. FileMode.Open throws when
 * the file is missing; saving creates the folder if needed and overwrites the file. The serializer
 * follows obj's runtime type, so a load must ask for that same type.
 */
using System.IO;
using System.Xml.Serialization;

namespace UConfig
{
    /// <summary>
    /// XML配置读写
    /// </summary>
    public static class Config
    {
        public static T GetObjByXml<T>(string fileName, string dir)
        {
            using (FileStream stream = new FileStream(Path.Combine(dir, fileName), FileMode.Open))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void SaveObjInXml(object obj, string fileName, string dir)
        {
            Directory.CreateDirectory(dir);
            using (FileStream stream = new FileStream(Path.Combine(dir, fileName), FileMode.Create))
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            }
        }
    }
}
