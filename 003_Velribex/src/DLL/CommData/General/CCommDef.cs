namespace Velribex.DLL.CommData.General
{
    /// <summary>
    /// General definition about communication.
    /// </summary>
    public class CCommDef
    {
        private const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        private const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves."; 
       
#region Command State
        /// <summary>
        /// Indicate that the command has been succesfuly executed. 
        ///  - If a request has been sent, the requested information is also returned.
        ///  - If an action command has been sent, the action is completed.
        /// </summary>
        public const int COMMAND_SUCCESS = 0;

        /// <summary>
        /// Indicate a receipt acknowledgement a negative reception acknowledgement of 
        /// a packet. The command will not be execute.
        /// </summary>
        public const int JACO_NACK_FIRST = 1;

        /// <summary>
        /// Indicate a receipt acknowledgement a negative reception acknowledgement of a Packet
        /// , because a previous command is currently in execution. The command will not be execute.
        /// </summary>
        public const int JACO_NACK_NORMAL = 2;

        /// <summary>
        /// Indicate a packet reception or an command execution error.
        ///   - If a request has been sent, the requested information is not return.
        ///   - If an action command has been sent, the action is not finished.
        /// </summary>
        public const int JACO_FAIL = 3;

        /// <summary>
        /// Indicate a receipt acknowledgement a negative reception acknowledgement of 
        /// a packet because the device is in error. The command will not be execute.
        /// </summary>
        public const int VELRIBEX_NACK_ERROR_0 = 4;
        /// <summary>
        /// Indicate a receipt acknowledgement a negative reception acknowledgement of 
        /// a packet because the device is in error. The command will not be execute.
        /// </summary>
        public const int VELRIBEX_NACK_ERROR_1 = 5;
        /// <summary>
        /// Indicate a receipt acknowledgement a negative reception acknowledgement of 
        /// a packet because the device is in error. The command will not be execute.
        /// </summary>
        public const int VELRIBEX_NACK_ERROR_2 = 6;
        /// <summary>
        /// Indicate a receipt acknowledgement a negative reception acknowledgement of 
        /// a packet because the device is in error. The command will not be execute.
        /// </summary>
        public const int VELRIBEX_NACK_ERROR_3 = 7;
#endregion
#region Bootloader 
       //Fields
        public const int PAGE_SIZE = 2048; //Page size in bytes.
        public const int ADDRESS_PAGE_SIZE = 4;
        public const int PACKET_PER_PAGE_QTY = 40;
        public const int PAGEPACKET_SIZE = (PAGE_SIZE + (ADDRESS_PAGE_SIZE + PACKET_PER_PAGE_QTY)) / PACKET_PER_PAGE_QTY;//(2048 + (4+40)) / 40 = 52
#endregion
#region Jaco header
        //Header fields size
        public const int JACO_HEADER_IDPACKET = 0;
        public const int JACO_HEADER_PACKETQTY = 2;
        public const int JACO_HEADER_IDCOMMAND = 4;
        public const int JACO_HEADER_COMMANDSIZE = 6;
#endregion
#region Velribex header
        //Header fields size
        public const int VELRIBEX_HEADER_SOURCE = 0;
        public const int VELRIBEX_HEADER_DEST = 4;
        public const int VELRIBEX_HEADER_ACK = 8;
        public const int VELRIBEX_HEADER_SPEED = 9;
        public const int VELRIBEX_HEADER_OPTION = 10;
        public const int VELRIBEX_HEADER_ERROR = 12;
#endregion
        //Constants
        public const int USB_HEADER_SIZE = 8;
        public const int VELRIBEX_HEADER_SIZE = 16;
        public const short USB_DATA_SIZE = 56;
        public const short USB_PACKET_SIZE = (short)(USB_HEADER_SIZE + USB_DATA_SIZE); //64
        public const short VELRIBEX_PACKET_SIZE = (short)(VELRIBEX_HEADER_SIZE + USB_PACKET_SIZE); //80
        public const short VELRIBEX_DATA_SIZE = (short)(VELRIBEX_PACKET_SIZE - VELRIBEX_HEADER_SIZE); //64
#region Timing
       //Fields
        public const long ERASE_FLASH_DELAY = 100; //Delay in ms.
        public const long WRITTING_PAGE_DELAY = 10; //Delay in ms.
#endregion
        //Constants
        public const int JACO_NACK_BIT_VALUE = 0x8000; //If NACK, will be present in the IDCommand (2)
        public const int JACO_FAIL_BIT_VALUE = 0x4000; //If fail, will be present in the IDCommand (3)

    }
}
