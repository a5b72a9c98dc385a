/*
 * Defines a selector with no members; Load ignores the XML element and returns a new, empty
 * instance.
 */
using System.Security.Cryptography;
using System.Xml.Linq;

namespace ElleRen.ArtificialAssistant
{
  public class AssistantSelector
  {
    public static AssistantSelector Load(XElement selector)
    {
      AssistantSelector assistantSelector = new AssistantSelector();

      return assistantSelector;
    }
  }
}
