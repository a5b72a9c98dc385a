/*
 * Declares an asynchronous call that turns a prompt template, named inputs, a temperature and a
 * model name into text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ElleRen.Core.DiagramItems.CalculationDiagram.AiProcessors
{
	public interface IAiProcessor
	{
		Task<string> ProcessAsync(string promptTemplate, Dictionary<string, object> inputs, double temperature, string model);
	}
}
