/*
 * Serializable parameters for SpecificBlockTool that add nothing to UniversalBlockToolParameters.
 */
using System;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    [Serializable()]
	public class SpecificBlockToolParameters : UniversalBlockToolParameters
	{
		public SpecificBlockToolParameters()
		{

		}
	}
	
}
