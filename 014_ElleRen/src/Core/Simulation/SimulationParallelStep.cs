/*
 * Models a parallel simulation step as threads, each holding its own ordered steps and an optional
 * join element.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Simulation
{
    public class SimulationParallelStep : ISimulationStep
    {
        public List<SimulationParallelThread> Threads { get; set; } = new List<SimulationParallelThread>();
    }

    public class SimulationParallelThread
    {
        public List<ISimulationStep> Steps { get; set; } = new List<ISimulationStep>();
        public Projecting.IConcreteDiagramElement? JoinElement { get; set; }
    }
}
