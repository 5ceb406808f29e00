using System;
using System.IO;
using System.Xml.Serialization;

namespace Velribex.DLL.Tools.XML
{
    /// <summary>
    /// Class regrouping usefull methods for workong with xml.
    /// </summary>
    public class CXMLToolbox
    {
        /// <summary>
        /// Serialize any object into an xml file.
        /// </summary>
        /// <param name="data">Object to serialize</param>
        /// <param name="type">Type of the object</param>
        /// <param name="DirectoryPath">Path to the directory containing the file</param>
        /// <param name="FileName">File name</param>
        /// <remarks>
        /// No need to append the .xml npn the file name, it is done automaticaly by this method.
        /// </remarks>
        public static void SerializeObjectToXML(Object data, Type type, string DirectoryPath, string FileName)
        {
            DateTime datetime = DateTime.Now;

            if (!Directory.Exists(DirectoryPath))
            {
                Directory.CreateDirectory(DirectoryPath);
            }

            XmlSerializer xmlserializer = new XmlSerializer(type);

            try
            {
                using (TextWriter textwriter = new StreamWriter(Path.Combine(DirectoryPath, FileName + ".xml")))
                {
                    xmlserializer.Serialize(textwriter, data);
                    textwriter.Close();
                }
            }
            catch (InvalidOperationException exIO)
            {
                throw new InvalidOperationException(exIO.Message, exIO);
            }
        }

        /// <summary>
        /// Deserialize an xml file to an object.
        /// </summary>
        /// <param name="type">Type of the expected object</param>
        /// <param name="FilePath">Path to the xml file</param>
        /// <returns>The Deserialized object</returns>
        public static Object DeserializeXMLToObject(Type type, string FilePath)
        {
            object objReturn = new object();

            XmlSerializer xmlserializer = new XmlSerializer(type);

            using (FileStream filestreaming = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
            {
                TextReader textreader = new StreamReader(filestreaming);

                objReturn = xmlserializer.Deserialize(textreader);
            }
            return objReturn;

        }

    }
}
