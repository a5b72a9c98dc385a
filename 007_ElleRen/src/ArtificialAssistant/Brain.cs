/*
 * Loads an assistant's selectors and commands from an XML file into two lists. Brain.Load reads
 * the root "brain" element and turns every "selector" child of "selectors" and every "command"
 * child of "commands" into objects through their Load methods. It adds them in document order via
 * AddSelector and AddCommand.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.ArtificialAssistant
{
  public class Brain
  {
    private List<AssistantCommand> commands = new List<AssistantCommand>();
    private List<AssistantSelector> selectors = new List<AssistantSelector>();

    /// <summary>
    /// The setters replace the whole list; later AddCommand and AddSelector calls add to the
    /// replacement.
    /// </summary>
    public List<AssistantCommand> Commands
    {
      get { return commands; }
      set { commands = value; }
    }

    public List<AssistantSelector> Selectors
    {
      get { return selectors; }
      set { selectors = value; }
    }

    public static Brain Load(string filename)
    {
      Brain brain = new Brain();

      XDocument document = XDocument.Load(filename, LoadOptions.None);



      // Element returns null when the root is missing or named differently, and the next Element
      // call then throws NullReferenceException; a missing "selectors" or "commands" element fails
      // the same way.
      XElement brainElement = document.Element("brain");

      XElement selectorsElement = brainElement.Element("selectors");

      foreach (XElement selectorElement in selectorsElement.Elements("selector"))
      {
        brain.AddSelector(AssistantSelector.Load(selectorElement));
      }

      XElement commandsElement = brainElement.Element("commands");

      foreach (XElement commandElement in commandsElement.Elements("command"))
      {
        brain.AddCommand(AssistantCommand.Load(commandElement));
      }

      return brain;
    }

    public void AddCommand(AssistantCommand command)
    {
      commands.Add(command);
    }

    public void AddSelector(AssistantSelector selector)
    {
      selectors.Add(selector);
    }

  }
}
