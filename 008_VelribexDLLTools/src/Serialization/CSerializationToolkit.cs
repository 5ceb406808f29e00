using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Velribex.DLL.Tools.Serialization
{
    public class CSerializationToolkit
    {   
        /// <summary>
        /// serialize the given object and save it to the given file path
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="DirectoryPath">The directory of the file, created if missing.</param>
        /// <param name="FileName">The name of the file.</param>
        public static void SerializeObjectToBinary(object obj, string DirectoryPath, string FileName)
        {
            
            // Check if Directory exist and create it if not
            if (!System.IO.Directory.Exists(DirectoryPath))
            {
                System.IO.Directory.CreateDirectory(DirectoryPath);
            }

            // Correct path
            using (Stream stream = new FileStream(Path.Combine(DirectoryPath, FileName), FileMode.Create))
            {

            // Serialize the object to a binary file
            IFormatter formatter = new BinaryFormatter();

            formatter.Serialize(stream, obj);

            stream.Close();
            }
        }

        /// <summary>
        /// Deserialize a given binary file to an object
        /// </summary>
        /// <param name="DirectoryPath">The directory of the file.</param>
        /// <param name="FileName">The name of the file.</param>
        /// <returns>The deserialized object.</returns>
        public static object DeserializeBinaryToObject(string DirectoryPath, string FileName)
        {
            using (Stream stream = new FileStream(Path.Combine(DirectoryPath, FileName), FileMode.Open))
            {

            IFormatter formatter = new BinaryFormatter();

            object obj = formatter.Deserialize(stream);

            stream.Close();
			
            return obj;
            }
        }
    }
}
