using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Simulation
{
    /// <summary>
    /// How many runs a simulation makes and how many steps a run may take at the most.
    /// </summary>
    public class SimulatorSettings
    {
        public int Runs { get; set; } = 10;

        public int MaximumStepsPerRun { get; set; } = 1000;
    }

    /// <summary>
    /// Runs a diagram's flow from a start element along its relations: a run steps from element to
    /// element, takes one branch at random where several relations leave an element, and runs all
    /// of them side by side where the element is a fork, until they meet again. At each element
    /// its simulation values (tagged values) are sampled and summed up per run; the summary sums up
    /// the runs' totals.
    /// </summary>
    public class Simulator
    {
        private readonly Random random = new Random();
        private List<ConcreteRelation> relations = new List<ConcreteRelation>();
        private int steps;

        public SimulatorSettings Settings { get; set; } = new SimulatorSettings();

        public List<IConcreteDiagramElement> StartElements { get; set; } = new List<IConcreteDiagramElement>();

        public Diagram Diagram { get; set; }

        public List<SimulationReport> Reports { get; } = new List<SimulationReport>();

        /// <summary>
        /// Each monitored property over all runs: the statistics of the runs' totals.
        /// </summary>
        public List<MonitoredProperty> Properties { get; } = new List<MonitoredProperty>();

        public void Simulate()
        {
            Reports.Clear();
            Properties.Clear();
            relations = Diagram.AllElements.OfType<ConcreteRelation>().Where(x => x.FromItem != null && x.ToItem != null).ToList();
            IConcreteDiagramElement start = StartElements.FirstOrDefault();
            if (start == null)
                return;
            for (int run = 0; run < Settings.Runs; run++)
            {
                SimulationReport report = new SimulationReport();
                steps = 0;
                Walk(start, null, report.Steps, report.Properties);
                Reports.Add(report);
                foreach (MonitoredProperty property in report.Properties)
                    GetProperty(Properties, property.Name).Value.Add(property.Value.Sum);
            }
        }

        /// <summary>
        /// Steps from <paramref name="element"/> until the flow ends, the step limit is reached or
        /// the flow comes to <paramref name="stopAt"/>; returns where it stopped.
        /// </summary>
        private IConcreteDiagramElement Walk(IConcreteDiagramElement element, IConcreteDiagramElement stopAt, List<ISimulationStep> runSteps, List<MonitoredProperty> properties)
        {
            while (element != null && element != stopAt && steps < Settings.MaximumStepsPerRun)
            {
                steps++;
                runSteps.Add(new SimulationStep { Element = element });
                Sample(element, properties);
                List<IConcreteDiagramElement> next = relations.Where(x => x.FromItem == element).Select(x => x.ToItem).ToList();
                if (next.Count == 0)
                    return null;
                if (next.Count > 1 && IsFork(element))
                {
                    IConcreteDiagramElement join = FindJoin(next);
                    SimulationParallelStep parallel = new SimulationParallelStep();
                    foreach (IConcreteDiagramElement branch in next)
                    {
                        SimulationParallelThread thread = new SimulationParallelThread { JoinElement = join };
                        Walk(branch, join, thread.Steps, properties);
                        parallel.Threads.Add(thread);
                    }
                    runSteps.Add(parallel);
                    element = join;
                }
                else
                {
                    element = next[random.Next(next.Count)];
                }
            }
            return element;
        }

        private static bool IsFork(IConcreteDiagramElement element)
        {
            string typeName = element.ModelElement?.GetType().Name ?? element.GetType().Name;
            return typeName.Contains("Fork");
        }

        /// <summary>
        /// The first element that every branch reaches, where the branches join; null where they
        /// never meet.
        /// </summary>
        private IConcreteDiagramElement FindJoin(List<IConcreteDiagramElement> branches)
        {
            List<HashSet<IConcreteDiagramElement>> reached = branches.Select(Reachable).ToList();
            List<IConcreteDiagramElement> order = Reachable(branches[0]).ToList();
            return order.FirstOrDefault(x => reached.All(set => set.Contains(x)));
        }

        private HashSet<IConcreteDiagramElement> Reachable(IConcreteDiagramElement from)
        {
            HashSet<IConcreteDiagramElement> seen = new HashSet<IConcreteDiagramElement>();
            Queue<IConcreteDiagramElement> queue = new Queue<IConcreteDiagramElement>();
            queue.Enqueue(from);
            while (queue.Count > 0)
            {
                IConcreteDiagramElement current = queue.Dequeue();
                if (!seen.Add(current))
                    continue;
                foreach (ConcreteRelation relation in relations.Where(x => x.FromItem == current))
                    queue.Enqueue(relation.ToItem);
            }
            return seen;
        }

        /// <summary>
        /// Adds the element's simulation values to the run: a variable one sampled from its
        /// expression, a fixed one as it is.
        /// </summary>
        private static void Sample(IConcreteDiagramElement element, List<MonitoredProperty> properties)
        {
            if (!(element.ModelElement is ModelElement model))
                return;
            foreach (TaggedValue value in model.TaggedValues)
            {
                string text = value.Value?.ToString();
                if (string.IsNullOrWhiteSpace(text))
                    continue;
                double sample;
                if (value.Type == TaggedValueType.SimulationValue)
                    sample = ExpressionSampler.Evaluate(text);
                else if (value.Type == TaggedValueType.SimulationValueFixed && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double fixedValue))
                    sample = fixedValue;
                else
                    continue;
                GetProperty(properties, value.Name).Value.Add(sample);
            }
        }

        private static MonitoredProperty GetProperty(List<MonitoredProperty> properties, string name)
        {
            MonitoredProperty property = properties.FirstOrDefault(x => x.Name == name);
            if (property == null)
            {
                property = new MonitoredProperty { Name = name };
                properties.Add(property);
            }
            return property;
        }
    }

    /// <summary>
    /// Finds where a diagram's flow starts: the elements that relations leave and none enter.
    /// </summary>
    public class FlowStartResolver
    {
        public List<IConcreteDiagramElement> Resolve(Diagram diagram)
        {
            List<ConcreteRelation> relations = diagram.AllElements.OfType<ConcreteRelation>().Where(x => x.FromItem != null && x.ToItem != null).ToList();
            return diagram.AllElements
                .Where(x => !(x is ConcreteRelation))
                .Where(x => relations.Any(r => r.FromItem == x) && !relations.Any(r => r.ToItem == x))
                .ToList();
        }
    }
}
