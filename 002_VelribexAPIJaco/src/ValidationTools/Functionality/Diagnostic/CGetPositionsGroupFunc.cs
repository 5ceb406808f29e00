/*
 * Reads a range of logged positions from the arm, one call per index, and returns them as a list.
 */
using Velribex.DLL.Data.Jaco.Diagnostic;
using System;
using System.Collections.Generic;
namespace Velribex.API.Jaco.ValidationTools.Functionality.Diagnostic
{
    internal class CGetPositionsGroupFunc : CAbstractFunc
    {
		#region Constants

		#region Copyright

		internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";

		internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
		#endregion
		#endregion

		#region Constructors

		public CGetPositionsGroupFunc()
		{
			this.m_Type = Velribex.DLL.Data.Jaco.CJacoStructures.FunctionalityType.GetPositionsGroup;
			ExecuteFunctionality functionality = null;
			if(functionality == null)
			{
				functionality = (List<Object> parameters)=>
				{
					// parameters[0] is the start index and parameters[1] the end; both must be
					// boxed ints, and a missing entry throws.
					int startIndex = (int)parameters[0];
					int endIndex = (int)parameters[1];
					List<CPosition> positions = new List<CPosition>();

					this.Description += "No param\n";

					// The end index is exclusive. For example, start 2 and end 5 read logs 2, 3
					// and 4, giving three positions; start at or past end gives an empty list.
					for(int index = startIndex; index < endIndex; index++)
						positions.Add(this.m_CommManager.GetPositionLogFromJaco(index));
					
					return positions;
				};
			}
			this.Functionality = functionality;
		}
		#endregion
    }
}
