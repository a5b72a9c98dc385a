/*
 * Serializable parameters for SpecificConnectorTool. The second constructor passes start and end
 * cap types to the base class, and CreateRelationship reads them from these parameters.
 */
using System;
using ElleRen.Core.DiagramItems.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    [Serializable()]
	public class SpecificConnectorToolParameters : UniversalConnectorToolParameters
	{
		public SpecificConnectorToolParameters()
		{
		}

		public SpecificConnectorToolParameters(ConnectorCapType startCapType, ConnectorCapType endCapType) : base(startCapType, endCapType)
		{
		}
	}
}
