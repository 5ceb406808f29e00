/*
 * Pairs a list of USB packets with an integer error code; the list starts empty, the code starts
 * at 0, and both can be replaced through their setters.
 */
using System.Collections.Generic;
using Velribex.DLL.CommData.USB;

namespace Velribex.DLL.CommData.USB
{
	public class CPacketList
	{
		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

		private List<CUSBPacket> m_List;

		private int m_ErrorCode;

		public CPacketList()
		{
			m_List = new List<CUSBPacket>();

			m_ErrorCode = 0;
		}


		public List<CUSBPacket> List
		{
			get { return m_List; }
			set { m_List = value; }
		}

		public int ErrorCode
		{
			get { return m_ErrorCode; }
			set { m_ErrorCode = value; }
		}
	}
}
