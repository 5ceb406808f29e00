/*
 * Holds a raw byte buffer and a separate integer size for flash data. The two values are
 * independent: neither setter updates the other, and nothing here checks either one against
 * FLASH_SIZE.
 */
namespace Velribex.DLL.CommData.Product.Jaco
{
    public class CJacoFlashData
    {
        #region "MEMBER"
        /// <summary>
        /// 131072 bytes is 128 × 1024.
        /// </summary>
        public const int FLASH_SIZE = 131072;                       // 128kBytes
        private byte[] m_RawData;
        private int tailleData;
        #endregion

        #region "CONSTRUCTOR"
        public CJacoFlashData()
        {
            // A new instance starts with an empty array and a size of zero, so it reports no data
            // until a caller assigns some.
            m_RawData = new byte[0];
            tailleData = 0;
        }

        #endregion

        #region "ACCESSOR"

        //Getter/setter de RawData
        public byte[] RawData
        {
            get
            {
                return m_RawData;
            }
            set
            {
                m_RawData = value;
            }
        }
        //Getter/setter de tailleData
        public int TailleData
        {
            get
            {
                return tailleData;
            }
            set
            {
                tailleData = value;
            }
        }

        #endregion
    
    }
}
