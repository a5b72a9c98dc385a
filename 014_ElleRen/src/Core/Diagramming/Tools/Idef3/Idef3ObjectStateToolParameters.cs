/*
 * Holds the fixed individual flag that Idef3ObjectStateTool copies onto each object state it
 * creates.
 */
namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ObjectStateToolParameters : ToolParameters
    {
        public bool IsIndividual { get; }

        public Idef3ObjectStateToolParameters(bool isIndividual)
        {
            IsIndividual = isIndividual;
        }
    }
}
