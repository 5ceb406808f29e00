/*
 * Byte-array helpers for packets: they split a packet into header and body, join two arrays, and
 * copy a value's unmanaged memory image into bytes. The RawPacket property in CTransactionData
 * builds its 16-byte header by chaining RawSerialize and AppendArrays. Each helper catches
 * exceptions only to rethrow the caught object, so callers receive the same exception types that
 * the copy calls raise.
 */
using System;
using System.Runtime.InteropServices;

namespace Velribex.DLL.USBManager.Utils
{
    class CUtils
    {
        const string Copyright_en = "Velribex inc -- Copyright 2006-2011 Velribex Incorporated. All rights reserved.";
        const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2011 Velribex Incorpore. Tous droits reserves.";

        internal static byte[] RemoveHeader(byte[] PacketData, short headerSize)
        {
            try
            {
                // Body length is the packet length minus headerSize, so a 20-byte packet with
                // headerSize 16 yields its last 4 bytes. A headerSize above the length makes the
                // size negative, and the allocation throws OverflowException.
                byte[] NewArray = new byte[PacketData.Length - headerSize];
                // put all byte except header inside the new array
                Buffer.BlockCopy(PacketData, headerSize, NewArray, 0, PacketData.Length - headerSize);
                return NewArray;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            catch(OutOfMemoryException ex1)
            {
                throw ex1;
            }
            catch(ArgumentException ex2)
            {
                throw ex2;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        internal static byte[] GetHeader(byte[] packetData, short headerSize)
        {
            try
            {
                // Copies the first headerSize bytes; BlockCopy throws ArgumentException when the
                // packet is shorter than headerSize.
                byte[] NewArray = new byte[headerSize];
                // Recover Header
                Buffer.BlockCopy(packetData, 0, NewArray, 0, headerSize);

                return NewArray;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            catch (OutOfMemoryException ex1)
            {
                throw ex1;
            }
            catch (ArgumentException ex2)
            {
                throw ex2;
            }
            catch(Exception ex)
            {
                throw ex;
            }

        }

        internal static byte[] AppendArrays(byte[] a, byte[] b)
        {
            try
            {
                // The result holds a followed by b, so with two 4-byte inputs a fills indexes 0-3
                // and b fills 4-7. A null input fails when its Length is read.
                byte[] array3 = new byte[a.Length + b.Length];
                System.Buffer.BlockCopy(a, 0, array3, 0, a.Length);
                System.Buffer.BlockCopy(b, 0, array3, a.Length, b.Length);
                return array3;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            catch (OutOfMemoryException ex1)
            {
                throw ex1;
            }
            catch (ArgumentException ex2)
            {
                throw ex2;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        internal static byte[] RawSerialize(object objectToSerialize)
        {
            try
            {
                // Marshal.SizeOf gives the unmanaged size of the value, which is 4 for a boxed
                // int; a type with no marshalable layout throws ArgumentException here.
                Int32 rawsize = Marshal.SizeOf(objectToSerialize);
                IntPtr buffer = Marshal.AllocHGlobal(rawsize);
                try
                {
                    // The flag is false because the newly allocated block holds no earlier
                    // structure to release.
                    Marshal.StructureToPtr(objectToSerialize, buffer, false);
                    byte[] rawDatas = new byte[rawsize];
                    Marshal.Copy(buffer, rawDatas, 0, rawsize);
                    return rawDatas;
                }
                finally
                {
                    // Runs on both success and failure, so the unmanaged block is freed whether
                    // the bytes are copied out or marshaling throws.
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            catch (OutOfMemoryException ex1)
            {
                throw ex1;
            }
            catch (ArgumentException ex2)
            {
                throw ex2;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
    }
}
