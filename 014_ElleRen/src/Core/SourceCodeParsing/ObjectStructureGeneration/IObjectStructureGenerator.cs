/*
 * Declares one method, Generate, which returns a list of model elements.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

public interface IObjectStructureGenerator
{
	List<IModelElement> Generate();
}
