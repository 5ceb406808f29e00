/*
 * Holds the description of one device model as plain fields behind read/write properties:
 * identifier, name, description, supported communication protocols and hardware type. The object
 * is built either empty, through Init, or from given values. Every field can be replaced
 * afterwards, and nothing is validated or copied.
 */
using System.Collections.Generic;

using Velribex.DLL.CommData.General;

namespace Velribex.DLL.CommData.Product
{
    /// <summary>
    /// Facade class for product description
    /// </summary>
    public class CProduct
    {
        #region Attributes
        /// <summary>
        /// The product ID
        /// </summary>
        protected int m_ID;

        /// <summary>
        /// The product name
        /// </summary>
        protected string m_Name;

        /// <summary>
        /// The product description
        /// </summary>
        protected string m_Description;

        /// <summary>
        /// List of protocol supported
        /// </summary>
        protected List<CDataType.CommunicationProtocol> m_ProtocolSupported;

        /// <summary>
        /// Enumeration of the hardware platform supported for communication (USB, TCP or Virtual)
        /// </summary>
        protected CDataType.ProductType m_ProductType;
        #endregion

        #region Methods
        /// <summary>
        /// Default constructor of the class CProduct
        /// </summary>
        public CProduct()
        {
            //Initialisation of the attributes
            Init();
        }

        /// <summary>
        /// Constructor of the class CProduct
        /// </summary>
        /// <param name="id"> The product is </param>
        /// <param name="name"> The product name </param>
        /// <param name="description"> The product description </param>
        /// <param name="protocolList"> The protocol supported</param>
        public CProduct(int id, string name, string description, List<CDataType.CommunicationProtocol> protocolList)
        {
            // Values are stored as given, with no checks, so null strings or a null list are kept.
            // The list is held by reference, so later changes the caller makes to it show up in
            // ProtocolSupported.
            m_ID = id;
            m_Name = name;
            m_Description = description;
            m_ProtocolSupported = protocolList;
            // Only this constructor sets the product type. The default constructor goes through
            // Init, which leaves the type at the enum's zero value.
            m_ProductType = CDataType.ProductType.Default;
        }

        /// <summary>
        /// Initialisation of the attribute of the class
        /// </summary>
        public void Init()
        {
            // Calling Init again resets the ID, name, description and protocols of an existing
            // object but keeps its current ProductType.
            m_ID = 0;
            m_Name = "";
            m_Description = "";
            // A new empty list is made on each call, so a default-built product never has a null
            // list, and a list shared earlier is dropped rather than cleared.
            m_ProtocolSupported = new List<CDataType.CommunicationProtocol>();            
        }
        #endregion

        #region Properties
        /// <summary>
        /// The product ID
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        ///  The product name
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        ///  The product description
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// List of protocol supported
        /// </summary>
        public List<CDataType.CommunicationProtocol> ProtocolSupported
        {
            // The same list instance is handed out and taken in, so adding through the getter
            // changes this product, and null is accepted.
            get { return m_ProtocolSupported; }
            set { m_ProtocolSupported = value; }
        }

        /// <summary>
        /// Enumeration of the hardware platform supported for communication (USB, TCP or Virtual)
        /// </summary>
        public CDataType.ProductType ProductType
        {
            get { return m_ProductType; }
            set { m_ProductType = value; }
        }
        #endregion
    }
}
