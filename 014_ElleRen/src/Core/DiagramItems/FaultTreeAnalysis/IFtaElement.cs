/*
 * Declares a fault-tree element that computes its probability as a decimal.
 */
namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis
{
    public interface IFtaElement
    {
        decimal CalculateProbability();
    }
}
