using System;

namespace Velribex.DLL.Data.Jaco.Diagnostic
{
    /************************************************************************
     *
     *   NAME:       CFileCirc.cs
     *
     *   PURPOSE:
     *      Generic circular array with Swap function. 
     *      
     *   LANGUAGE: C# .NET 2010.  Some constructs might not compile with
     *                            .NET 2008.  Source code not verified under
     *                            .NET 2008
     *
     ************************************************************************/
    /// <summary>
    /// Circular buffer which could be used to send commands request
    /// </summary>
	public class CFileCirc<data>
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        #region Const

        /// <summary>Number of element element in the list inclding empty element</summary>
        public const int LEN_FILE = 50;

        #endregion

        #region Variables
        /// <summary>Data head pointer</summary>
		private uint m_HeadPtr;

        /// <summary>Data tail pointer</summary>
		private uint m_QueuePtr;

        /// <summary>File lenght</summary>
		private uint m_FileLenght;

        /// <summary>1 if empty 0 otherwise</summary>
		private ushort m_Empty;

        /// <summary>1 if full 0 otherwise</summary>
		private ushort m_Full;

        /// <summary>Array of data</summary>
		private data[] m_Commands;
		#endregion


		#region Tools
        /// <summary>
        /// Construct
        /// </summary>
        public CFileCirc()
        {
            this.m_Commands = new data[LEN_FILE];
		}

        /// <summary>
        /// Swap two commands
        /// </summary>
        /// <param name="elem1">Command 1</param>
        /// <param name="elem2">Command 2</param>
        /// <returns>true if success, false otherwise</returns>
        public bool Swap(int elem1, int elem2)
        {
            try
            {
                // Check if elements are in the array
                if (elem1 >= LEN_FILE || elem1 < 0 || elem2 >= LEN_FILE || elem2 < 0)
                {
                    return false;
                }

                // Copy elem1 
                data tempElem = Commands[elem1];

                // Swap elements
                Commands[elem1] = Commands[elem2];
                Commands[elem2] = tempElem;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Properties

        /// <summary>Data head pointer</summary>
        public uint HeadPtr
        {
            get { return this.m_HeadPtr; }
            set { this.m_HeadPtr = value; }
        }

        /// <summary>Data tail pointer</summary>
        public uint QueuePtr
        {
            get { return this.m_QueuePtr; }
            set { this.m_QueuePtr = value; }
        }

        /// <summary>File lenght</summary>
        public uint FileLenght
        {
            get { return this.m_FileLenght; }
            set { this.m_FileLenght = value; }
        }

        /// <summary>1 if empty 0 otherwise</summary>
        public ushort Empty
        {
            get { return this.m_Empty; }
            set { this.m_Empty = value; }
        }

        /// <summary>1 if full 0 otherwise</summary>
        public ushort Full
        {
            get { return this.m_Full; }
            set { this.m_Full = value; }
        }

        /// <summary>Array of data</summary>
        public data[] Commands
        {
            get { return this.m_Commands; }
            set { this.m_Commands = value; }
        }
        #endregion
      }
}
