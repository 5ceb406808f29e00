using System;
using System.Collections.Generic;
using System.IO;

namespace Velribex.DLL.Tools.FileSystem
{
    public class CFileManager
    {
        /// <summary>
        /// Verify if the directory exists, otherwise the method creates it.
        /// </summary>
        /// <param name="ListDirectory">List of the Directories path to verify</param>
        public static void VerifyCreateDirectory(List<System.String> ListDirectory)
        {
            for (int i = 0; i < ListDirectory.Count; i++)
            {
                if (!Directory.Exists(ListDirectory[i]))
                {
                    Directory.CreateDirectory((ListDirectory[i]));
                }
            }
        }

        /// <summary>
        /// Check if a file exists.
        /// </summary>
        /// <param name="filePath">Path to the file with its name</param>
        /// <returns>return True if the file exists otherwise false</returns>
        public static bool FileExist(string filePath)
        {
            bool fileEXist = false;

            FileInfo fileInfo = new FileInfo(filePath);

            if (fileInfo.Exists)
                fileEXist = true;

            return fileEXist;
        }

        /// <summary>
        /// Return the byte code of the file return as an array.
        /// </summary>
        /// <param name="filePath">Path of the file to convert to byte code.</param>
        /// <returns>The corresponding byte code of the input file</returns>
        public static byte[] getBytesFromFile(string filePath)
        {
            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binaryReader = new BinaryReader(stream);

                    byte[] Content = binaryReader.ReadBytes((Int32)stream.Length);
                    stream.Close();
                    return Content;
                }
            }
            catch(Exception ex)
            {
                throw;
            }            
        }
    }
}
