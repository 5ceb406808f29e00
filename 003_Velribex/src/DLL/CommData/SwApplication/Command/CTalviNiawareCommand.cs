/*
 * Converts a command to a flat byte array and back: first the base class's common data, then a
 * fixed prefix holding the reading delay and a product description, then bytes supplied by the
 * derived command. Serialize and Deserialize walk the prefix fields in the same order, and
 * Deserialize reads each field as 4 bytes. The offset after the last protocol entry is handed to
 * DeserializeSpecific, so a subclass's own fields start exactly where the prefix ends. Subclasses
 * provide only the two abstract hooks for their own payload.
 */
using System;
using System.Collections.Generic;

using Velribex.DLL.Data.Jaco;
using Velribex.DLL.CommData.SwApplication.Command;
using Velribex.DLL.CommData.Product.Jaco;

using Velribex.DLL.Tools.Data;

using static Velribex.DLL.CommData.General.CDataType;

namespace Velribex.DLL.CommData.SwApplication.Command
{
    public abstract class CTalviNiawareCommand : CSoftwareCommand
    {
        private int m_ReadingDelay;
        private CProductJaco m_Product;


        /// <summary>
        /// Supplies the command-specific bytes that Serialize appends after the prefix; an empty
        /// array adds nothing.
        /// </summary>
        protected abstract byte[] GetSpecificRawData();
        /// <summary>
        /// Receives the buffer and the offset just past the prefix, and must read fields in the
        /// order GetSpecificRawData writes them.
        /// </summary>
        protected abstract void DeserializeSpecific(byte[] rawData, int index);

        public CTalviNiawareCommand()
        {
            m_ReadingDelay = 0;
            // A default product exists from construction, so Serialize can read its fields on a
            // newly built command.
            m_Product = new CProductJaco();
        }

        public byte[] Serialize()
        {
            try
            {
                //Get common raw data
                byte[] rawData = SerializeCommonData();

                //insert the reading delay and product info
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(m_ReadingDelay));
                // Prefix layout relative to the start offset: delay at 0, ID at 4, product type at
                // 8, read handle at 12, write handle at 16, protocol count at 20, protocols from
                // 24; with two protocols the specific data starts at offset 32.
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(Product.ID));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((uint)Product.ProductType));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(Product.HandleRead.ToInt32()));
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(Product.HandleWrite.ToInt32()));
                // The count goes before the entries so Deserialize knows how many to read; an
                // empty list writes just a count of 0.
                rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize(Product.ProtocolSupported.Count));                
                for (int i = 0; i < Product.ProtocolSupported.Count; i++)
                {
                    rawData = CDataManipulator.AppendArrays(rawData, CDataManipulator.RawSerialize((uint)Product.ProtocolSupported[i]));
                }                  

                //insert command specific raw data
                rawData = CDataManipulator.AppendArrays(rawData, GetSpecificRawData());

                return rawData;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Deserialize(byte[] rawData)
        {
            try
            {
                // The returned value is the offset just past the common data, where the reading
                // delay begins.
                int index = DeserializeCommonData(rawData);

                //Retrieve reading delay and product info
                m_ReadingDelay = BitConverter.ToInt32(rawData, index);
                index += 4;
                
                // A fresh product replaces the old one, so no values or protocols from an earlier
                // read remain; references obtained earlier from Product still point at the old
                // object.
                m_Product = new CProductJaco();

                Product.ID = BitConverter.ToInt32(rawData, index);
                index += 4;               

                Product.ProductType = (ProductType)BitConverter.ToUInt32(rawData, index);
                index += 4;

                Product.HandleRead = new IntPtr(BitConverter.ToInt32(rawData, index));
                index += 4; 
                
                Product.HandleWrite = new IntPtr(BitConverter.ToInt32(rawData, index));
                index += 4;

                int protocolCount = BitConverter.ToInt32(rawData, index);

                index += 4;
                Product.ProtocolSupported = new List<CommunicationProtocol>();
                // A count of zero or less skips the loop, leaving an empty protocol list.
                for (int i = 0; i < protocolCount; i++)
                {
                    Product.ProtocolSupported.Add((CommunicationProtocol)(BitConverter.ToUInt32(rawData, index)));
                    index += 4;
                }
                       

                //Retrieve specific raw data
                DeserializeSpecific(rawData, index);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int ReadingDelay
        {
            get
            {
                return m_ReadingDelay;
            }
            set
            {
                m_ReadingDelay = value;
            }
        }
        public CProductJaco Product
        {
            get
            {
                return m_Product;
            }
            set
            {
                m_Product = value;
            }
        }
    }
}
