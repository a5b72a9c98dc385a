/*
 * Holds an assistant command: a type that starts as Undefined and a list of parts that starts
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace ElleRen.ArtificialAssistant
{
  public class AssistantCommand
  {
    private AssistantCommandType type = AssistantCommandType.Undefined;
    private List<Part> part = new List<Part>();

    public AssistantCommandType Type
    {
      get { return type; }
      set { type = value; }
    }

    public List<Part> Part
    {
      get { return part; }
      set { part = value; }
    }

    /// <summary>
    /// Returns a new command with default values; the given element is not read, so Type stays
    /// Undefined and Part stays empty.
    /// </summary>
    public static AssistantCommand Load(XElement command)
    {
      AssistantCommand assistantCommand = new AssistantCommand();

      return assistantCommand;
    }
  }
}
