/*
 * Keeps per-day usage counts of diagram types in memory, ranks types by those counts, and persists
 * them as XML. Counts are keyed first by calendar day and then by `DiagramType`. `AddDiagram`
 * increments today's entry, and `GetMostUsedDiagrams` ranks across all stored days. `Load`
 * replaces the whole store from a file, or seeds defaults when the file is absent. `Save` writes
 * to a temporary file and then swaps it into place. Because `Load` clears the store first, calling
 * it after `AddDiagram` discards those increments.
 */
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Linq;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.Diagraming
{
    public class DiagramCounter
    {
        /// <summary>
        /// Shared instance, created when the type is first used and exposed through `Instance`.
        /// </summary>
        private static readonly DiagramCounter instance = new();

        public static DiagramCounter Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Outer keys are midnight dates, from `DateTime.Today` or as parsed back from the file;
        /// inner maps hold a use count per diagram type for that day.
        /// </summary>
        private readonly Dictionary<DateTime, Dictionary<DiagramType, int>> counters = [];

        /// <summary>
        /// Creates today's map and a zero entry on demand and then increments it, so the first use
        /// of a type on a new day leaves today's count at 1.
        /// </summary>
        public void AddDiagram(DiagramType diagramType)
        {
            var today = DateTime.Today;
            if (!counters.ContainsKey(today))
            {
                counters.Add(today, []);
            }
            var currentCounter = counters[today];
            if (!currentCounter.ContainsKey(diagramType))
            {
                currentCounter.Add(diagramType, 0);
            }
            currentCounter[diagramType]++;
        }

        /// <summary>
        /// Ranks by single-day counts, not totals: Distinct keeps each type's first occurrence in
        /// the sorted sequence, which is its best day. If A has 3 and 2 on two days (total 5) and B
        /// has 4 on one day, B comes first. Returns fewer than count items when fewer types are
        /// stored.
        /// </summary>
        public List<DiagramType> GetMostUsedDiagrams(int count)
        {
            var result = counters.SelectMany(x => x.Value)
                .OrderByDescending(x => x.Value)
                .Select(x => x.Key)
                .Distinct()
                .Take(count);
            return result.ToList();
        }

        public void Load(string filename)
        {
            // Cleared outside the try, so an exception part-way through leaves only the days read
            // before it.
            counters.Clear();

            try
            {
                if (!File.Exists(filename))
                {
                    // A missing file seeds the default list; a present file with a different root
                    // element leaves the store empty instead.
                    CreateDefaultMostUsedDiagrams();
                    return;
                }

                var doc = XDocument.Load(filename);
                if (doc.Root!.Name != "counters")
                    return;

                var xmlCounters = doc.Root;
                var days = xmlCounters.Elements("day");
                foreach (var day in days)
                {
                    // The date attribute is required. A missing attribute or a repeated date
                    // throws, and the catch below ends the load there.
                    var date = Parsers.ParseDateTimeInvariant(day.Attribute("date")!.Value);
                    var counter = new Dictionary<DiagramType, int>();
                    counters.Add(date!.Value, counter);

                    var diagrams = day.Elements("diagram");
                    foreach (var diagram in diagrams)
                    {
                        var mainTypeName = XmlUtils.GetValue(diagram.Attribute("type"));
                        var subtypeName = XmlUtils.GetValue(diagram.Attribute("subtype"));
                        var customSubTypeName = XmlUtils.GetValue(diagram.Attribute("custom-subtype"));
                        int diagramCount = Parsers.ParseIntInvariant(XmlUtils.GetValue(diagram.Attribute("count")), 0);
                        // Entries without a type attribute are skipped, which matches `Save`
                        // writing only entries that have a main type.
                        if (mainTypeName != null)
                        {
                            // An empty custom-subtype means a standard type built from the type
                            // and subtype names.
                            if (string.IsNullOrEmpty(customSubTypeName))
                            {
                                var type = new DiagramType(mainTypeName, subtypeName);
                                // If a day lists the same standard type twice, the first count is
                                // kept.
                                if (!counter.ContainsKey(type)) counter.Add(type, diagramCount);
                            }
                            else
                            {
                                counter.Add(DiagramType.CreateWithCustomSubType(mainTypeName, customSubTypeName), diagramCount);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives a fresh install ten types at count 0 under today's date, so `GetMostUsedDiagrams`
        /// has something to return before any real use.
        /// </summary>
        private void CreateDefaultMostUsedDiagrams()
        {
            counters.Clear();

            var counter = new Dictionary<DiagramType, int>();
            counters.Add(DateTime.Today, counter);

            counter.Add(new DiagramType(typeof(Core.Diagrams.UmlDiagrams.UmlClassDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.UmlDiagrams.UmlUseCaseDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.UmlDiagrams.UmlSequenceDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.Other.EntityRelationshipDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.Other.FlowchartDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.Other.UserInterfaceDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.UmlDiagrams.UmlStateMachineDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.UmlDiagrams.UmlActivityDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.UmlDiagrams.UmlCommunicationDiagram)), 0);
            counter.Add(new DiagramType(typeof(Core.Diagrams.Other.DataFlowDiagram)), 0);
        }

        /// <summary>
        /// Writing goes to `filename + ".saving"` first. If writing throws, the existing file is
        /// left untouched, and only a complete file replaces it.
        /// </summary>
        public void Save(string filename)
        {
            var fullpath = Path.GetFullPath(filename);
            string directory = Path.GetDirectoryName(fullpath)
                ?? throw new ArgumentException("Filename must include a directory.", nameof(filename));
            // Creates the target directory if needed, so the first save on a new machine works.
            Directory.CreateDirectory(directory);
            string tmpFileName = filename + ".saving";
            using (var writer = new XmlTextWriter(tmpFileName, System.Text.Encoding.UTF8))
            {
                writer.WriteStartElement("counters");

                foreach (var singleDiagram in counters)
                {
                    // With fewer than 15 days stored, every day is written. Otherwise only days
                    // under 30 days old are kept: with 20 days stored, a day 45 days back is
                    // dropped. Pruning affects only the file; the in-memory store keeps the old
                    // days until the next `Load`.
                    if (counters.Count < 15 ||
                        (DateTime.Now.Subtract(singleDiagram.Key).TotalDays < 30))
                    {
                        writer.WriteStartElement("day");
                        // Invariant formatting keeps the date readable by `Load`'s invariant
                        // parser whatever the current culture is.
                        writer.WriteAttributeString("date", singleDiagram.Key.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo));

                        foreach (var diagram in singleDiagram.Value)
                        {
                            if (diagram.Key.MainType != null)
                            {
                                writer.WriteStartElement("diagram");
                                writer.WriteAttributeString("type", diagram.Key.MainType.ToString());
                                if (diagram.Key.SubType != null)
                                    writer.WriteAttributeString("subtype", diagram.Key.SubType.ToString());
                                if (diagram.Key.CustomSubType != null)
                                    writer.WriteAttributeString("custom-subtype", diagram.Key.CustomSubType);
                                // Counts are also written with invariant formatting so they
                                // round-trip through `ParseIntInvariant`.
                                writer.WriteAttributeString("count", diagram.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                                writer.WriteEndElement();
                            }
                        }

                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
                writer.Flush();
            }
            // Deleting first clears the way for `Move`, which does not overwrite an existing file.
            File.Delete(filename);
            File.Move(tmpFileName, filename);
        }

        [ExcludeFromCodeCoverage]
        public void Load()
        {
            Load(GetDefaultFileName());
        }

        [ExcludeFromCodeCoverage]
        public void Save()
        {
            Save(GetDefaultFileName());
        }

        /// <summary>
        /// Path used by the parameterless `Load` and `Save` overloads.
        /// </summary>
        public string GetDefaultFileName()
        {
            return ApplicationPaths.Instance.DiagramCountersFileName;
        }
    }
}
