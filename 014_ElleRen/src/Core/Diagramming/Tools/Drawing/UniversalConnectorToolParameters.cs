using System;
using ElleRen.Core.DiagramItems.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    /// <summary>
    /// Parameters of the tools that draw a universal connector: the caps its two ends get.
    /// </summary>
    [Serializable()]
    public class UniversalConnectorToolParameters : ToolParameters
    {
        public UniversalConnectorToolParameters()
        {
        }

        public UniversalConnectorToolParameters(ConnectorCapType startCapType, ConnectorCapType endCapType)
        {
            StartCapType = startCapType;
            EndCapType = endCapType;
        }

        public ConnectorCapType StartCapType { get; set; }

        public ConnectorCapType EndCapType { get; set; }
    }
}
