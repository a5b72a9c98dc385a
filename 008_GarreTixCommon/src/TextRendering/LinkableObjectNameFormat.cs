/*
 * Wraps a format name that cannot change; the shared Default instance is named "Default".
 */
namespace GarreTix.Common.TextRendering
{
    public class LinkableObjectNameFormat
    {
        public static readonly LinkableObjectNameFormat Default = new LinkableObjectNameFormat("Default");
        string name;

        public string Name
        {
            get { return name; }
        }

        public LinkableObjectNameFormat(string name)
        {
            this.name = name;
        }
    }
}
