
/*
 * Declares an empty class with only a parameterless constructor and no data.
 */
namespace ElleRen.Core.Xmi.Elements.SysML
{
    public class BindingConnector
    {
        public BindingConnector()
        {
        }
    }
}
