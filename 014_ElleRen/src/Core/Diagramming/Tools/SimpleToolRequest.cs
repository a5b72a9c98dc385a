/*
 * Carries a single untyped Response for a tool's request, written and read through its public
 * property.
 */
namespace ElleRen.Core.Diagramming.Tools
{
    public class SimpleToolRequest
    {
        public SimpleToolRequest()
        {
            
        }

        public object Response { get; set; }
    }
}
