/*
 * Declares an empty class with no members; AssistantCommand keeps a list of these.
 */
namespace ElleRen.ArtificialAssistant
{
  public class Part
  {
  }
}
