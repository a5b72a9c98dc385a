using System.Collections.Generic;

namespace ElleRen.Core.Simulation
{
    /// <summary>
    /// One simulation run: the steps it went through and the properties it monitored.
    /// </summary>
    public class SimulationReport
    {
        public List<ISimulationStep> Steps { get; set; } = new List<ISimulationStep>();

        public List<MonitoredProperty> Properties { get; set; } = new List<MonitoredProperty>();
    }

    /// <summary>
    /// A named property whose sampled values a simulation sums up.
    /// </summary>
    public class MonitoredProperty
    {
        public string Name { get; set; }

        public PropertyStatistics Value { get; set; } = new PropertyStatistics();
    }

    /// <summary>
    /// Sum, count, average, minimum and maximum of the values added.
    /// </summary>
    public class PropertyStatistics
    {
        public double Sum { get; private set; }

        public int Count { get; private set; }

        public double Average => Count == 0 ? 0 : Sum / Count;

        public double Minimum { get; private set; }

        public double Maximum { get; private set; }

        public void Add(double value)
        {
            Minimum = Count == 0 ? value : System.Math.Min(Minimum, value);
            Maximum = Count == 0 ? value : System.Math.Max(Maximum, value);
            Sum += value;
            Count++;
        }
    }
}
