using System.Collections.Generic;
using ElleRen.Core.Projecting.Brainstorming;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Core.Projecting.SourceCodeAnalysis;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The tool items a folder holds beside its elements and diagrams: glossaries, brainstorming
    /// sessions, mapping definitions and source code analyses, each added and taken out through
    /// its command.
    /// </summary>
    public partial class Folder
    {
        public List<Glossary.Glossary> Glossaries { get; } = new List<Glossary.Glossary>();

        public List<BrainstormingSession> BrainstormingSessions { get; } = new List<BrainstormingSession>();

        public List<MappingDefinition> MappingDefinitions { get; } = new List<MappingDefinition>();

        public List<SourceCodeAnalysisSession> SourceCodeAnalysisSessions { get; } = new List<SourceCodeAnalysisSession>();
    }
}
