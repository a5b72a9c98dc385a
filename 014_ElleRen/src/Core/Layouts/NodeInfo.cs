/*
 * Holds a node's input, output and total connection counts.
 */
namespace ElleRen.Core.Layouts
{
    public class NodeInfo
    {
        public int Inputs { get; set; }
        public int Outputs { get; set; }
        public int TotalConnections { get; set; }
    }
}
