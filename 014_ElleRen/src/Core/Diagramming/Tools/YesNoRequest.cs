/*
 * Carries a yes/no answer in Response, which is false until set.
 */
namespace ElleRen.Core.Diagramming.Tools
{
    public class YesNoRequest
    {
        public bool Response { get; set; }
    }
}
