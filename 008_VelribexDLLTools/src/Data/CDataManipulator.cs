using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Velribex.DLL.Tools.Data
{
    public class CDataManipulator
    {
        /// <summary>Byte length of a serialized int</summary>
        public const int INT_LENGTH = 4;

        /// <summary>Byte length of a serialized float</summary>
        public const int FLOAT_LENGTH = 4;

        /// <summary>
        /// This function is used to serialized any data into a byte array.
        /// </summary>
        /// <param name="objectToSerialize">Object to be serialize.</param>
        /// <returns>Raw data about the object</returns>
        public static byte[] RawSerialize(object objectToSerialize)
        {
            try
            {
                int RawsizeOfMessage = Marshal.SizeOf(objectToSerialize);
                IntPtr buffer = Marshal.AllocHGlobal(RawsizeOfMessage);
                try
                {
                    Marshal.StructureToPtr(objectToSerialize, buffer, false);
                    byte[] rawdatas = new byte[RawsizeOfMessage];
                    Marshal.Copy(buffer, rawdatas, 0, RawsizeOfMessage);
                    return rawdatas;
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch (System.ArgumentNullException e)
            {
                throw e;
            }
            catch (System.OutOfMemoryException e)
            {
                throw e;
            }
            catch (System.ArgumentException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function is used to deserialized any data from a byte array.
        /// This function is used to create a struct out of byte array.
        /// </summary>
        /// <param name="rawdatas">The byte array to convert.</param>
        /// <param name="type">The System.Type of the structure that the array should correspond to.</param>
        /// <returns>The new structure.</returns>
        public static object RawDeserialize(byte[] rawdatas, Type type)
        {
            try
            {
                int rawsize = Marshal.SizeOf(type);
                IntPtr buffer = Marshal.AllocHGlobal(rawsize);
                try
                {
                    Marshal.Copy(rawdatas, 0, buffer, rawsize);
                    return Marshal.PtrToStructure(buffer, type);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch (System.ArgumentNullException e)
            {
                throw e;
            }
            catch (System.OutOfMemoryException e)
            {
                throw e;
            }
            catch (System.ArgumentException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function is a lot like the add function.
        /// </summary>
        /// <param name="a">The first array.</param>
        /// <param name="b">The second array.</param>
        /// <returns>The result of the append array.</returns>
        public static byte[] AppendArrays(byte[] a, byte[] b)
        {
            try
            {
                byte[] c = new byte[a.Length + b.Length];
                Buffer.BlockCopy(a, 0, c, 0, a.Length);
                Buffer.BlockCopy(b, 0, c, a.Length, b.Length);
                return c;
            }
            catch (System.ArgumentOutOfRangeException e)
            {
                throw e;
            }
            catch (System.ArgumentNullException e)
            {
                throw e;
            }
            catch (System.ArgumentException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Simple function to convert a string to a byte array by using the ASCII conversion method.
        /// </summary>
        /// <param name="str">String to be converted in byte array.</param>
        /// <returns>The converted array.</returns>
        public static byte[] StrToByteArray(string str)
        {
            try
            {
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                return encoding.GetBytes(str);
            }
            catch (System.ArgumentNullException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Simple function to convert a byte array to a string.
        /// </summary>
        /// <param name="byteArray">Byte array to be converted in string.</param>
        /// <returns>The converted string.</returns>
        public static string ByteArrayToStr(byte[] byteArray)
        {
            try
            {
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                return encoding.GetString(byteArray, 0, Math.Min(byteArray.Length, 20));
            }
            catch (System.ArgumentNullException e)
            {
                throw e;
            }
        }


        /// <summary>
        /// This function creates a list of bytes to represent 
        /// a number in binary form. Works for any Integer data type.
        /// </summary>
        /// <param name="number">The number to represent.</param>
        /// <returns>List of bytes</returns>
        public static List<byte> GetBinaryByteArray(int number)
        {
            List<byte> nums = new List<byte>();

            for (; number > 0; number = number / 2)
            {
                if (number % 2 == 1)
                {
                    nums.Add((byte)1);
                }
                else
                {
                    nums.Add((byte)0);
                }
            }

            List<byte> lOut = new List<byte>();

            //need to reverse the order of the representation
            for (int x = nums.Count - 1; 0 <= x; x--)
            {
                lOut.Add(nums[x]);
            }

            return lOut;
        }

        /// <summary>
        /// This function converts a BitArray instance to a byte array.
        /// </summary>
        /// <param name="bits">Bit array you'd like to convert to byte array.</param>
        /// <returns>Byte array that represents the input Bit Array.</returns>
        public static byte[] ToByteArray(BitArray bits)
        {
            byte[] ret = new byte[bits.Count / 8];
            for (int i = 0; i < (ret.Length); i++) { ret[i] = 0; }
            for (int i = (0); i < ret.Length; i++)
            {
                for (int mask = (0); mask < 8; mask++)
                {
                    if (bits[(i * 8) + mask])
                        ret[i] |= (byte)(1 << mask);
                }
            }
            return ret;
        }
    }

}
