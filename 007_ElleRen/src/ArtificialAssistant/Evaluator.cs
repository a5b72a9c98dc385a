/*
 * Declares an empty public class in the assistant namespace with no members.
 */
namespace ElleRen.ArtificialAssistant
{
  public class Evaluator
  {
  }
}
