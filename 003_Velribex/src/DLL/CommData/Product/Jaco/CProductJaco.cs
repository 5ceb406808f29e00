using System;
using Velribex.DLL.CommData.General;


namespace Velribex.DLL.CommData.Product.Jaco
{
    /// <summary>
    /// This class is the product jaco.
    /// </summary>
    public class CProductJaco : CProduct
    {
        private IntPtr m_HandleRead;
        private IntPtr m_HandleWrite;

        /// <summary>
        /// This is the constructor.
        /// </summary>
        public CProductJaco()
        {
            m_HandleRead = new IntPtr(-1);
            m_HandleWrite = new IntPtr(-1);
            m_ProductType = CDataType.ProductType.Jaco;
        }

        /// <summary>
        /// Reading handle.
        /// </summary>
        public IntPtr HandleRead
        {
            get { return m_HandleRead; }
            set { m_HandleRead = value; }
        }
        /// <summary>
        /// Writting handle.
        /// </summary>
        public IntPtr HandleWrite
        {
            get { return m_HandleWrite; }
            set { m_HandleWrite = value; }
        }
    }
}
