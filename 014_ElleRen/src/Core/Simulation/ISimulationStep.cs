namespace ElleRen.Core.Simulation
{
    /// <summary>
    /// One step of a simulation run: an element passed (<see cref="SimulationStep"/>) or branches
    /// run side by side (<see cref="SimulationParallelStep"/>).
    /// </summary>
    public interface ISimulationStep
    {
    }

    /// <summary>
    /// A step through one diagram element.
    /// </summary>
    public class SimulationStep : ISimulationStep
    {
        public Projecting.IConcreteDiagramElement Element { get; set; }
    }
}
