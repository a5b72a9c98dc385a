/*
 * Named format passed to GetName for link text. Default is one shared instance, and with no Equals
 * override instances compare by reference.
 */
namespace ElleRen.Core.TextRendering
{
    public class LinkableObjectNameFormat
    {
        public static readonly LinkableObjectNameFormat Default = new LinkableObjectNameFormat("Default");

        private string name;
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
